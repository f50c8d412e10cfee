/*
 * Runs the player's buggy through one timed stage. It picks and places the rival cars, scales the
 * on-screen controls to the screen, drives the car with a simple force model, animates the wheels
 * and skid marks, and ends the run with a result screen and a scene reload. Awake chooses the
 * rivals and reads the stored best time, and Start resets the race state and lays out the GUI.
 * FixedUpdate applies drag and engine force and records the car's pose for the saved ghost run,
 * while Update advances the clock, the gear, the camera and the wheel visuals. Trigger hits start
 * and stop the clock, move the position marker and count gates that must be passed in order from 1
 * to 16. Much of the race state is public static, so code outside the class can read or set it;
 * the control inputs posAcelerador and posVolante are only read here.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Car06 : MonoBehaviour{
	/// <summary>
	/// Number of the last waypoint trigger entered, taken from names like way05. Start sets it to
	/// 1, and it places the GUIrivalYo marker along the rivals bar.
	/// </summary>
	static public int mipunto;

	// variables de las ruedas
	float ruedaRadio = 0.4f;

	// marcas y humo de las ruedas
	bool humo;
	/// <summary>
	/// Set by the start trigger and cleared at the finish or at time-out. While it is set, Update
	/// advances the clock and FixedUpdate records ghost samples.
	/// </summary>
	static public bool cronoFunciona;
	/// <summary>
	/// Ground type under the rear wheels: 1 for an object named Terreno, 2 for anything else. The
	/// rear-right wheel is checked after the rear-left one each frame, so its result wins.
	/// </summary>
	static public int derrapeTipo;


	/// <summary>
	/// Time limit in clock seconds, and also the full length of the time bar in OnGUI.
	/// </summary>
	float cronoNivel=225;
	/// <summary>
	/// Overtime countdown. It starts at 0 and drops by one per clock second once the clock passes
	/// cronoNivel. Each step beeps, and the run ends when it reaches -5.
	/// </summary>
	int krono;
	int reintento;

	float velAnterior;
	
	private GameObject Rueda0;
	private GameObject Rueda1;
	private GameObject Rueda2;
	private GameObject Rueda3;

	/// <summary>
	/// Scaled seconds spent in the current slow motion; Update restores normal speed once it passes
	/// 0.5.
	/// </summary>
	float camaraLenta;
	/// <summary>
	/// True during slow motion. It hides the touch controls, slows the clock and suspends the
	/// rollover check and skid marks.
	/// </summary>
	static public bool controlCLenta;
	bool aCampeonato;

	// variables del control
	static public float posAcelerador;
	static public float posVolante;
	
	// variables del vehiculo
	public Vector3 dragMultiplier = new Vector3( 1.5f, 1.5f, 1f );
	float initialDragMultiplierX = 10f;

	WheelCollider wheel;
	public Transform centroDeMasa;
    public float velocidadMaxima = 50;
    /// <summary>
    /// Gear count. CambioDeMarchas checks only the first numeroDeCambios - 1 shift speeds, so the
    /// highest gear index is 5, and engineForceValues needs 6 entries.
    /// </summary>
    private int numeroDeCambios = 6;
    /// <summary>
    /// Front-wheel angle in degrees at full lock when standing still; it shrinks linearly to 0 at
    /// velocidadMaxima.
    /// </summary>
    public int anguloGiroBajaVel = 25;
	
	/// <summary>
	/// Seconds the car has been tilted past 70 degrees of roll; VerificaVolcado rights the car
	/// after 2.
	/// </summary>
	float resetTimer;

	/// <summary>
	/// Power caps per gear, filled by SetupCajaCambios. Entry g is the upper bound of
	/// currentEnginePower in gear g, and entry g-1 is its lower bound.
	/// </summary>
	private float[] engineForceValues;
    /// <summary>
    /// Forward speeds at which each gear begins; entry i must be passed to reach gear i + 1.
    /// </summary>
    private float[] velocidadesCambio;

	/// <summary>
	/// Engine power built up over time by CalculateEnginePower and turned into force by
	/// AplicaEmpuje. It goes negative when coasting forward.
	/// </summary>
	public float currentEnginePower;
	int marchaActual;
	
	/// <summary>
	/// Skid mark renderer and its smoke emitter, found once by SetUpSkidmarks and used by every
	/// huellas method.
	/// </summary>
	private Skidmarks skidmarks;
	private ParticleEmitter skidSmoke;
	/// <summary>
	/// Per-wheel time gate, indexed 0 to 3 in the same order as huellas0 to huellas3.
	/// </summary>
	private float[] skidmarkTime;
	/// <summary>
	/// Index returned by the last AddSkidMark for each wheel, passed back so the next mark joins
	/// it. -1 means no strip is open, and the next mark starts a new one.
	/// </summary>
	private int lastSkidmark0 = -1, lastSkidmark1 = -1, lastSkidmark2 = -1, lastSkidmark3 = -1;
	private float velocidadDerrapeLateral;
	/// <summary>
	/// Sideways contact speed above which a wheel leaves marks, and the rear wheels also smoke.
	/// </summary>
	private float minimoDerrape = 0.55f;
	/// <summary>
	/// Where and when each rear wheel last emitted smoke. The next emission spreads particles along
	/// the line from here to the current contact point.
	/// </summary>
	private Vector3 lastEmitPosition0;
	private float lastEmitTime0;
	private Vector3 lastEmitPosition1;
	private float lastEmitTime1;
	private Vector3 lastEmitPosition2;
	private float lastEmitTime2;
	private Vector3 lastEmitPosition3;
	private float lastEmitTime3;

	SoundController06 sound;
	public AudioClip explosion;
	public AudioClip espectadores;
	public AudioClip bip;
	public AudioClip biplong;
	public AudioClip arco;

	bool puedoGirar;
	bool puedoConducir;
	int flipDerrape = 1;
	/// <summary>
	/// Rigidbody velocity in the car's local axes, refreshed each FixedUpdate. z is forward speed
	/// and x is sideways slip.
	/// </summary>
	public Vector3 relativeVelocity = Vector3.zero;
	
	public Texture puntero;
	/// <summary>
	/// True while the run is live. Clearing it stops the clock, gear updates, engine force, the
	/// rollover check and skid marks.
	/// </summary>
	static public bool juego = true;
	/// <summary>
	/// Forward speed copied from relativeVelocity.z in CambioDeMarchas. rmiVelocidadRelativa keeps
	/// the previous frame's value for the sudden-stop check in Update.
	/// </summary>
	static public float miVelocidadRelativa;
	float rmiVelocidadRelativa;
	
	float FuerzaAceleracion=0;
	float FuerzaFrenada=0;
	
	float accelerationTimer;
	float normPower;

	public float anguloGiroAct;
	public float miRadioDeGiro;
	public Vector3 anguloDireccion;
	public bool bloqueo;
	public bool tocaSuelo;
	public float miGiro;

	/// <summary>
	/// Screen scale against a 1280x720 layout; proporcionesPantalla makes the two equal.
	/// </summary>
	float coefH;
	float coefV;
	int fSize;

	/// <summary>
	/// Scratch values for the wheel currently being processed in ActualizaModeloRuedas. Each
	/// huellas method reads them right after that wheel's raycast, so that order has to hold.
	/// </summary>
	Vector3 wheelVelo;
	Vector3 groundSpeed;
	public Vector3 contactoSuelo;

	float rinclinacion;
	Transform posOriginal;
	public GameObject cam2;
	static public float inclinaCam;
	static public float alejaCam;
	/// <summary>
	/// Camera mode; the tilt, depth and height adjustments apply only when it is -1.
	/// </summary>
	static public int flipCam;
	/// <summary>
	/// Best stored time for this stage, or 999.99 when there is none.
	/// </summary>
	static public float salvado;
	int alturaCam;
	/// <summary>
	/// Clock value at the last overtime step. The start trigger sets it to cronoNivel, so overtime
	/// steps begin only past the limit.
	/// </summary>
	float cronoAnterior;
	
	/// <summary>
	/// Number of the next gate to pass, from 1 to 16. A value of 17 means all gates were passed,
	/// which finalizaJuego requires for a record.
	/// </summary>
	int siguiente = 1;
	/// <summary>
	/// Set only when the finish trigger is reached while the run is live; it selects the result
	/// branch in finalizaJuego.
	/// </summary>
	bool hallegado=false;
	
	float inc;
	
	/// <summary>
	/// Suspension travel for the visible wheels: 0.10 for car 1, 0.08 otherwise.
	/// </summary>
	float desplaza;
	
	/// <summary>
	/// The three rival ids, each 2 to 5, in the order of the three start marks.
	/// </summary>
	UnityScript.Lang.Array coches;
	int iC;
	
	static public string salvadoCadena;
	/// <summary>
	/// Next free index in salvadoValores; starts at 1.
	/// </summary>
	static public int salvadoInd;
	/// <summary>
	/// Ghost run buffer: six floats per sample (position, then Euler angles).
	/// </summary>
	static public float[] salvadoValores;
	
	static public int flipfantasma;
	/// <summary>
	/// Toggles every fixed step while the clock runs, so only every second step is recorded.
	/// </summary>
	int flip;

	public virtual void  Awake (){
		// Values outside 5 to 900 count as no record. The ghost is then hidden and removed, and
		// 999.99 is stored so any finished run below it is a record.
		salvado = PlayerPrefs.GetFloat("salvado06");
		if(salvado<5.0 || salvado > 900.0){
			GameObject.Find("GUIfantasma").guiTexture.enabled=false;
			Destroy(GameObject.Find("enemigo"));
			PlayerPrefs.SetFloat("salvado06",999.99f);
			salvado=999.99f;
		}
		// Room for the ghost samples: six floats per sample from index 1, giving up to 3828
		// samples (see actualizaYo).
		salvadoValores = new float[23000];
		salvadoInd = 1;
		flip = 1;
		flipfantasma = 1;
		
		// Starts zero-filled, so the empty slots never match a rival id from 2 to 5 while azar
		// fills them.
		coches = new int[3];
		iC=0;
		// Retries azar until three distinct ids are stored. Of the four candidates 2 to 5, at most
		// one is the player's car, so at least three remain and the loop ends.
		while(true){
			azar();
			if(iC>=3){break;}
		}
		actualizaRivales();
	}

	public virtual void  Start (){
		cronoNivel = 225f;
		// Fixed frame rate of 30. At that rate deltaTime is about 0.033, which sets the skid mark
		// pacing in the huellas methods.
		Application.targetFrameRate = 30;
		// Removes the buggy models that do not belong to the chosen car before anything else reads
		// the car.
		defineNivel();
		juego=true;
		
		// The clock stays stopped until the start trigger is entered.
		cronoFunciona=false;
		
		flipDerrape=1;
		derrapeTipo=1;
		
		siguiente = 1;
		hallegado = false;
		GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
		// Car 1 gets more wheel travel. Other cars also hide the driver, helmet and flat
		// steering-wheel meshes.
		if(@global.coche==1){
			desplaza = 0.10f;
		} else {
			desplaza = 0.08f;
			transform.FindChild("conductor").renderer.enabled=false;
			transform.FindChild("casco").renderer.enabled=false;
			transform.FindChild("volantePlano").renderer.enabled=false;
		}
		inclinaCam=0;
		alejaCam=0;
		alturaCam=0;
		controlCLenta = false;
		// Has to run before the GUI sizing below, because it sets coefH and coefV.
		proporcionesPantalla();
		@global.crono=0;
		accelerationTimer = Time.time;
		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		rigidbody.centerOfMass = centroDeMasa.localPosition; // center of mass to re-adjust wheels centers of mass lower;
		// The gear tables are read by CambioDeMarchas and CalculateEnginePower; the skid objects
		// are read by the huellas methods from the first frame.
		SetupCajaCambios();
		SetUpSkidmarks();
		initialDragMultiplierX = dragMultiplier.x;
		// Rivals and loose props sleep until something touches them.
		durmientes();
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		GameObject.Find("luzFrenosA").renderer.enabled=false;
		GameObject.Find("luzFrenosB").renderer.enabled=false;
		
		// Each GUI element below is resized by reading pixelInset, changing one field and writing
		// it back. Rect is a struct, so changing the returned copy alone would have no effect.
		Rect inset;
		
		//RIVALES
		float anchoImg = 5 * coefH;
		inset = GameObject.Find("GUIrival1").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIrival1").guiTexture.pixelInset = inset;
		float altoImg = 12 * coefV;
		inset = GameObject.Find("GUIrival1").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIrival1").guiTexture.pixelInset = inset;
		anchoImg = 5 * coefH;
		inset = GameObject.Find("GUIrival2").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIrival2").guiTexture.pixelInset = inset;
		altoImg = 12 * coefV;
		inset = GameObject.Find("GUIrival2").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIrival2").guiTexture.pixelInset = inset;
		anchoImg = 5 * coefH;
		inset = GameObject.Find("GUIrival3").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIrival3").guiTexture.pixelInset = inset;
		altoImg = 12 * coefV;
		inset = GameObject.Find("GUIrival3").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIrival3").guiTexture.pixelInset = inset;
		anchoImg = 5 * coefH;
		inset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = inset;
		altoImg = 12 * coefV;
		inset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = inset;

		// ANALOGICO
		GameObject.Find("GUIacelerador").guiTexture.color = new Color (0.5F, 0.5F, 0.5F, 0.2F);
		// Accelerator pad, 170x260 scaled, with x set to minus its width so its right edge falls
		// on the object's position.
		anchoImg = 170 * coefH;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		altoImg = 260 * coefV;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		anchoImg = -170 * coefH;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.x = anchoImg;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;

		GameObject.Find("GUIfreno").guiTexture.color = new Color (0.5F, 0.5F, 0.5F, 0.2F);
		anchoImg = 170 *  coefH;
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		altoImg = 260 * coefV;
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		
		//INTERRUPTORES
		GameObject.Find("GUIexit").guiTexture.color = new Color (0.5F, 0.5F, 0.5F, 0.25F);	
		anchoImg = 160 * coefH;
		inset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIexit").guiTexture.pixelInset = inset;
		altoImg = 80 * coefV;
		inset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIexit").guiTexture.pixelInset = inset;
		
		GameObject.Find("GUIreset").guiTexture.color = new Color (0.5F, 0.5F, 0.5F, 0.2F);
		anchoImg = 100 * coefH;
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		altoImg = 100 * coefV;
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		
		GameObject.Find("GUIcamara").guiTexture.color = new Color (0.5F, 0.5F, 0.5F, 0.2F);
		anchoImg =  100 * coefH;
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		altoImg = 100 * coefV;
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		
		GameObject.Find("GUIfantasma").guiTexture.color = new Color (0.5F, 0.5F, 0.5F, 0.5F);
		anchoImg = 100 * coefH;
		inset = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIfantasma").guiTexture.pixelInset = inset;
		altoImg = 100 * coefV;
		inset = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIfantasma").guiTexture.pixelInset = inset;
		
		// The camera button exists only for car 1; the other cars deactivate it.
		if(@global.coche==1){
			GameObject.Find("GUIcamara").SetActive(true);
		} else {
			GameObject.Find("GUIcamara").SetActive(false);
		}
		// VELOCIMETRO
		anchoImg = 200 * coefH;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		altoImg = 200 * coefV;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		anchoImg = -100 * coefH;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.x = anchoImg;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		altoImg = -200 * coefV;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.y = altoImg;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		
		// TIEMPO BARRA
		anchoImg = 256 * coefH;
		inset = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = inset;
		altoImg = 64 * coefV;
		inset = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = inset;
		anchoImg = 256 * coefH;
		inset = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = inset;
		altoImg = 16 * coefV;
		inset = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = inset;
		
		// MENSAJES PANTALLA
		anchoImg = 512 * coefH;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		altoImg = 200 * coefV;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		// coefH and coefV are equal after proporcionesPantalla, so scaling x by coefV gives the
		// same result.
		anchoImg = -256 * coefV;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.x = anchoImg;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		altoImg = -100 * coefV;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.y = altoImg;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		GameObject.Find("GUIplaca").guiTexture.enabled=false;
		
		// TEXTOS DE LAS PLACAS
		fSize = Mathf.CeilToInt(48*coefH);
		GameObject.Find("GUImensaje1a").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje1b").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje1a").guiText.enabled = false;
		GameObject.Find("GUImensaje1b").guiText.enabled = false;

		fSize = Mathf.CeilToInt(32*coefH);
		GameObject.Find("GUImensaje2a").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje2b").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje2a").guiText.enabled = false;
		GameObject.Find("GUImensaje2b").guiText.enabled = false;

		fSize = Mathf.CeilToInt(40*coefH);
		GameObject.Find("GUIcrono").guiText.fontSize = fSize;
		
		// POSICION RIVALES
		mipunto=1;
		// The marker for waypoint 1 sits at x 0.83, and each later waypoint moves it by
		// 0.0015463918.
		float xpunto = 0.83f+((mipunto-1)*0.0015463918f);
		Vector3 posYo = GameObject.Find("GUIrivalYo").transform.position;
		posYo.x = xpunto;
		GameObject.Find("GUIrivalYo").transform.position = posYo;
	}

	/// <summary>
	/// Draws one id with (int)Random.Range(2, 5.9f), which truncates to 2, 3, 4 or 5. It stores the
	/// id in coches[iC] only if it differs from the first two slots and from the player's car;
	/// otherwise nothing changes and the caller retries. coches[2] is not compared because it is
	/// the last slot filled.
	/// </summary>
	public virtual void  azar (){
		int pos;
		pos = ((int) (UnityEngine.Random.Range(2, 5.9f)));
		// object.Equals compares the stored ints by value.
		if(!object.Equals(pos, coches[0]) && !object.Equals(pos, coches[1]) && pos!=@global.coche){
			coches[iC]=pos;
			iC+=1;
		}
	}

	/// <summary>
	/// Slots 0, 1 and 2 pick the start marks gizmoRival01, 02 and 03, and id n places object
	/// Rival0(n-1) there with its motion cleared. For example, coches = [4, 2, 5] puts Rival03 on
	/// the first mark, Rival01 on the second and Rival04 on the third.
	/// </summary>
	public virtual void  actualizaRivales (){
		if(object.Equals(coches[0], 2)){
			GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[0], 3)){
			GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[0], 4)){
			GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[0], 5)){
			GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[1], 2)){
			GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival02").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[1], 3)){
			GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival02").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[1], 4)){
			GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival02").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[1], 5)){
			GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival02").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[2], 2)){
			GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival03").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[2], 3)){
			GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival03").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[2], 4)){
			GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival03").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if(object.Equals(coches[2], 5)){
			GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival03").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}

		// Destroys each rival whose id is in no slot. In the example above, that is Rival02.
		if(!object.Equals(coches[0], 2) && !object.Equals(coches[1], 2) && !object.Equals(coches[2], 2)) Destroy(GameObject.Find("Rival01"));
		if(!object.Equals(coches[0], 3) && !object.Equals(coches[1], 3) && !object.Equals(coches[2], 3)) Destroy(GameObject.Find("Rival02"));
		if(!object.Equals(coches[0], 4) && !object.Equals(coches[1], 4) && !object.Equals(coches[2], 4)) Destroy(GameObject.Find("Rival03"));
		if(!object.Equals(coches[0], 5) && !object.Equals(coches[1], 5) && !object.Equals(coches[2], 5)) Destroy(GameObject.Find("Rival04"));
	}

	public virtual void OnGUI (){
		// VELOCIMETRO
		float xpuntero = Screen.width*0.91f - 100*coefH;
		float ypuntero=0;
		float grados = Mathf.Abs(miVelocidadRelativa /  velocidadMaxima * 180f);
		GUIUtility.RotateAroundPivot(grados, new Vector2(xpuntero + 100*coefH, ypuntero + 100*coefV));
		GUI.DrawTexture(new Rect(xpuntero, ypuntero, 200*coefH, 200*coefV), puntero);
		
		// CRONOMETRO
		if(juego){
			// The bar slides from x = -0.2 at clock 0 to 0 at cronoNivel and stops there. For
			// example, clock 112.5 of 225 gives -0.1.
			float barCrono = -0.2f + ((@global.crono /  cronoNivel) * 0.2f);
			if(barCrono>0) barCrono=0;
			Vector3 posBarra = GameObject.Find("GUIbarraTiempo").guiTexture.transform.position;
			posBarra.x = barCrono;
			GameObject.Find("GUIbarraTiempo").guiTexture.transform.position = posBarra;
			string textoCrono = @global.crono.ToString();
			// Keeps at most five characters, so 12.34567 shows as 12.34.
			if(textoCrono.Length > 5) textoCrono = textoCrono.Substring(0,5);
			GameObject.Find("GUIcrono").guiText.text = textoCrono;
		}
	}

	public virtual void  Update (){
		float rinclinacion;
		float desplazaz;

		// CALCULO DE LA INCLINACION DE LA CAMARA
		if(flipCam==-1){
			rinclinacion = transform.rotation.eulerAngles.z;

			if(rinclinacion>0 && rinclinacion<180){
				if(rinclinacion>inclinaCam) inclinaCam+=0.5f;
				if(inclinaCam>10) inclinaCam=10;
			}

			if(rinclinacion<360 && rinclinacion>180){
				rinclinacion-=360f;
				if(rinclinacion<inclinaCam) inclinaCam-=0.5f;
				if(inclinaCam<-10) inclinaCam=-10;
			}
			var camrot = cam2.transform.localRotation;
			var rotaCam = camrot.eulerAngles;
			rotaCam.z = -inclinaCam;
			camrot.eulerAngles = rotaCam;
			cam2.transform.localRotation = camrot;

			// CALCULO DE LA PROFUNDIDAD DE LA CAMARA
			desplazaz = -0.4f - ( 0.2f * (relativeVelocity.z / 30f));
			var camPos = cam2.transform.localPosition;
			camPos.z = desplazaz;
			cam2.transform.localPosition = camPos;
		}

		if(controlCLenta){
			// deltaTime is scaled by timeScale 0.2 here, so reaching 0.5 takes about 2.5 real
			// seconds.
			camaraLenta+=Time.deltaTime;
			if(camaraLenta>0.5f){
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIexit").guiTexture.enabled = true;
				if(@global.coche==1) GameObject.Find("GUIcamara").guiTexture.enabled = true;
				Time.timeScale=1;
				// fixedDeltaTime follows timeScale, so physics keeps stepping every 0.03 real
				// seconds.
				Time.fixedDeltaTime = 0.03F * Time.timeScale;
				controlCLenta=false;
				GameObject.Find("mascaraMenu").guiTexture.enabled=false;
			}
		}

		if(juego){
			if(cronoFunciona){
				if(!controlCLenta){
					@global.crono+=Time.deltaTime;
				} else {
					// In slow motion deltaTime is already a fifth of real time, so this extra
					// division runs the clock at about a twenty-fifth of real time.
					@global.crono+=(Time.deltaTime/5f);
				}
				// cronoAnterior is set to cronoNivel at the start trigger, so this first fires
				// when the clock passes 226 and then once per clock second. krono goes from -1 to
				// -4 with a short beep each step; at -5, around 230, the run ends with the clock
				// forced to 600.
				if(@global.crono>cronoAnterior+1){
					krono-=1;
					cronoAnterior=@global.crono;
					if(krono<0){
						if(krono==-5){
							audio.PlayOneShot(biplong);
							@global.crono=600f;
							juego=false;
							cronoFunciona=false;
							StartCoroutine(finalizaJuego());
						} else {
						audio.PlayOneShot(bip);
						}
					}
				}
			}

			// Skipped in slow motion, so a slow-motion crash cannot trigger a reset.
			if(!controlCLenta) VerificaVolcado();

			CambioDeMarchas();

		}

		ActualizaModeloRuedas();

		if(!controlCLenta){
			// CambioDeMarchas has just moved the previous frame's forward speed into
			// rmiVelocidadRelativa. A drop of more than 20 in one frame therefore starts slow
			// motion, as a hard crash does.
			float errorVelocidad = rmiVelocidadRelativa - miVelocidadRelativa;
			if(errorVelocidad > 20) disparaCamaraLenta();
		}

		// Keeps the snow effect 2 units above its gizmo.
		GameObject.Find("Nieve").transform.position = GameObject.Find("gizmoNieve").transform.position + (Vector3.up * 2f) ;

	}

	public virtual void  FixedUpdate (){
		if(cronoFunciona)
		{ 
			// Samples every second fixed step. At fixedDeltaTime 0.03 that is every 0.06 s of game
			// time, and more often in game time during slow motion.
			flip*=-1;
			if(flip==1) {actualizaYo();}
		}
		
		if(juego)
		{ 
			// Computed first because all the following calls read it.
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			DeterminaConduccionGiro();
			UpdateDrag();
			CalculateEnginePower();
			// Engine force applies only when at least one wheel is grounded.
			if(puedoConducir) AplicaEmpuje();
			
		}
		else
		{
			// After the run ends only drag acts, so the car coasts to a stop.
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			UpdateDrag();
		}
	}
	
	/// <summary>
	/// Appends one ghost sample: position x, y, z, then Euler angles x, y, z. Because the bound is
	/// checked first, the last write starts at index 22963. That gives 3828 samples, about 230 s at
	/// one sample every 0.06 s.
	/// </summary>
	public virtual void  actualizaYo (){
		// la camara lenta graba mas muestras por segundo: no pasar del final (ni del relleno de cadenaRecorrido)
		if(salvadoInd + 36 >= salvadoValores.Length) return;
		salvadoValores[salvadoInd] = transform.position.x;
		salvadoValores[salvadoInd+1] = transform.position.y;
		salvadoValores[salvadoInd+2] = transform.position.z;
		salvadoValores[salvadoInd+3] = transform.eulerAngles.x;
		salvadoValores[salvadoInd+4] = transform.eulerAngles.y;
		salvadoValores[salvadoInd+5] = transform.eulerAngles.z;
		
		salvadoInd += 6;

	}

	/// <summary>
	/// Dispatches on the trigger object's name; more than one of the blocks below can run for the
	/// same name.
	/// </summary>
	public virtual void  OnTriggerEnter (Collider disparador){
		string nom = disparador.gameObject.name;

		// Removes the start trigger so it fires once, then starts the clock from 0 with the
		// overtime count primed at cronoNivel.
		if(nom == "triggerSalida"){
			Destroy(GameObject.Find("triggerSalida"));
			cronoFunciona=true;
			cronoAnterior=cronoNivel;
			@global.crono = 0;
		}

		// finalizaJuego starts whether or not juego was still set. The crowd sound and hallegado
		// apply only if the run was still live.
		if(nom == "triggerLlegada"){
			Destroy(GameObject.Find("triggerLlegada"));
			if(juego){
				audio.PlayOneShot(espectadores);
				cronoFunciona=false;
				juego=false;
				hallegado=true;
			}
			StartCoroutine(finalizaJuego());
		}

		// Every trigger entered must have a name of at least five characters, or Substring throws.
		// A name like way07 yields way and 07.
		string puntoway = nom.Substring(0,3);
		string puntonumero = nom.Substring(3,2);

		if(puntoway=="way"){
			// The last two characters must be digits. For example, way12 gives 12 and moves the
			// marker to 0.83 + 11 * 0.0015463918, about 0.847.
			mipunto=int.Parse(puntonumero);
			float xpunto = 0.83f+((mipunto-1)*0.0015463918f);
			Vector3 posYo = GameObject.Find("GUIrivalYo").transform.position;
			posYo.x = xpunto;
			GameObject.Find("GUIrivalYo").transform.position = posYo;
		}

		// Gates paso01 to paso16 count only in order. A gate is destroyed and siguiente advanced
		// only when its number equals siguiente, so a gate hit out of order stays in the scene and
		// does nothing.
		switch (nom){
		case "paso01":
			if(siguiente == 1){
				Destroy(GameObject.Find("paso01"));
				siguiente = 2;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso02":
			if(siguiente == 2){
				Destroy(GameObject.Find("paso02"));
				siguiente = 3;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso03":
			if(siguiente == 3){
				Destroy(GameObject.Find("paso03"));
				siguiente = 4;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso04":
			if(siguiente == 4){
				Destroy(GameObject.Find("paso04"));
				siguiente = 5;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso05":
			if(siguiente == 5){
				Destroy(GameObject.Find("paso05"));
				siguiente = 6;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso06":
			if(siguiente == 6){
				Destroy(GameObject.Find("paso06"));
				siguiente = 7;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso07":
			if(siguiente == 7){
				Destroy(GameObject.Find("paso07"));
				siguiente = 8;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso08":
			if(siguiente == 8){
				Destroy(GameObject.Find("paso08"));
				siguiente = 9;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso09":
			if(siguiente == 9){
				Destroy(GameObject.Find("paso09"));
				siguiente = 10;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso10":
			if(siguiente == 10){
				Destroy(GameObject.Find("paso10"));
				siguiente = 11;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso11":
			if(siguiente == 11){
				Destroy(GameObject.Find("paso11"));
				siguiente = 12;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso12":
			if(siguiente == 12){
				Destroy(GameObject.Find("paso12"));
				siguiente = 13;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso13":
			if(siguiente == 13){
				Destroy(GameObject.Find("paso13"));
				siguiente = 14;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso14":
			if(siguiente == 14){
				Destroy(GameObject.Find("paso14"));
				siguiente = 15;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso15":
			if(siguiente == 15){
				Destroy(GameObject.Find("paso15"));
				siguiente = 16;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;

		case "paso16":
			if(siguiente == 16){
				Destroy(GameObject.Find("paso16"));
				siguiente = 17;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text  = siguiente.ToString();
			}
			break;
		}
	}

	/// <summary>
	/// Names shorter than three characters would make Substring throw. A hit faster than 30 with an
	/// object whose name starts with Riv starts slow motion.
	/// </summary>
	public virtual void  OnCollisionEnter (Collision colisionador){
		string nom = colisionador.gameObject.name.Substring(0,3);

		if (colisionador.relativeVelocity.magnitude>30 && nom == "Riv") disparaCamaraLenta();
	}

	/// <summary>
	/// Starts slow motion: hides the touch controls, shows the mask, cuts the skid sound and plays
	/// the explosion. It then sets timeScale to 0.2 and fixedDeltaTime to 0.006, keeping physics
	/// steps 0.03 real seconds apart. Update undoes all of this once camaraLenta passes 0.5.
	/// </summary>
	public virtual void  disparaCamaraLenta (){
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIexit").guiTexture.enabled = false;
		if(@global.coche==1) GameObject.Find("GUIcamara").guiTexture.enabled = false;
		sound.Skid(false, 0);
		audio.PlayOneShot(explosion);
		Time.timeScale=0.2f;
		Time.fixedDeltaTime = 0.03F * Time.timeScale;
		camaraLenta=0;
		controlCLenta=true;
		GameObject.Find("mascaraMenu").guiTexture.enabled=true;
	}
	
	public virtual void  VerificaVolcado (){
		// A local z angle between 70 and 290 means the car is rolled past 70 degrees to either
		// side. The timer resets as soon as it is back within that range.
		if(transform.localEulerAngles.z > 70 && transform.localEulerAngles.z < 290) {
			resetTimer+=Time.deltaTime;
		} else resetTimer=0;
		
		if(resetTimer > 2){
			// LookRotation with the current forward and the world up keeps the facing direction
			// and clears the roll. The car is then lifted one unit and its motion and engine power
			// are cleared.
			transform.rotation = Quaternion.LookRotation(transform.forward); 
			transform.position += Vector3.up;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			resetTimer = 0;
			currentEnginePower=0;
		}
	}

	/// <summary>
	/// Runs every frame. It steers the front wheel gizmos, turns the steering-wheel mesh and spins
	/// the visible wheels. For each wheel it also raycasts down to set the visible wheel height and
	/// to feed that wheel's skid method with the contact data.
	/// </summary>
	public virtual void  ActualizaModeloRuedas (){
    bloqueo = false;
    
    //ruedas delanteras
    anguloDireccion = GameObject.Find("gizmoRueda0").transform.localEulerAngles;
    // Lock shrinks with speed: posVolante 1 gives 25 degrees at rest, 12.5 at 25 and 0 at
    // velocidadMaxima 50.
    anguloDireccion.y = posVolante * (anguloGiroBajaVel - (miVelocidadRelativa / velocidadMaxima) * anguloGiroBajaVel);
    Rueda0.transform.localEulerAngles = anguloDireccion;
    Rueda1.transform.localEulerAngles = anguloDireccion;

    //animación giro volante (adicional)
    float angiroPlano=anguloDireccion.y*4;
    Vector3 giroPlano = transform.FindChild("volantePlano").transform.localEulerAngles;
    giroPlano.z = angiroPlano;
    transform.FindChild("volantePlano").transform.localEulerAngles = giroPlano;


    //animación rotación ruedas (adicional)
    Vector3 r0 = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
    GameObject.Find("WheelFL.2").transform.Rotate(r0);
    GameObject.Find("WheelFR.2").transform.Rotate(r0);
    // Braking with posAcelerador at -1 above 5 forward counts as locked wheels. The rear meshes
    // stop spinning, and huellas2 and huellas3 force marks.
    if(relativeVelocity.z>5 && posAcelerador==-1){
        bloqueo=true;
    } else {
    GameObject.Find("WheelRL.2").transform.Rotate(r0);
    GameObject.Find("WheelRR.2").transform.Rotate(r0);
    }


    // posicion ruedas sobre el terreno
    float extensionDelta = 0;
    RaycastHit hit = new RaycastHit();

    wheel = (WheelCollider) GameObject.Find("gizmoRueda0").GetComponent(typeof(WheelCollider));
    // The ray length is ruedaRadio + desplaza (0.5 for car 1). extensionDelta is the hit distance
    // minus the radius, clamped to plus or minus desplaza. For example, a hit at 0.45 gives 0.05,
    // and a hit at 0.25 gives -0.15, clamped to -0.1.
    if( Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit, ruedaRadio + desplaza) ) {

        extensionDelta = hit.distance - ruedaRadio;
        if(extensionDelta>desplaza) extensionDelta=desplaza;
        if(extensionDelta<-desplaza) extensionDelta=-desplaza;

        wheelVelo = rigidbody.GetPointVelocity(hit.point);
        groundSpeed = GameObject.Find("WheelFL.2").transform.InverseTransformDirection(wheelVelo);
        contactoSuelo = hit.point;

        // Skid marks are laid only while the run is live and not in slow motion.
        if(juego && !controlCLenta) huellas0(hit);
               
    } else {
        // Leaving the ground closes the strip so the next mark starts a new one; no hit means full
        // droop.
        if(lastSkidmark0 != -1) lastSkidmark0 = -1;
        extensionDelta = desplaza;
      } 

    if(@global.coche==1 && flipCam==-1){
        // Car 1's in-car camera bobs with the front-left wheel: its height is 1.16 plus a fifth of
        // that wheel's extension.
        float alturaCatalejo = 1.16f + extensionDelta / 5f;
        var camPos2 = cam2.transform.localPosition;
        camPos2.y = alturaCatalejo;
        cam2.transform.localPosition = camPos2;

    }
    
    // The visible wheel drops extensionDelta below its collider and shifts sideways by (desplaza -
    // extensionDelta) * 0.3. That shift is 0 at full droop and 0.06 when fully compressed with
    // desplaza 0.1. FL and RL shift along -right, FR and RR along +right.
    GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * extensionDelta - wheel.transform.right * ((desplaza-extensionDelta)*0.3f);


    wheel = (WheelCollider) GameObject.Find("gizmoRueda1").GetComponent(typeof(WheelCollider));
    if( Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio + desplaza) ) {
        
        extensionDelta = hit.distance - ruedaRadio;
        if(extensionDelta>desplaza) extensionDelta=desplaza;
        if(extensionDelta<-desplaza) extensionDelta=-desplaza;

        wheelVelo = rigidbody.GetPointVelocity(hit.point);
        groundSpeed = GameObject.Find("WheelFR.2").transform.InverseTransformDirection(wheelVelo);
        contactoSuelo = hit.point;
        
        if(juego && !controlCLenta) huellas1(hit);
        
        
    } else {
        if(lastSkidmark1 != -1) lastSkidmark1 = -1;
        extensionDelta = desplaza;
    } 
    GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * extensionDelta + wheel.transform.right * ((desplaza-extensionDelta)*0.3f);


    wheel = (WheelCollider) GameObject.Find("gizmoRueda2").GetComponent(typeof(WheelCollider));
    if( Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio + desplaza) ) {
        
        extensionDelta = hit.distance - ruedaRadio;
        if(extensionDelta>desplaza) extensionDelta=desplaza;
        if(extensionDelta<-desplaza) extensionDelta=-desplaza;
        wheelVelo = rigidbody.GetPointVelocity(hit.point);
        groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
        contactoSuelo = hit.point;
        // The ground type comes from the name of the object under the rear wheel.
        if(hit.transform.gameObject.name == "Terreno") { derrapeTipo=1; }else{ derrapeTipo=2; }
        
        if(juego && !controlCLenta) huellas2(hit);
        
    } else {
        if(lastSkidmark2 != -1)
        {
            lastSkidmark2 = -1;
          // Rear wheels also stop the skid sound when their strip closes.
          sound.Skid(false, 0);
        }
        extensionDelta = desplaza;
    } 
    GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * extensionDelta - wheel.transform.right * ((desplaza-extensionDelta)*0.3f);


    wheel = (WheelCollider) GameObject.Find("gizmoRueda3").GetComponent(typeof(WheelCollider));
    if( Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio + desplaza) ) {
        
        extensionDelta = hit.distance - ruedaRadio;
        if(extensionDelta>desplaza) extensionDelta=desplaza;
        if(extensionDelta<-desplaza) extensionDelta=-desplaza;
        wheelVelo = rigidbody.GetPointVelocity(hit.point);
        groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
        contactoSuelo = hit.point;
        if(hit.transform.gameObject.name == "Terreno") { derrapeTipo=1; }else{ derrapeTipo=2; }
        
        if(juego && !controlCLenta) huellas3(hit);
        
    } else {
        if(lastSkidmark3 != -1)
        {
            lastSkidmark3 = -1;
          sound.Skid(false, 0);
        }
        extensionDelta = desplaza;
    } 
    GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * extensionDelta + wheel.transform.right * ((desplaza-extensionDelta)*0.3f);

	}

	/// <summary>
	/// Adds a front-left mark when the sideways contact speed exceeds minimoDerrape; that speed is
	/// groundSpeed.x, set by the raycast just before. While a strip is open it fires once
	/// skidmarkTime reaches 0.02, so at about 0.033 per frame it fires every other frame. With no
	/// strip open it checks on every call.
	/// </summary>
	public virtual void  huellas0 (RaycastHit hit){
	    	if( !(skidmarkTime[0] >= 0.02f) && lastSkidmark0 != -1) { // condiciones para dejar huella (temporización)
			// hay que acumular tiempo pq la h2o hace que el checkeo no siempre se hace por frame
			skidmarkTime[0] += Time.deltaTime;
	    	} else {
	        // acumulo el tiempo al superar, pongo a cero
	        skidmarkTime[0] = 0;

	        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
	        if(velocidadDerrapeLateral>minimoDerrape) {
	          // Raised 0.01 so the mark is drawn above the surface. The returned index chains the
	          // next mark to this one.
	          lastSkidmark0 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark0);
	        
	        } else {
	          	lastSkidmark0 = -1; // no dejo marca
	        }
	    }
	}

	/// <summary>
	/// Same as huellas0 for the front-right wheel, with timer slot 1 and its own strip index.
	/// </summary>
	public virtual void  huellas1 (RaycastHit hit){
	    	if( !(skidmarkTime[1] >= 0.02f) && lastSkidmark1 != -1) { // condiciones para dejar huella (temporización)
			// hay que acumular tiempo pq la h2o hace que el checkeo no siempre se hace por frame
			skidmarkTime[1] += Time.deltaTime;
	    	} else {
	        // acumulo el tiempo al superar, pongo a cero
	        skidmarkTime[1] = 0;

	        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
	        if(velocidadDerrapeLateral>minimoDerrape) {
	          lastSkidmark1 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark1);
	        
	        } else {
	          	lastSkidmark1 = -1; // no dejo marca 
	          }
	    }
	}

	/// <summary>
	/// Rear-left version of huellas0. It also forces marks for wheelspin and locked brakes, emits
	/// smoke and drives the skid sound.
	/// </summary>
	public virtual void  huellas2 (RaycastHit hit){
    	if( !(skidmarkTime[2] >= 0.02f) && lastSkidmark2 != -1) { // condiciones para dejar huella (temporización)
		// hay que acumular tiempo pq la h2o hace que el checkeo no siempre se hace por frame
		skidmarkTime[2] += Time.deltaTime;
		
    	} else {
	        // acumulo el tiempo al superar, pongo a cero
	        skidmarkTime[2] = 0;
	        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);

	        // Full throttle below 5 forward counts as wheelspin with slip 0.8, which is above
	        // minimoDerrape 0.55; the mesh also gets an extra 50-degree turn.
	        if(posAcelerador==1 && relativeVelocity.z<5){
	            velocidadDerrapeLateral = 0.8f;
	            GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
	        }

	        if(bloqueo) velocidadDerrapeLateral=0.8f;

	        if(velocidadDerrapeLateral>minimoDerrape) {
	        
	          // Smoke velocity is the emitter's local velocity turned into world space, plus its
	          // world velocity. Each particle also gets 5 percent of the contact point's velocity.
	          Vector3 velocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;

	          if (lastSkidmark2 != -1)
	          {
	            // Fills in particles along the path since the last emission, at a random rate.
	            // fraction and now are emission counts at the last and current time, and the loop
	            // emits emitCount + 1 particles spaced with InverseLerp. For example, rate 20,
	            // last at 10.00 s and now at 10.05 s give 200 and 201, so two particles: one at
	            // the old point and one at the current point.
	            float emission = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
	            float fraction = lastEmitTime2 * emission;
	            float curTime = Time.time;
	            float now = curTime * emission;
	            int emitCount = Mathf.CeilToInt (now) - Mathf.CeilToInt (fraction);
	            int startEmission = Mathf.CeilToInt(fraction);
	            
	            for (int i=0;i <= emitCount;i++)
	            {
	              	float particleFraction = Mathf.InverseLerp (fraction, now, startEmission + i);
	              	// Size is scaled by slip * 0.1, clamped to 0.5..1. Slip 0.8 gives 0.5, and
	              	// slip 10 or more gives 1.
	              	skidSmoke.Emit( Vector3.Lerp(lastEmitPosition2, contactoSuelo, particleFraction) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocity + wheelVelo*0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral*0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
	            }
	          } else {
	              // The first puff of a new strip is a single particle that is more opaque than
	              // the trail.
	              skidSmoke.Emit( contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocity + wheelVelo*0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral*0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
	          }

	          lastEmitPosition2 = contactoSuelo;
	          lastEmitTime2 = Time.time;

	          lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
	          // Skid volume is slip * 0.3, capped at 1. Slip 0.8 gives 0.24, and about 3.34 or
	          // more gives 1.
	          sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
	        
	        } else {
	          	lastSkidmark2 = -1; // no dejo marca 
	          	sound.Skid(false, 0); // paro el sonido
	        }

	    }
	  }

	/// <summary>
	/// Rear-right copy of huellas2 with timer slot 3 and its own emit position and time. Both rear
	/// wheels drive the same skid sound, and this one runs last in each frame.
	/// </summary>
	public virtual void  huellas3 (RaycastHit hit){
	    if( !(skidmarkTime[3] >= 0.02f) && lastSkidmark3 != -1) { // condiciones para dejar huella (temporización)
			// hay que acumular tiempo pq la h2o hace que el checkeo no siempre se hace por frame
			skidmarkTime[3] += Time.deltaTime;
    	} else {
	        // acumulo el tiempo al superar, pongo a cero
	        skidmarkTime[3] = 0;
	        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
	    	    
	        if(posAcelerador==1 && relativeVelocity.z<5){
	            velocidadDerrapeLateral = 0.8f;
	            GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
	        }
	        if(bloqueo) velocidadDerrapeLateral=0.8f;

	        if(velocidadDerrapeLateral>minimoDerrape) {
	        
	          Vector3 velocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;

	          if (lastSkidmark3 != -1)
	          {
	            float emission = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
	            float fraction = lastEmitTime3 * emission;
	            float curTime = Time.time;
	            float now = curTime * emission;
	            int emitCount = Mathf.CeilToInt (now) - Mathf.CeilToInt (fraction);
	            int startEmission = Mathf.CeilToInt(fraction);
	            
	            for (int i=0;i <= emitCount;i++)
	            {
	              float particleFraction = Mathf.InverseLerp (fraction, now, startEmission + i);
	              skidSmoke.Emit( Vector3.Lerp(lastEmitPosition3, contactoSuelo, particleFraction) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocity + wheelVelo*0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral*0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
	            }
	          } else {
	              skidSmoke.Emit( contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocity + wheelVelo*0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral*0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
	          }

	          lastEmitPosition3 = contactoSuelo;
	          lastEmitTime3 = Time.time;

	          lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
	          sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
	        
	        } else {
	          	lastSkidmark3 = -1; // no dejo marca 
	          	sound.Skid(false, 0); // paro el sonido
	        }
	    }
	  }

	/// <summary>
	/// Moves the current forward speed into miVelocidadRelativa and the old value into
	/// rmiVelocidadRelativa. The gear is the count of the first five shift speeds that the forward
	/// speed exceeds. For example, 20 passes 11.25 and 19.69 for gear 2, 40 passes all five for
	/// gear 5, and reversing gives gear 0.
	/// </summary>
	public virtual void  CambioDeMarchas (){
		rmiVelocidadRelativa = miVelocidadRelativa;
		miVelocidadRelativa = relativeVelocity.z;
		marchaActual = 0;
		for(int i =0;  i < numeroDeCambios - 1; i++){	
			if(relativeVelocity.z > velocidadesCambio[i]){
				marchaActual = i + 1;
			}
		}
	}

	/// <summary>
	/// Quadratic drag on each local axis: -v|v| times dragMultiplier. The sideways term is scaled
	/// by velocidadMaxima over total speed, and below 5 sideways it is replaced by a linear -vx *
	/// 1.5. For example, vx 10 at total speed 25 gives -100 * 1.5 * 2 = -300, and vx 3 gives -4.5.
	/// At rest the linear branch also replaces the result of dividing by a zero speed.
	/// </summary>
	public virtual void  UpdateDrag (){
        Vector3 relativeDrag = new Vector3( -relativeVelocity.x * Mathf.Abs( relativeVelocity.x ), -relativeVelocity.y * Mathf.Abs( relativeVelocity.y ), -relativeVelocity.z * Mathf.Abs( relativeVelocity.z ) );
        Vector3 calcDrag = Vector3.Scale( dragMultiplier, relativeDrag );
        calcDrag.x = calcDrag.x * (velocidadMaxima/relativeVelocity.magnitude);
        if(Mathf.Abs( relativeVelocity.x ) < 5) calcDrag.x = ( -relativeVelocity.x ) * dragMultiplier.x;
        // The force is scaled by mass and deltaTime before being turned back into world space.
        rigidbody.AddForce( transform.TransformDirection( calcDrag ) * rigidbody.mass * Time.deltaTime );
	}

	/// <summary>
	/// currentEnginePower changes per second by -100 with no throttle and -300 against the motion.
	/// When throttle and forward speed share a sign it rises by 150 * EvaluateNormPower(power /
	/// 1630). Mathf.Sign treats 0 as positive, so throttling from a standstill counts as the same
	/// sign.
	/// </summary>
	public virtual void  CalculateEnginePower (){

        if (posAcelerador == 0)
        {
            currentEnginePower -= Time.deltaTime * 100f;
        }
        else
        {
            if( Mathf.Sign( relativeVelocity.z ) == Mathf.Sign( posAcelerador ) )
            {
                normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 1f;
                currentEnginePower += Time.deltaTime * 150f * EvaluateNormPower(normPower);
            }
            else
            {
                currentEnginePower -= Time.deltaTime * 300f;
            }
        }

        // Clamps the power into the current gear's band: gear 0 allows 0 to 330, and gear 2 allows
        // 610 to 890.
        if (marchaActual == 0) currentEnginePower = Mathf.Clamp(currentEnginePower, 0f, engineForceValues[0]);
        else currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);

        // Coasting forward overrides the band with engine braking of -10 times speed, for example
        // -200 at 20.
        if(posAcelerador == 0 && relativeVelocity.z > 0 ) currentEnginePower = -10f * relativeVelocity.z;

        
    }

	/// <summary>
	/// Any grounded front wheel allows both steering and drive, while a grounded rear wheel allows
	/// only drive. Both flags reset each step, so an airborne car gets no engine force.
	/// </summary>
	public virtual void  DeterminaConduccionGiro (){
    puedoConducir = false;
    puedoGirar = false;
    WheelCollider wheel;
    wheel = (WheelCollider) Rueda0.collider;
    if(wheel.isGrounded) {
        puedoGirar = true;
        puedoConducir = true;
    }
    wheel = (WheelCollider) Rueda1.collider;
    if(wheel.isGrounded) {
        puedoGirar = true;
        puedoConducir = true;
    }
    wheel = (WheelCollider) Rueda2.collider;
    if(wheel.isGrounded) puedoConducir = true;
    wheel = (WheelCollider) Rueda3.collider;
    if(wheel.isGrounded) puedoConducir = true;
	}

	/// <summary>
	/// When throttle and forward speed share a sign, it pushes with currentEnginePower. Otherwise
	/// it pushes with the first-gear value 330 in the throttle's direction, which brakes a moving
	/// car and backs a stopped one. Because Mathf.Sign(0) is 1, no throttle while rolling forward
	/// applies the negative coasting power, which pushes backwards.
	/// </summary>
	public virtual void  AplicaEmpuje (){
       FuerzaAceleracion=0;
       FuerzaFrenada=0;
       if(Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador))
       FuerzaAceleracion = Mathf.Sign(posAcelerador) * currentEnginePower * rigidbody.mass;
       else
           FuerzaFrenada = Mathf.Sign(posAcelerador) * engineForceValues[0] * rigidbody.mass;

       // The push is scaled by mass, deltaTime and the car factor @global.cvMotor.
       rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada) * @global.cvMotor);
	}

	/// <summary>
	/// Loads six shift speeds, in the units of relativeVelocity.z, and six power caps, one for each
	/// gear index from 0 to 5.
	/// </summary>
	public virtual void  SetupCajaCambios (){
        engineForceValues = new float[numeroDeCambios];
        velocidadesCambio = new float[numeroDeCambios];
        velocidadesCambio = new float[]{11.25f, 19.69f, 26.01f, 30.76f, 34.32f, 36.9f};
        engineForceValues = new float[]{330, 610, 890, 1170, 1450, 1630};
	}

	public virtual void  SetUpSkidmarks (){
		  // The huellas methods use skidmarks and skidSmoke without a check, so the scene needs a
		  // Skidmarks object with a ParticleEmitter child. Without it, this only writes a log
		  // line.
		  if( FindObjectOfType( typeof(Skidmarks) ) as Skidmarks ) { // if its in the scene, save referene. Only 1 instance can be in the scene at a time
		    skidmarks = (Skidmarks) FindObjectOfType( typeof(Skidmarks) );
		    skidSmoke = skidmarks.GetComponentInChildren( typeof(ParticleEmitter) ) as ParticleEmitter;
		  } else {
		    Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		  }
		  skidmarkTime = new float[4];
		  for(int i = 0, len = skidmarkTime.Length; i< len; i++) skidmarkTime[i] = 0f;
	}

	/// <summary>
	/// Waits 2 scaled seconds, shows the result and waits 6 more. It then stores the chosen car
	/// under the key coche and loads escena00.
	/// </summary>
	public virtual IEnumerator  finalizaJuego (){
		yield return new WaitForSeconds(2);
		
		if(hallegado){
			// A record needs the finish reached, all 16 gates passed (siguiente 17) and a clock
			// below the stored best. The ghost samples up to salvadoInd are then encoded by
			// @global.cadenaRecorrido and saved along with the time.
			if(@global.crono<salvado && siguiente == 17){
				PlayerPrefs.SetFloat("salvado06",@global.crono);
				salvado=@global.crono;
				salvadoCadena = @global.cadenaRecorrido(salvadoValores, salvadoInd);
				PlayerPrefs.SetString("lastSalvadoCadena06",salvadoCadena);
			}
			GameObject.Find("GUIconfirmacion").guiText.enabled = true;
			// Missed gates show mensaje04; otherwise @global.superaNivel(6) chooses between
			// mensaje06 and mensaje01.
			GameObject.Find("GUImensaje4").guiText.text = siguiente < 17 ? @global.mensaje04 : @global.superaNivel(6) ? @global.mensaje06 : @global.mensaje01;
			GameObject.Find("GUImensaje4").guiText.enabled = true;
			yield return new WaitForSeconds(6);
		} else {
			GameObject.Find("GUIconfirmacion").guiText.enabled = true;
			GameObject.Find("GUImensaje3").guiText.text = @global.mensaje03;
			GameObject.Find("GUImensaje3").guiText.enabled = true;
			yield return new WaitForSeconds(6);
		}
		
		Destroy(GameObject.Find("enemigo"));
		// Maps @global.coche values 1 to 5 to a stored car name; any other value leaves the key
		// unchanged.
		if(@global.coche==1)
		{
			PlayerPrefs.SetString("coche", "deportivo");
		}
		if(@global.coche==2)
		{
			PlayerPrefs.SetString("coche", "militar");
		}
		if(@global.coche==3)
		{
			PlayerPrefs.SetString("coche", "subaru");
		}
		if(@global.coche==4)
		{
			PlayerPrefs.SetString("coche", "fuego");
		}
		if(@global.coche==5)
		{
			PlayerPrefs.SetString("coche", "porche");
		}
		Application.LoadLevel("escena00");
	}

	/// <summary>
	/// Puts the rivals and the stage's loose props to sleep so they stay still until something
	/// touches them. Each named object has to exist and carry a Rigidbody.
	/// </summary>
	public virtual void  durmientes (){
        GameObject.Find("Rival01").rigidbody.Sleep();
        GameObject.Find("Rival02").rigidbody.Sleep();
        GameObject.Find("Rival03").rigidbody.Sleep();
        GameObject.Find("Rival04").rigidbody.Sleep();
        GameObject.Find("troncoCam01").rigidbody.Sleep();
        GameObject.Find("troncoCam02").rigidbody.Sleep();
        GameObject.Find("troncoCam03").rigidbody.Sleep();
        GameObject.Find("troncoCam04").rigidbody.Sleep();
        GameObject.Find("troncoCam05").rigidbody.Sleep();
        GameObject.Find("troncoCam06").rigidbody.Sleep();
        GameObject.Find("troncoCam07").rigidbody.Sleep();
        GameObject.Find("tronco01").rigidbody.Sleep();
        GameObject.Find("tronco02").rigidbody.Sleep();
        GameObject.Find("tronco03").rigidbody.Sleep();
        GameObject.Find("tronco04").rigidbody.Sleep();
        GameObject.Find("topon001").rigidbody.Sleep();
        GameObject.Find("topon002").rigidbody.Sleep();
        GameObject.Find("topon003").rigidbody.Sleep();
        GameObject.Find("topon004").rigidbody.Sleep();
        GameObject.Find("topon005").rigidbody.Sleep();
        GameObject.Find("topon006").rigidbody.Sleep();
        GameObject.Find("topon011").rigidbody.Sleep();
        GameObject.Find("topon012").rigidbody.Sleep();
        GameObject.Find("topon013").rigidbody.Sleep();
        GameObject.Find("topon014").rigidbody.Sleep();
        GameObject.Find("topon015").rigidbody.Sleep();
        GameObject.Find("topon016").rigidbody.Sleep();
        GameObject.Find("topon017").rigidbody.Sleep();
        GameObject.Find("topon018").rigidbody.Sleep();
        GameObject.Find("pretil_incomp01").rigidbody.Sleep();
        GameObject.Find("pretil_incomp02").rigidbody.Sleep();
        GameObject.Find("pretil_incomp03").rigidbody.Sleep();
        GameObject.Find("pretil_incomp07").rigidbody.Sleep();
        GameObject.Find("pretil_incomp08").rigidbody.Sleep();
        GameObject.Find("pretil_incomp09").rigidbody.Sleep();
        GameObject.Find("pretil_incomp10").rigidbody.Sleep();
        GameObject.Find("pretil_comp01").rigidbody.Sleep();
        GameObject.Find("pretil_comp05").rigidbody.Sleep();
        GameObject.Find("pretil_comp06").rigidbody.Sleep();
        
        GameObject.Find("bidon01").rigidbody.Sleep();
        GameObject.Find("bidon02").rigidbody.Sleep();
        GameObject.Find("bidon03").rigidbody.Sleep();
        GameObject.Find("bidon04").rigidbody.Sleep();
        GameObject.Find("bidon05").rigidbody.Sleep();
        
        GameObject.Find("vallaPeligro1").rigidbody.Sleep();
        GameObject.Find("vallaPeligro2").rigidbody.Sleep();
        GameObject.Find("vallaPeligro3").rigidbody.Sleep();
        GameObject.Find("cartel01").rigidbody.Sleep();
        GameObject.Find("cartel02").rigidbody.Sleep();
        GameObject.Find("cartel03").rigidbody.Sleep();
        GameObject.Find("cartel04").rigidbody.Sleep();
        GameObject.Find("cartel05").rigidbody.Sleep();
        GameObject.Find("cartel06").rigidbody.Sleep();
        GameObject.Find("cartel07").rigidbody.Sleep();
        GameObject.Find("cartel08").rigidbody.Sleep();
        GameObject.Find("cartel09").rigidbody.Sleep();
        GameObject.Find("cartel10").rigidbody.Sleep();
        GameObject.Find("cartel11").rigidbody.Sleep();
        GameObject.Find("cartel12").rigidbody.Sleep();
        GameObject.Find("cartel13").rigidbody.Sleep();
        GameObject.Find("cartel14").rigidbody.Sleep();
        GameObject.Find("cartel15").rigidbody.Sleep();
        GameObject.Find("cartel16").rigidbody.Sleep();
        GameObject.Find("cartelPata01").rigidbody.Sleep();
        GameObject.Find("cartelPata02").rigidbody.Sleep();
        GameObject.Find("cartelPata03").rigidbody.Sleep();
        GameObject.Find("cartelPata04").rigidbody.Sleep();
        GameObject.Find("cartelPata05").rigidbody.Sleep();
        GameObject.Find("cartelPata06").rigidbody.Sleep();
        GameObject.Find("cartelPata07").rigidbody.Sleep();
        GameObject.Find("cartelPata08").rigidbody.Sleep();
        GameObject.Find("cartelPata09").rigidbody.Sleep();
        GameObject.Find("cartelPata10").rigidbody.Sleep();
        GameObject.Find("cartelPata11").rigidbody.Sleep();
        GameObject.Find("cartelPata12").rigidbody.Sleep();
        GameObject.Find("cartelPata13").rigidbody.Sleep();
        GameObject.Find("cartelPata14").rigidbody.Sleep();
        GameObject.Find("cartelPata15").rigidbody.Sleep();
        GameObject.Find("cartelPata16").rigidbody.Sleep();
        
        GameObject.Find("peña1").rigidbody.Sleep();
        GameObject.Find("peña2").rigidbody.Sleep();
        GameObject.Find("soporte_peña1").rigidbody.Sleep();
        GameObject.Find("soporte_peña2").rigidbody.Sleep();
        GameObject.Find("soporte_peña3").rigidbody.Sleep();
        GameObject.Find("siloPatas").rigidbody.Sleep();
        GameObject.Find("siloAlmacen").rigidbody.Sleep();
	}
	
	public virtual void  defineNivel (){
        if(@global.coche==1){
            Destroy(GameObject.Find("buggyDeportivo"));
            Destroy(GameObject.Find("buggySubaru"));
            Destroy(GameObject.Find("buggyFuego"));
            Destroy(GameObject.Find("buggyPorche"));
        }
        if (@global.coche==2)
        {
            Destroy(GameObject.Find("buggyMilitar"));
            Destroy(GameObject.Find("buggySubaru"));
            Destroy(GameObject.Find("buggyFuego"));
            Destroy(GameObject.Find("buggyPorche"));
        }
        if(@global.coche==3){
            Destroy(GameObject.Find("buggyMilitar"));
            Destroy(GameObject.Find("buggyDeportivo"));
            Destroy(GameObject.Find("buggyFuego"));
            Destroy(GameObject.Find("buggyPorche"));
        }
        if(@global.coche==4){
            Destroy(GameObject.Find("buggyMilitar"));
            Destroy(GameObject.Find("buggyDeportivo"));
            Destroy(GameObject.Find("buggySubaru"));
            Destroy(GameObject.Find("buggyPorche"));
        }
        if(@global.coche==5){
            Destroy(GameObject.Find("buggyMilitar"));
            Destroy(GameObject.Find("buggyDeportivo"));
            Destroy(GameObject.Find("buggySubaru"));
            Destroy(GameObject.Find("buggyFuego"));
        }
	}
	
	/// <summary>
	/// Gain factor for the power climb. Below n = 1 it is 10 - 9n, falling from 10 at zero power
	/// toward 1. From n = 1 it is 1.9 - 0.9n, continuous there and reaching 0 at about n = 2.11.
	/// For example, power 815 gives n 0.5, factor 5.5, so power rises by 825 per second.
	/// </summary>
	public virtual float  EvaluateNormPower (float normPower){
		if (normPower >= 1) return 1.9f - (normPower * 0.9f);
		else return 10 - (normPower * 9);
	}

	public virtual void  proporcionesPantalla (){
		float anchoPantalla = Screen.width;
		float altoPantalla = Screen.height;
		// Algebraically width / 1280 and height / 720.
		coefH = 1 + (anchoPantalla - 1280f) / 1280f;
		coefV = 1 + (altoPantalla - 720f) / 720f;
		
		Rect inset;
		// The menu mask is sized with the separate per-axis factors so it fills the screen. For
		// example, 1024x768 gives 0.8 and 1.0667, so the mask is 1024x768.
		float anchoImg = 1280*coefH;
		inset = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		inset.width = anchoImg;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = inset;
		float altoImg = 720 * coefV;
		inset = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		inset.height = altoImg;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = inset;
		GameObject.Find("mascaraMenu").guiTexture.enabled=false;
		// Rounded to two decimals, then both set to the smaller value so the rest of the GUI keeps
		// its shape. For example, 0.8 and 1.07 both become 0.8.
		coefH = Mathf.Round(coefH*100)/100;
		coefV = Mathf.Round(coefV*100)/100;
		if(coefH>=coefV){
			coefH=coefV;
		} else {
			coefV=coefH;
		}
		
		// 70 at scale 0.8 gives 56.
		fSize = Mathf.CeilToInt(70*coefH);
		GameObject.Find("siguiente").guiText.fontSize = fSize;
	}

	/// <summary>
	/// Fetches the SoundController06 on this object into sound, which disparaCamaraLenta and the
	/// skid code call. It has to have run before either of them.
	/// </summary>
	public virtual void  Main (){
		sound = (SoundController06) transform.GetComponent(typeof(SoundController06));
	}

} // fin de la clase coche
