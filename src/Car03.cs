/*
 * Drives the player's car in level 3 and runs that race. Each physics step turns the static
 * posAcelerador and posVolante into engine power per gear, thrust, braking and drag. Each frame
 * raycasts the four wheel models onto the ground, leaves skid marks and smoke, and moves the
 * in-car camera. Touching "paso" gates in order and the finish trigger ends the race, as does a
 * countdown that runs out. Every second physics step records a pose sample for the ghost, and a
 * hard crash or a sudden loss of speed starts a short slow motion. Main must run before Awake and
 * Start, because the skid code uses the SoundController03 it fetches. finalizaJuego hands the
 * result to global.finCarrera.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Car03 : MonoBehaviour
{
	/// <summary>
	/// Number of the last wayNN marker touched; it sets the x of the GUIrivalYo marker on the
	/// progress bar.
	/// </summary>
	[System.NonSerialized]
	public static  int mipunto ;
	
	/// <summary>
	/// The wheel rays reach ruedaRadio + desplaza below each wheel gizmo.
	/// </summary>
	float ruedaRadio  = 0.4f;
	
	bool humo ;
	
	//control crono
	
	[System.NonSerialized]
	public static bool cronoFunciona = false;
	
	
	
	/// <summary>
	/// Set from the rear wheels' rays: 1 on an object named Terreno, 2 on anything else. The last
	/// rear wheel checked, the right one, decides.
	/// </summary>
	[System.NonSerialized]
	public static  int derrapeTipo ;
	
	/// <summary>
	/// Level time in seconds (125 from Start). The time bar fills over it, and the countdown beeps
	/// begin one second after it.
	/// </summary>
	float cronoNivel ;
	
	/// <summary>
	/// Counts down by one each second once the clock passes cronoAnterior + 1; it beeps from -1 to
	/// -4 and ends the race at -5.
	/// </summary>
	int krono  = 0;
	
	int reintento  = 0;
	
	//control camara lenta
	
	float velAnterior;
	
	/// <summary>
	/// The four wheel gizmos. 0 and 1 are the front pair, which steer and decide whether the car
	/// can turn.
	/// </summary>
	GameObject Rueda0 ;
	GameObject Rueda1;
	
	GameObject Rueda2;
	
	GameObject Rueda3 ;
	
	/// <summary>
	/// Scaled seconds since slow motion began; Update ends slow motion once it passes 0.5.
	/// </summary>
	float camaraLenta ;
	
	/// <summary>
	/// True during slow motion. Meanwhile skid marks, the overturn check and new slow-motion
	/// triggers are off, and the clock runs slower.
	/// </summary>
	[System.NonSerialized]
	public static bool controlCLenta = false;
	
	bool aCampeonato ;
	
	/// <summary>
	/// The code compares it with 1, 0 and -1. Its sign against the car's forward speed decides
	/// between driving and braking.
	/// </summary>
	[System.NonSerialized]
	public static float posAcelerador = 0;
			
	/// <summary>
	/// Scales the front wheels' steering angle, and four times that the steering-wheel model.
	/// </summary>
	[System.NonSerialized]
	public static float posVolante = 0;
	
		
	/// <summary>
	/// Per-axis scale of the drag that UpdateDrag applies in the car's local axes.
	/// </summary>
	public Vector3 dragMultiplier = new Vector3(1.5f,1.5f,1f);
	
	private float initialDragMultiplierX = 10.0f;
	
	private  WheelCollider wheel;
	
	/// <summary>
	/// Its localPosition becomes the rigidbody's centre of mass in Start; if it is unset, Start
	/// throws at that line.
	/// </summary>
	public Transform centroDeMasa;
	
	/// <summary>
	/// Speed that turns the needle 180 degrees, takes steering to zero and scales the lateral drag.
	/// </summary>
	public float velocidadMaxima = 50;
	
	
	private  int numeroDeCambios = 6;
	
	/// <summary>
	/// Front-wheel steering angle at rest. It falls linearly to zero at velocidadMaxima.
	/// </summary>
	public int anguloGiroBajaVel = 25;	

	/// <summary>
	/// Seconds the car has been rolled past the overturn limits without a break.
	/// </summary>
	private  float resetTimer = 0;
		
	private float[] engineForceValues;
	
	private float[] velocidadesCambio;
		
	/// <summary>
	/// Engine force for this step. CalculateEnginePower keeps it inside the current gear's band,
	/// and when the pedal is released while moving forward it becomes the negative engine-braking
	/// value.
	/// </summary>
	public float currentEnginePower = 0;
	
	/// <summary>
	/// Gear index 0..5, counted from speed in CambioDeMarchas, not chosen by the player.
	/// </summary>
	private int marchaActual = 0;
	
	private  Skidmarks skidmarks;
	
	private ParticleEmitter skidSmoke;
	
	/// <summary>
	/// Per-wheel time since the last mark, used to space the marks of a strip that continues.
	/// </summary>
	private float[] skidmarkTime;
	
	/// <summary>
	/// Index of the strip each wheel is extending, as returned by AddSkidMark; -1 means the next
	/// mark starts a new strip.
	/// </summary>
	private  int lastSkidmark0 = -1;
	
	private  int lastSkidmark1 = -1;
	
	private int lastSkidmark2 = -1;
	
	private int lastSkidmark3 = -1;
			
	/// <summary>
	/// Scratch value shared by the four huellas methods: the sideways ground speed at the wheel
	/// just measured, or a forced 0.8 for wheelspin or locked brakes.
	/// </summary>
	private  float velocidadDerrapeLateral = 0;

	private float minimoDerrape = 0.55f;
		
	/// <summary>
	/// Where and when each wheel last gave off smoke; huellas2 and huellas3 spread new particles
	/// along the path from there.
	/// </summary>
	private Vector3 lastEmitPosition0;
	
	private float lastEmitTime0;
	
	private Vector3 lastEmitPosition1;
	
	private float lastEmitTime1;
	
	private Vector3 lastEmitPosition2;
	
	private float lastEmitTime2;
	
	private Vector3 lastEmitPosition3;
	
	private float lastEmitTime3;
	
	/// <summary>
	/// Fetched in Main; the skid code starts and stops the skid sound through it.
	/// </summary>
	private SoundController03 sound;
	
	public AudioClip explosion;
	
	public AudioClip espectadores;
	
	public AudioClip bip;
	
	public AudioClip biplong;
	
	public AudioClip arco;
	
	/// <summary>
	/// Both are recomputed each physics step from the wheel colliders' ground contact; only
	/// puedoConducir gates thrust.
	/// </summary>
	private bool puedoGirar;
	
	private  bool puedoConducir;
	
	private int flipDerrape = 0;
	
		
	/// <summary>
	/// Rigidbody velocity in the car's own axes, refreshed each physics step; z is forward speed.
	/// </summary>
	public Vector3 relativeVelocity =  Vector3.zero;
	
	public Texture puntero;
		
	/// <summary>
	/// Forward speed at the latest CambioDeMarchas call; it drives the needle and the steering
	/// reduction.
	/// </summary>
	[System.NonSerialized]
	public static float miVelocidadRelativa = 0;
	
	/// <summary>
	/// True while the race runs. When false, FixedUpdate applies only drag and the car coasts.
	/// </summary>
	[System.NonSerialized]
	public static bool juego = true; 
	
	/// <summary>
	/// The previous value of miVelocidadRelativa. A drop of more than 20 between the two starts
	/// slow motion.
	/// </summary>
	float rmiVelocidadRelativa = 0;
	
	private float FuerzaAceleracion;
	
	private float FuerzaFrenada;
	
	private float accelerationTimer;
	
	private float normPower;
	
	public float anguloGiroAct;
	
	public float miRadioDeGiro;
	
	public Vector3 anguloDireccion;
	
	public bool bloqueo;
	
	public bool tocaSuelo;
	
	public float miGiro;
	
	/// <summary>
	/// Screen-size factors against 1280x720. After proporcionesPantalla both hold the smaller one,
	/// so GUI pieces keep their aspect.
	/// </summary>
	private  float coefH;
	
	private  float coefV;
	
	private  int fSize;
	
	/// <summary>
	/// Scratch values, overwritten by each wheel's raycast in turn and read by that wheel's huellas
	/// call right after.
	/// </summary>
	Vector3 wheelVelo = new Vector3();
	
	Vector3 groundSpeed = new Vector3();
	
	public Vector3 contactoSuelo = new Vector3();
	
	float rinclinacion ;
	
	Transform posOriginal ;
	
	float inc ;
	
	float desplaza = 0;
	
	/// <summary>
	/// The three rival car numbers for this race, each 2..5 and different from the player's car.
	/// </summary>
	private int[] coches;
	
	private int iC;
	
	public GameObject cam2;
	
	/// <summary>
	/// flipCam == -1 turns on the in-car camera roll and distance code in Update.
	/// </summary>
	[System.NonSerialized]
	public static float inclinaCam;
	
	[System.NonSerialized]
	public static float alejaCam;
	
	[System.NonSerialized]
	public static int flipCam;
	
	private int alturaCam;
	
	private float cronoAnterior;
	
	/// <summary>
	/// The next gate to pass, 1..12. It reaches 13 once all twelve are passed in order, and
	/// finalizaJuego tests for that.
	/// </summary>
	private int siguiente;
	
	/// <summary>
	/// True only when the finish trigger was reached while the race was still running.
	/// </summary>
	private bool hallegado;
	
	/// <summary>
	/// Ghost recording: samples of six floats stored from index 1, with salvadoInd the next free
	/// slot.
	/// </summary>
	[System.NonSerialized]
	public static string salvadoCadena;
	
	[System.NonSerialized]
	public static int salvadoInd;
	
	[System.NonSerialized]
	public static float[] salvadoValores;
	
	/// <summary>
	/// Flips sign every physics step, so a sample is taken on every second step.
	/// </summary>
	private int flip;
	
	/// <summary>
	/// Best time from prefs key salvado03. A value outside 5..900 counts as none, and 999.99 is
	/// written in its place.
	/// </summary>
	[System.NonSerialized]
	public static float salvado;
	
	[System.NonSerialized]
	public static int flipfantasma;
	
	/// <summary>
	/// With no valid best time (fresh prefs give 0) the ghost button is hidden and the ghost object
	/// destroyed. The buffer holds 13000 floats, and recording stops at the 2161st sample. At one
	/// sample per two 0.03 s steps that covers about 129.7 s of race.
	/// </summary>
	public virtual void  Awake (){
		salvado = PlayerPrefs.GetFloat("salvado03");
		if (salvado < 5 || salvado > 900){
			 GameObject.Find("GUIfantasma").guiTexture.enabled = false;
			 Object.Destroy(GameObject.Find("enemigo"));
			PlayerPrefs.SetFloat("salvado03", 999.99f);
			salvado = 999.99f;
		}
		salvadoValores = new float [13000];
		salvadoInd = 1;
		flip = 1;
		flipfantasma = 1;
		coches = new int[3];
		iC = 0;
		// azar adds a number only when it differs from those already chosen and from the player's
		// car, so the loop repeats until three distinct rivals are picked.
		for(;;){
			azar();
			if(iC ==3) break;
		}
		actualizaRivales();
	}
	
	/// <summary>
	/// Start resets the race state and lays out the GUI for the current screen size, then places
	/// the progress marker at point 1.
	/// </summary>
	public virtual void  Start (){
		cronoNivel = 125;
		juego = true;
		// Juego steps at this rate from the next frame on: 1/30 s a frame.
		Application.targetFrameRate = 30;
		defineNivel();
		cronoFunciona = false;
		flipDerrape = 1;
	
		derrapeTipo = 1;
		siguiente = 1;
		hallegado = false;
		GameObject.Find("siguiente").guiText.text = siguiente.ToString();
		// Only car 1 shows the driver, helmet and steering wheel. Other cars hide them and let
		// their wheel models travel 0.08 instead of 0.1.
		if (global.coche == 1){
			desplaza = 0.1f;
		}
		else {
			desplaza = 0.08f;
			this.transform.FindChild("conductor").renderer.enabled = false;
			this.transform.FindChild("casco").renderer.enabled = false;
			this.transform.FindChild("volantePlano").renderer.enabled = false;
		}
		
		inclinaCam = 0;
		alejaCam = 0;
		alturaCam = 0;
		controlCLenta = false;
		
		// Must come before the GUI sizing below, which multiplies by coefH and coefV.
		proporcionesPantalla();
		
		global.crono = 0;
		accelerationTimer =  Time.time;
		
		Rueda0 = GameObject.Find("gizmoRueda0") ;
		Rueda1 =  GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		
		SetupCajaCambios();
		
		SetUpSkidmarks();
		
		initialDragMultiplierX = dragMultiplier.x;
	
		// A missing object among those put to sleep throws and ends Start there, leaving the GUI
		// below unsized.
		durmientes();
		
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		
		GameObject.Find("luzFrenosA").renderer.enabled = false;
		GameObject.Find("luzFrenosB").renderer.enabled = false;
		
		// pixelInset is a Rect struct, so each block reads it, changes one field and writes it
		// back. At 1920x1080 (coef 1.5) the accelerator becomes 255x390 px.
		float x = 5*coefH;
		Rect a = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		a.width = x;			
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = a;
		
		float y = 12*coefV;
		Rect b = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		b.height = y;			
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = b;
		
		
		
		GameObject.Find("GUIacelerador").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
		x = 170*coefH;
		Rect c = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		c.width = x;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = c;
		
		y = 260*coefV;
		Rect d = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		d.height = y;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = d;
		
		x = -170*coefH;
		Rect e = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		e.x = x;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = e;
		
		GameObject.Find("GUIfreno").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
		x = 170*coefH;
		Rect f = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		f.width = x;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = f;
		
		y = 260*coefV;
		Rect g = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		g.height = y;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = g;
		
		GameObject.Find("GUIexit").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.25f);
		x = 160*coefH;
		Rect h = GameObject.Find("GUIexit").guiTexture.pixelInset;
		h.width = x;
		GameObject.Find("GUIexit").guiTexture.pixelInset = h;
		
		y = 80*coefV;
		Rect i = GameObject.Find("GUIexit").guiTexture.pixelInset;
		i.height = y;
		GameObject.Find("GUIexit").guiTexture.pixelInset = i;
				
		GameObject.Find("GUIreset").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
		x = 100*coefH;
		Rect j = GameObject.Find("GUIreset").guiTexture.pixelInset;
		j.width = x;
		GameObject.Find("GUIreset").guiTexture.pixelInset = j;
		
		y = 100*coefV;
		Rect k = GameObject.Find("GUIreset").guiTexture.pixelInset;
		k.height = y;
		GameObject.Find("GUIreset").guiTexture.pixelInset = k;
		
		
		GameObject.Find("GUIcamara").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
		x = 100*coefH;
		Rect l = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		l.width = x;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = l;
		
		y = 100*coefV;
		Rect m = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		m.height = y;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = m;
		
		GameObject.Find("GUIfantasma").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		x = 100*coefH;
		Rect n = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
		n.width = x;
		GameObject.Find("GUIfantasma").guiTexture.pixelInset = n;
		
		y = 100*coefV;
		Rect o = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
		o.height = y;
		GameObject.Find("GUIfantasma").guiTexture.pixelInset = o;
	
		if (global.coche == 1){
			GameObject.Find("GUIcamara").SetActive(true);
		}
		else{
			GameObject.Find("GUIcamara").SetActive(false);
		}
		
		x = 200*coefH;
		Rect p = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		p.width = x;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = p;
		
		y = 200*coefV;
		Rect q = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		q.height = y;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = q;
		
		x = -100*coefH;
		Rect r = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		r.x = x;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = r;
		
		y = -200*coefV;
		Rect s = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		s.y = y;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = s;
		
		x = 256*coefH;
		Rect t = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		t.width = x;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = t;
		
		y = 64*coefV;
		Rect u = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		u.height = y;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = u;
		
		x = 256*coefH;
		Rect v = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		v.width = x;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = v;
		
		y = 16*coefV;
		Rect w = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		w.height = y;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = w;
		
		x = 512*coefH;
		Rect xa = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		xa.width = x;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = xa;
		
		y = 200*coefV;
		Rect ya = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		ya.height = y;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = ya;
		
		// coefH and coefV are equal by now, so this x comes out the same with either.
		x = -256*coefV;
		Rect z = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		z.x = x;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = z;
		
		y = -100*coefV;
		Rect aa = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		aa.y = y;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = aa;
		
		GameObject.Find("GUIplaca").guiTexture.enabled = false;
		
		// Font sizes round up: 48 × 0.75 (at 960x540) gives 36, and 48 × 1.5 gives 72.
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
		
		// Each way point moves the marker 0.002586207 of the screen width. Level 3's 59 points
		// span 58 steps, 0.15 in all, so the marker runs from 0.83 to 0.98.
		mipunto = 1;
		float posX = 0.83f + (mipunto-1)*0.002586207f;
		Vector3 posicion = GameObject.Find("GUIrivalYo").transform.position ;
		posicion.x = posX;
		GameObject.Find("GUIrivalYo").transform.position = posicion;
	}
	/// <summary>
	/// Random.Range with float bounds is truncated to 2..5. Values 2, 3 and 4 each cover a width of
	/// 1, and 5 only the 0.9 from 5 to 5.9, so car 5 is drawn a little less often. Only the first
	/// two slots are checked for repeats, which is enough because iC stops at 3.
	/// </summary>
	public virtual void azar (){
		int num = (int) Random.Range(2,5.9f);
		if ((num != coches[0]) && (num != coches[1]) && (num != global.coche)){
			coches[iC] = num;
			iC++;
		}
	}
	/// <summary>
	/// Rival car n (2..5) is Rival0(n-1), and slot k puts it at gizmoRival0(k+1) with its motion
	/// zeroed. With coches {4, 2, 5}, Rival03 goes to gizmoRival01, Rival01 to gizmoRival02 and
	/// Rival04 to gizmoRival03, and Rival02 is destroyed by the last four checks.
	/// </summary>
	public virtual void actualizaRivales (){
		if (coches[0] == 2){
			GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;	
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] == 3){
			GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;	
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] == 4){
			GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;	
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] == 5){
			GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;	
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[1] == 2){
			GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival02").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;	
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[1] == 3){
			GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival02").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;	
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[1] == 4){
			GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival02").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;	
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[1] == 5){
			GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival02").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;	
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[2] == 2){
			GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival03").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;	
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[2] == 3){
			GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival03").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;	
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[2] == 4){
			GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival03").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;	
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[2] == 5){
			GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival03").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;	
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if ((coches[0] != 2) && (coches[1] != 2) && (coches[2] != 2)){
			Object.Destroy(GameObject.Find("Rival01"));
		}
		if ((coches[0] != 3) && (coches[1] != 3) && (coches[2] != 3)){
			Object.Destroy(GameObject.Find("Rival02"));
		}
		if ((coches[0] != 4) && (coches[1] != 4) && (coches[2] != 4)){
			Object.Destroy(GameObject.Find("Rival03"));
		}
		if ((coches[0] != 5) && (coches[1] != 5) && (coches[2] != 5)){
			Object.Destroy(GameObject.Find("Rival04"));
		}
		
	}
	
	/// <summary>
	/// The needle turns |speed| / velocidadMaxima × 180 degrees about the centre of its 200×200
	/// box, so 25 m/s of 50 gives 90 degrees.
	/// </summary>
	public virtual void  OnGUI (){
		//velocidad
		float xpos = Screen.width *0.91f- 100*coefH;
		float ypos = 0;
			
		float aguja = Mathf.Abs(miVelocidadRelativa / velocidadMaxima * 180);
		GUIUtility.RotateAroundPivot (aguja, new Vector2(xpos+100*coefH,ypos+100*coefV));
		GUI.DrawTexture(new Rect(xpos, ypos, 200*coefH, 200*coefV), puntero);
		
		//barra del tiempo
		if (juego == true){
			// The bar slides from x = -0.2 at time 0 to 0 at cronoNivel and stays there; at 62.5 s
			// of 125 it sits at -0.1.
			float rTiempo = -0.2f+(global.crono/cronoNivel)*0.2f;
			if (rTiempo > 0) rTiempo = 0;
			float lTiempo = rTiempo;
			Vector3 posicion = GameObject.Find("GUIbarraTiempo").guiTexture.transform.position;
			posicion.x = lTiempo;
			GameObject.Find("GUIbarraTiempo").guiTexture.transform.position = posicion;
			// The clock shows at most five characters: 12.34567 shows as 12.34 and 123.456 as
			// 123.4.
			string textoCrono = global.crono.ToString();
			if (textoCrono.Length > 5) textoCrono = textoCrono.Substring(0,5);
			GameObject.Find("GUIcrono").guiText.text = textoCrono;
		}
	}
	
	/// <summary>
	/// Ghost samples and all forces are applied here, on the fixed step.
	/// </summary>
	public virtual void  FixedUpdate (){
		if (cronoFunciona){
			flip = flip*(-1);
			// mientras quepan la muestra y los 30 valores que el fantasma guarda de más (global.cadenaRecorrido)
			if (flip == 1 && salvadoInd + 36 < salvadoValores.Length)actualizaYo();
		}
		// Racing: steering and grip are checked, then drag, engine power, and thrust only when
		// some wheel touches the ground.
		if (juego == true){
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			DeterminaConduccionGiro();
			UpdateDrag();
			CalculateEnginePower();
			if (puedoConducir){
				AplicaEmpuje();
			}	
		}
		else{
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			UpdateDrag();			
		}
	}
	
	public virtual void  Update (){
		// The in-car camera rolls toward the car's roll 0.5 degrees a frame, within ±10. Roll
		// angles above 180 are turned negative first, so 350 counts as -10.
		if (flipCam == -1){
			float rrr = transform.rotation.eulerAngles.z;
			if ((rrr > 0) && (rrr < 180)){
				if (rrr > inclinaCam) inclinaCam += 0.5f;
				if (inclinaCam >= 10) inclinaCam = 10;
			}
			if ((rrr < 360) && (rrr > 180)){
				rrr -= 360;
				if (rrr < inclinaCam) inclinaCam -= 0.5f;
				if (inclinaCam < -10) inclinaCam = -10;
			}
			float incCam = -inclinaCam;
			Quaternion camRotation = cam2.transform.localRotation;
			Vector3 euler = camRotation.eulerAngles;
			euler.z = incCam;
			camRotation.eulerAngles = euler;
			cam2.transform.localRotation = camRotation;
			
			// The camera pulls back with forward speed: -0.4 at rest, -0.6 at 30 m/s.
			float acerca = -0.4f-(0.2f*(relativeVelocity.z/30));
			Vector3 position = cam2.transform.localPosition;
			position.z = acerca;
			cam2.transform.localPosition = position;
		}
		// camaraLenta counts scaled time, so at timeScale 0.2 the 0.5 limit is reached after 2.5 s
		// of real frames. The buttons then return and normal time is restored.
		if (controlCLenta){
			camaraLenta += Time.deltaTime;
			if (camaraLenta > 0.5f) {
			
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIexit").guiTexture.enabled = true;
				if (global.coche == 1) GameObject.Find("GUIcamara").guiTexture.enabled = true;
				Time.timeScale = 1;
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				controlCLenta = false;
				GameObject.Find("mascaraMenu").guiTexture.enabled = false;
			}
	
		}
		if (juego == true){
			if (cronoFunciona == true){
				// deltaTime is already scaled by 0.2 in slow motion, and the division by 5 slows
				// the clock further, to 1/25 of real time.
				if (controlCLenta == false) global.crono += Time.deltaTime;
				else global.crono += Time.deltaTime/5;
				// The clock resets to 0 at the start trigger while cronoAnterior is set to 125, so
				// the first tick comes after 126 s. krono goes to -1 and beeps, then each further
				// second lowers it again. At -5, about 130 s, the long beep sounds, the clock is
				// set to 600 and the race ends through finalizaJuego.
				if (global.crono > (cronoAnterior+1)){
					krono -= 1;
					cronoAnterior = global.crono;
					if (krono < 0){
						if (krono == -5){
							audio.PlayOneShot(biplong);
							global.crono = 600;
							juego = false;
							cronoFunciona = false;
							StartCoroutine(finalizaJuego());
							
						}
						else{
							audio.PlayOneShot(bip);				
						}
					}
				}
			}
			
			// The overturn reset is skipped during slow motion.
			if (controlCLenta == false)  VerificaVolcado();
			
			// Gear and the speed pair used for the slow-motion test are updated only while racing.
			CambioDeMarchas();
		}
			// Wheel models keep following the ground after the race ends.
			ActualizaModeloRuedas();
		
		if (controlCLenta == false){
			float incrRel = rmiVelocidadRelativa-miVelocidadRelativa;
			if (incrRel > 20) {
				disparaCamaraLenta();
			}
		}	
		// The object named Nieve is kept 2 m above gizmoNieve every frame.
		GameObject.Find("Nieve").transform.position = GameObject.Find("gizmoNieve").transform.position + (Vector3.up*2);		
	}
	
	/// <summary>
	/// Sample layout: position x, y, z, then Euler angles x, y, z.
	/// </summary>
	public virtual void actualizaYo(){
		salvadoValores[salvadoInd] = this.transform.position.x;
		salvadoValores[salvadoInd+1] = this.transform.position.y;
		salvadoValores[salvadoInd+2] = this.transform.position.z;
		salvadoValores[salvadoInd+3] = this.transform.eulerAngles.x;
		salvadoValores[salvadoInd+4] = this.transform.eulerAngles.y;
		salvadoValores[salvadoInd+5] = this.transform.eulerAngles.z;
		salvadoInd += 6;
	}
	
	public virtual void  OnTriggerEnter ( Collider disparador   ){
		
		 string texto  = null;
		 
		 texto = disparador.gameObject.name;
		
		// The start trigger is destroyed on first contact, so the clock starts only once.
		if (texto == "triggerSalida"){
			Object.Destroy(GameObject.Find("triggerSalida"));
			
			cronoFunciona = true;
			cronoAnterior = cronoNivel;
			global.crono = 0;
		}
		
		// finalizaJuego starts whether or not the race was still running, but hallegado and the
		// crowd sound are set only if it was.
		if (texto == "triggerLlegada"){
			Object.Destroy(GameObject.Find("triggerLlegada"));
			if (juego == true){
				audio.PlayOneShot(espectadores);			
				cronoFunciona = false;
				juego = false;
				hallegado = true;
			}
			StartCoroutine(finalizaJuego());
		}
		
		// Every trigger name must have at least 5 characters; a shorter one throws here and the
		// gate checks below are skipped. "way05" gives "way" and "05".
		string s1 = texto.Substring(0,3);
		string s2 = texto.Substring(3,2);
		
		if (s1 == "way"){
			// int.Parse of the two characters: "way05" gives point 5.
			mipunto = int.Parse(s2);
			float posX = 0.83f + (mipunto-1)*0.002586207f;
			Vector3 posicion = GameObject.Find("GUIrivalYo").transform.position ;
			posicion.x = posX;
			GameObject.Find("GUIrivalYo").transform.position = posicion;
			
			
		}
		
		// A gate counts only when it is the next one. Touching paso03 while siguiente is 2 leaves
		// it in place, to be passed again later.
		switch(texto)
		{
			case "paso01":
				if (siguiente == 1){
					Object.Destroy(GameObject.Find("paso01"));
					siguiente = 2;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso02":
				if (siguiente == 2){
					Object.Destroy(GameObject.Find("paso02"));
					siguiente = 3;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso03":
				if (siguiente == 3){
					Object.Destroy(GameObject.Find("paso03"));
					siguiente = 4;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso04":
				if (siguiente == 4){
					Object.Destroy(GameObject.Find("paso04"));
					siguiente = 5;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso05":
				if (siguiente == 5){
					Object.Destroy(GameObject.Find("paso05"));
					siguiente = 6;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso06":
				if (siguiente == 6){
					Object.Destroy(GameObject.Find("paso06"));
					siguiente = 7;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso07":
				if (siguiente == 7){
					Object.Destroy(GameObject.Find("paso07"));
					siguiente = 8;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso08":
				if (siguiente == 8){
					Object.Destroy(GameObject.Find("paso08"));
					siguiente = 9;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso09":
				if (siguiente == 9){
					Object.Destroy(GameObject.Find("paso09"));
					siguiente = 10;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso10":
				if (siguiente == 10){
					Object.Destroy(GameObject.Find("paso10"));
					siguiente = 11;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso11":
				if (siguiente == 11){
					Object.Destroy(GameObject.Find("paso11"));
					siguiente = 12;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
			
			case "paso12":
				if (siguiente == 12){
					Object.Destroy(GameObject.Find("paso12"));
					siguiente = 13;
					audio.PlayOneShot(arco);
					GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
			break;
		}
	}
	
	/// <summary>
	/// Names shorter than 3 characters throw here. Slow motion needs a relative speed above 30 and
	/// a name starting "Riv".
	/// </summary>
	public virtual void  OnCollisionEnter ( Collision colisionador   ){	
		string s1 = colisionador.gameObject.name.Substring(0,3);
	
		if ((colisionador.relativeVelocity.magnitude > 30) && (s1 == "Riv")){
			disparaCamaraLenta();
		}
	}
	
	/// <summary>
	/// Hides the driving buttons, stops the skid sound and sets timeScale 0.2. The fixed step
	/// shrinks to 0.006 with it, so physics still runs 33.3 steps per real second and stays as
	/// smooth as at normal speed.
	/// </summary>
	public virtual void  disparaCamaraLenta (){
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIexit").guiTexture.enabled = false;
		if (global.coche == 1) GameObject.Find("GUIcamara").guiTexture.enabled = false;
		
		sound.Skid(false, 0); 
		audio.PlayOneShot(explosion);
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		camaraLenta = 0;
		controlCLenta = true;
		GameObject.Find("mascaraMenu").guiTexture.enabled = true;
		
	}
	
	/// <summary>
	/// A roll between 70 and 290 degrees counts as overturned. After more than 2 s of it, the car
	/// keeps its heading but loses its roll, is raised 1 m, stopped, and its engine power zeroed.
	/// </summary>
	public virtual void  VerificaVolcado (){
		if ((transform.localEulerAngles.z > 70) && (transform.localEulerAngles.z < 290)){
			resetTimer += Time.deltaTime;
		}
		else{
			resetTimer = 0;
		}
		if (resetTimer > 2){
			transform.rotation = Quaternion.LookRotation (transform.forward);
			transform.position = transform.position + Vector3.up;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			resetTimer = 0;
			currentEnginePower = 0;
		}	
	}
	
	/// <summary>
	/// Steering angle is posVolante × (25 - speed/50 × 25): full lock is 25 degrees at rest and
	/// 12.5 at 25 m/s. The steering-wheel model turns four times that.
	/// </summary>
	public virtual void  ActualizaModeloRuedas (){
		bloqueo = false;
		anguloDireccion = GameObject.Find("gizmoRueda0").transform.localEulerAngles;
		
		anguloDireccion.y =posVolante*(anguloGiroBajaVel-((miVelocidadRelativa/velocidadMaxima)*anguloGiroBajaVel));
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		Vector3 anguloVolante = this.transform.FindChild("volantePlano").transform.localEulerAngles;
		anguloVolante.z = anguloDireccion.y*4;
		this.transform.FindChild("volantePlano").transform.localEulerAngles = anguloVolante;
		
		Vector3 rotation  = new Vector3();
		// Wheel spin in degrees is forward speed × 1.9 × deltaTime converted from radians: at 10
		// m/s and 1/30 s that is about 36 degrees a frame.
		rotation = Vector3.right*(relativeVelocity.z*1.9f*Time.deltaTime*360/(2*Mathf.PI));
	
		GameObject.Find("WheelFL.2").transform.Rotate(rotation);
		GameObject.Find("WheelFR.2").transform.Rotate(rotation);
		// Above 5 m/s forward with the pedal at -1 the rear models stop turning, and bloqueo makes
		// huellas2 and huellas3 mark a locked skid.
		if ((relativeVelocity.z > 5) && (posAcelerador == -1)){
			bloqueo = true;
		}
		else{		
			GameObject.Find("WheelRL.2").transform.Rotate(rotation);
			GameObject.Find("WheelRR.2").transform.Rotate(rotation);
		}
		
		float inc = 0;
		RaycastHit hit = new RaycastHit();
		wheel = (WheelCollider) GameObject.Find("gizmoRueda0").GetComponent(typeof(WheelCollider));
		// inc is how far the ground lies beyond the wheel radius, kept within ±desplaza. With
		// desplaza 0.1, a hit at 0.45 gives 0.05. With no hit the wheel hangs the full 0.1 and its
		// strip ends.
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit, ruedaRadio+desplaza))
		{
			inc = hit.distance - ruedaRadio;
			if (inc > desplaza) inc = desplaza;
			if (inc < -desplaza) inc = -desplaza;
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelFL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			if ((juego == true) && (controlCLenta == false)) huellas0(hit);
		}
		else{
			
			if(lastSkidmark0 != -1) 
			{
				lastSkidmark0 = -1;
			}
			inc = desplaza;
		}
		// With car 1 in the in-car view, camera height follows the front-left wheel: 1.16 + inc/5.
		if ((global.coche == 1) && (flipCam == -1)) {
			float cVert = 1.16f  + (inc/5);
			Vector3 position = cam2.transform.localPosition;
			position.y = cVert;
			cam2.transform.localPosition = position;
		}
		
		
		// The model sits inc below its gizmo and shifts sideways by (desplaza - inc) × 0.3, away
		// from the car's centre. The shift is 0 at full droop and 0.06 m at inc = -0.1 with
		// desplaza 0.1. Left wheels subtract the right vector and right wheels add it.
		GameObject.Find("WheelFL.2").transform.position  = wheel.transform.position + (-wheel.transform.up)*(inc) - (wheel.transform.right)*((desplaza-inc)*0.3f);
		
		wheel = (WheelCollider) GameObject.Find("gizmoRueda1").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio+desplaza))
		{
			inc = hit.distance - ruedaRadio;
			if (inc > desplaza) inc = desplaza;
			if (inc < -desplaza) inc = -desplaza;
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelFR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			if ((juego == true) && (controlCLenta == false)) huellas1(hit);
		}
		else{
			
			if(lastSkidmark1 != -1) 
			{
				lastSkidmark1 = -1;
			}
			inc = desplaza;
		}
		
		GameObject.Find("WheelFR.2").transform.position  = wheel.transform.position + (-wheel.transform.up)*(inc) + (wheel.transform.right)*((desplaza-inc)*0.3f);
		
		wheel = (WheelCollider) GameObject.Find("gizmoRueda2").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio+desplaza))
		{
			inc = hit.distance - ruedaRadio;
			if (inc > desplaza) inc = desplaza;
			if (inc < -desplaza) inc = -desplaza;
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			if (hit.transform.gameObject.name == "Terreno") derrapeTipo = 1;
			else derrapeTipo = 2;
			if ((juego == true) && (controlCLenta == false)) huellas2(hit);
		}
		else{
			
			if(lastSkidmark2 != -1) 
			{
				lastSkidmark2 = -1;
				// A rear wheel leaving the ground mid-skid also stops the skid sound.
				sound.Skid(false, 0); 
			}
			inc = desplaza;
		}
		
		GameObject.Find("WheelRL.2").transform.position  = wheel.transform.position + (-wheel.transform.up)*(inc) - (wheel.transform.right)*((desplaza-inc)*0.3f);
		
		wheel = (WheelCollider) GameObject.Find("gizmoRueda3").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio+desplaza))
		{
			inc = hit.distance - ruedaRadio;
			if (inc > desplaza) inc = desplaza;
			if (inc < -desplaza) inc = -desplaza;
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			if (hit.transform.gameObject.name == "Terreno") derrapeTipo = 1;
			else derrapeTipo = 2;
			if ((juego == true) && (controlCLenta == false))huellas3(hit);
		}
		else{
			if(lastSkidmark3 != -1) 
			{
				lastSkidmark3 = -1;
				sound.Skid(false, 0); 
			}
			inc = desplaza;
		}
		
		GameObject.Find("WheelRR.2").transform.position  = wheel.transform.position + (-wheel.transform.up)*(inc) + (wheel.transform.right)*((desplaza-inc)*0.3f);
		
	}
	
	/// <summary>
	/// While a strip continues, a new mark is laid only after about 0.02 s. A new strip starts at
	/// once. Sideways speed above 0.55 m/s lays a mark 1 cm above the contact point, and anything
	/// less ends the strip.
	/// </summary>
	public virtual void huellas0(RaycastHit hit){
			if ((skidmarkTime[0]<0.02f) && (lastSkidmark0 != -1)) skidmarkTime[0] += Time.deltaTime;
			else {
				skidmarkTime[0] = 0;
							
				velocidadDerrapeLateral =  Mathf.Abs(groundSpeed.x);
				
				if (velocidadDerrapeLateral > minimoDerrape) lastSkidmark0 = skidmarks.AddSkidMark(
					contactoSuelo + (new Vector3(0,0.01f,0)), 
					Vector3.up,
					velocidadDerrapeLateral,
					lastSkidmark0);
				else lastSkidmark0 = -1; 
				
			}
	}
	
	public virtual void  huellas1 ( RaycastHit hit   ){
		if ((skidmarkTime[1]<0.02f) && (lastSkidmark1 != -1)) skidmarkTime[1] += Time.deltaTime;
		else {
			skidmarkTime[1] = 0;
						
			velocidadDerrapeLateral =  Mathf.Abs(groundSpeed.x);
			
			if (velocidadDerrapeLateral > minimoDerrape) lastSkidmark1 = skidmarks.AddSkidMark(
				contactoSuelo + (new Vector3(0,0.01f,0)), 
				Vector3.up,
				velocidadDerrapeLateral,
				lastSkidmark1);
			else lastSkidmark1 = -1; 
			
		}
	}
	
	public virtual void  huellas2 ( RaycastHit hit   ){
		if ((skidmarkTime[2]<0.02f) && (lastSkidmark2 != -1)) skidmarkTime[2] += Time.deltaTime;
		else {
			skidmarkTime[2] = 0;
						
			velocidadDerrapeLateral =  Mathf.Abs(groundSpeed.x);
			
			// Full throttle below 5 m/s counts as wheelspin: slip is forced to 0.8, above the 0.55
			// threshold, and the wheel model jumps 50 degrees.
			if ((posAcelerador == 1) && (relativeVelocity.z < 5)) {
				velocidadDerrapeLateral =  0.8f;

				GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right*50);
			}
			if (bloqueo == true) velocidadDerrapeLateral = 0.8f;
			if (velocidadDerrapeLateral > minimoDerrape) {
				
				Vector3 emitVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
		
				if(lastSkidmark2 != -1) {
					// Particles are spread along the path since the last emission. With a rate of
					// 20, a last time of 1.00 and now 1.10, num is 20 and num2 is 22, so three
					// particles are emitted at t = 0, 0.5 and 1.
					float emitRandom = Random.Range(skidSmoke.minEmission,skidSmoke.maxEmission);
					float num = lastEmitTime2 * emitRandom;
					float num2 = Time.time * emitRandom;
					int num3 = Mathf.CeilToInt(num2) - Mathf.CeilToInt(num);
					int num4 = Mathf.CeilToInt(num);
		
					for(int i = 0; i <= num3; i++) {
						float t2 = Mathf.InverseLerp(num,num2,(num4 + i));
						skidSmoke.Emit(
							Vector3.Lerp(lastEmitPosition2,contactoSuelo, t2) + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)),
							emitVelocity + wheelVelo *0.05f,
							Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				}
				else 
					skidSmoke.Emit(
						contactoSuelo + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)),
						emitVelocity + wheelVelo *0.05f,
						Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
						Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
						new Color(0.5f, 0.5f, 0.5f, 0.5f)
					);
				
				lastEmitPosition2 = contactoSuelo;
				lastEmitTime2 = Time.time;
							
				lastSkidmark2 = skidmarks.AddSkidMark(
					contactoSuelo+ (new Vector3(0,0.01f,0)), 
					Vector3.up,
					velocidadDerrapeLateral ,
					lastSkidmark2);
				// Skid volume is slip × 0.3, capped at 1: a forced 0.8 plays at 0.24.
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			}
			else{
				lastSkidmark2 = -1;
				sound.Skid(false, 0); 
			}
			
			
		}
	}
	
	public virtual void  huellas3 ( RaycastHit hit   ){
		if ((skidmarkTime[3]<0.02f) && (lastSkidmark3 != -1)) skidmarkTime[3] += Time.deltaTime;
		else {
			skidmarkTime[3] = 0;
						
			velocidadDerrapeLateral =  Mathf.Abs(groundSpeed.x);
			
			if ((posAcelerador == 1) && (relativeVelocity.z < 5)) {
				velocidadDerrapeLateral =  0.8f;
				GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right*50);
			}
			if (bloqueo == true) velocidadDerrapeLateral = 0.8f;
			if (velocidadDerrapeLateral > minimoDerrape) {
				
				Vector3 emitVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
		
				if(lastSkidmark3 != -1) {
					float emitRandom = Random.Range(skidSmoke.minEmission,skidSmoke.maxEmission);
					float num = lastEmitTime3 * emitRandom;
					float num2 = Time.time * emitRandom;
					int num3 = Mathf.CeilToInt(num2) - Mathf.CeilToInt(num);
					int num4 = Mathf.CeilToInt(num);
		
					for(int i = 0; i <= num3; i++) {
						float t2 = Mathf.InverseLerp(num,num2,(num4 + i));
						skidSmoke.Emit(
							Vector3.Lerp(lastEmitPosition3,contactoSuelo, t2) + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)),
							emitVelocity + wheelVelo*0.05f,
							Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				}
				else 
					skidSmoke.Emit(
						contactoSuelo + new Vector3(Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f), Random.Range(-0.1f,0.1f)),
						emitVelocity + wheelVelo*0.05f,
						Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1),
						Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
						new Color(0.5f, 0.5f, 0.5f, 0.5f)
					);
				
				lastEmitPosition3 = contactoSuelo;
				lastEmitTime3= Time.time;
							
				lastSkidmark3 = skidmarks.AddSkidMark(
					contactoSuelo+ (new Vector3(0,0.01f,0)), 
					Vector3.up,
					velocidadDerrapeLateral ,
					lastSkidmark3);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			}
			else{
				lastSkidmark3 = -1;
				sound.Skid(false, 0); 
			}
			
			
		}
	}
	
	/// <summary>
	/// The gear is the number of thresholds exceeded among the first five: 12 m/s passes 5.75 and
	/// 10, giving gear 2. It also shifts the current speed into rmiVelocidadRelativa for the
	/// slow-motion test.
	/// </summary>
	public virtual void  CambioDeMarchas (){
		rmiVelocidadRelativa = miVelocidadRelativa;
		miVelocidadRelativa = relativeVelocity.z;
		marchaActual = 0;
		for(int i = 0; i < numeroDeCambios - 1; i++) if (relativeVelocity.z > velocidadesCambio[i]) marchaActual = i+1;
	}
	
	/// <summary>
	/// Drag on each local axis is -v × |v| times dragMultiplier. The sideways part is also scaled
	/// by velocidadMaxima / |v|. When the car is still that division is by zero, but |x| &lt; 5
	/// then, and the linear term below replaces the result. Force is scaled by mass and the fixed
	/// step.
	/// </summary>
	public virtual void  UpdateDrag (){		
		Vector3 relativeDrag = new Vector3 (-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		Vector3 drag = Vector3.Scale (dragMultiplier, relativeDrag);
		drag.x *= (velocidadMaxima / relativeVelocity.magnitude);
		
		if (Mathf.Abs(relativeVelocity.x) < 5) drag.x = -relativeVelocity.x * dragMultiplier.x;
		
		rigidbody.AddForce (transform.TransformDirection(drag)*rigidbody.mass*Time.deltaTime);
	}
	
	/// <summary>
	/// Growth factor for engine power: 10 - 9n below n = 1 (0.5 gives 5.5), then 1.9 - 0.9n, which
	/// is 1 at n = 1 and reaches 0 near 2.11.
	/// </summary>
	public virtual float EvaluateNormPower ( float normPower   ){
		if (normPower >= 1){
			return 1.9f-normPower*0.9f;
		}
		else{
			return 10-normPower*9;
		}
	}
	
	/// <summary>
	/// Power falls 100 a second with the pedal released, rises 150 × factor a second when the pedal
	/// matches the direction of travel, and falls 300 a second against it. It is then clamped to
	/// the gear's band (gear 2: 360..535), and coasting forward overrides it with -10 × speed as
	/// engine braking.
	/// </summary>
	public virtual void  CalculateEnginePower (){
		
		if (posAcelerador == 0){
			currentEnginePower -= Time.deltaTime * 100;
		}
		else{
			if (Mathf.Sign (relativeVelocity.z) == Mathf.Sign(posAcelerador)){
				normPower = currentEnginePower/engineForceValues[engineForceValues.Length-1]*1f;
				currentEnginePower += Time.deltaTime * 150 * EvaluateNormPower(normPower);
			}
			else{
				currentEnginePower -= Time.deltaTime * 300;
			}
		}
		
		if (marchaActual == 0) currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]);
		else currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual-1], engineForceValues[marchaActual]);
		if ((posAcelerador == 0) && (relativeVelocity.z > 0)) currentEnginePower = -10*relativeVelocity.z;
	}
	
	/// <summary>
	/// A grounded front wheel allows steering and driving; a grounded rear wheel allows only
	/// driving.
	/// </summary>
	public virtual void  DeterminaConduccionGiro (){
		puedoGirar = false;
		puedoConducir = false;
		WheelCollider wheel;
		wheel = (WheelCollider) Rueda0.collider;
		if (wheel.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		wheel = (WheelCollider) Rueda1.collider;
		if (wheel.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		wheel = (WheelCollider)Rueda2.collider;
		if (wheel.isGrounded) puedoConducir = true;
		wheel = (WheelCollider)Rueda3.collider;
		if (wheel.isGrounded) puedoConducir = true;
	}
	
	/// <summary>
	/// Mathf.Sign(0) is 1, so with the pedal released while rolling forward the first branch
	/// applies, and the negative engine-braking power slows the car. Against the direction of
	/// travel, a fixed braking force of 185 × mass × 1.6 pushes the pedal's way. Both are scaled by
	/// the fixed step and global.cvMotor.
	/// </summary>
	public virtual void  AplicaEmpuje (){
		float accCv = 1.3f;
		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		if (Mathf.Sign (relativeVelocity.z) == Mathf.Sign(posAcelerador)){
			FuerzaAceleracion = Mathf.Sign(posAcelerador)*currentEnginePower*rigidbody.mass*accCv;
		}
		else{
			FuerzaFrenada = Mathf.Sign(posAcelerador)*engineForceValues[0]*rigidbody.mass*1.6f;
		}
		rigidbody.AddForce (transform.forward*Time.deltaTime*(FuerzaAceleracion+FuerzaFrenada)*global.cvMotor);
	}
	
	/// <summary>
	/// Both arrays are replaced by six-entry literals. Shift speeds are in m/s; the force values
	/// are the ceilings of each gear's power band.
	/// </summary>
	public virtual void  SetupCajaCambios (){	
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		velocidadesCambio = new float[]{5.75f, 10f, 13f, 15f,17f,18.5f};
		engineForceValues = new float[]{185f,360f,535f,710f,885f,1060f};	
		
	}
	
	/// <summary>
	/// With no Skidmarks object only a log line is written and skidmarks stays null. skidmarkTime
	/// is created either way.
	/// </summary>
	public virtual void  SetUpSkidmarks (){
		
		
		if((Skidmarks)FindObjectOfType(typeof(Skidmarks)))
		{
			skidmarks = (Skidmarks)FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		}
		else
			Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
			
		skidmarkTime = new float[4];
		
		for (int i = 0; i<skidmarkTime.Length;i++)
			skidmarkTime[i] = 0;
		
 		
	}
	
	/// <summary>
	/// Passes level 3, whether the finish was reached, whether all twelve gates were passed
	/// (siguiente == 13), and the ghost buffer with its next free index.
	/// </summary>
	public virtual IEnumerator  finalizaJuego (){
		return @global.finCarrera(3, hallegado, siguiente == 13, salvadoValores, salvadoInd);
	}
	
	/// <summary>
	/// Every named prop has to exist with a rigidbody; each one sleeps until something hits it.
	/// </summary>
	public virtual void  durmientes (){
		GameObject.Find("Rival01").rigidbody.Sleep();
		GameObject.Find("Rival02").rigidbody.Sleep();
		GameObject.Find("Rival03").rigidbody.Sleep();
		GameObject.Find("Rival04").rigidbody.Sleep();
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
		GameObject.Find("pretil_comp01").rigidbody.Sleep();
		GameObject.Find("pretil_comp02").rigidbody.Sleep();
		GameObject.Find("pretil_comp03").rigidbody.Sleep();
		GameObject.Find("pretil_incomp01").rigidbody.Sleep();
		GameObject.Find("pretil_incomp02").rigidbody.Sleep();
		GameObject.Find("pretil_incomp03").rigidbody.Sleep();
		GameObject.Find("pretil_incomp04").rigidbody.Sleep();
		GameObject.Find("pretil_incomp05").rigidbody.Sleep();
		GameObject.Find("pretil_incomp06").rigidbody.Sleep();
		GameObject.Find("pretil_incomp07").rigidbody.Sleep();
		GameObject.Find("pretil_incomp08").rigidbody.Sleep();
		GameObject.Find("pretil_incomp09").rigidbody.Sleep();
		GameObject.Find("topon01").rigidbody.Sleep();
		GameObject.Find("topon02").rigidbody.Sleep();
		GameObject.Find("topon03").rigidbody.Sleep();
		GameObject.Find("topon04").rigidbody.Sleep();
		GameObject.Find("topon05").rigidbody.Sleep();
		GameObject.Find("topon06").rigidbody.Sleep();
		GameObject.Find("topon07").rigidbody.Sleep();
		GameObject.Find("topon08").rigidbody.Sleep();
		GameObject.Find("troncoCam01").rigidbody.Sleep();
		GameObject.Find("troncoCam02").rigidbody.Sleep();
		GameObject.Find("troncoCam03").rigidbody.Sleep();
		GameObject.Find("troncoCam04").rigidbody.Sleep();
		GameObject.Find("troncoCam05").rigidbody.Sleep();
		GameObject.Find("troncoCam06").rigidbody.Sleep();
	}
	
	/// <summary>
	/// Keeps only the body model matching global.coche 1..5 and destroys the other four; any other
	/// value keeps all five.
	/// </summary>
	public virtual void  defineNivel (){
		if (global.coche == 1){
			Object.Destroy(GameObject.Find("buggyDeportivo"));
			Object.Destroy(GameObject.Find("buggySubaru"));
			Object.Destroy(GameObject.Find("buggyFuego"));
			Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 2){
			Object.Destroy(GameObject.Find("buggyMilitar"));
			Object.Destroy(GameObject.Find("buggySubaru"));
			Object.Destroy(GameObject.Find("buggyFuego"));
			Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 3){
			Object.Destroy(GameObject.Find("buggyMilitar"));
			Object.Destroy(GameObject.Find("buggyDeportivo"));
			Object.Destroy(GameObject.Find("buggyFuego"));
			Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 4){
			Object.Destroy(GameObject.Find("buggyMilitar"));
			Object.Destroy(GameObject.Find("buggyDeportivo"));
			Object.Destroy(GameObject.Find("buggySubaru"));
			Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 5){
			Object.Destroy(GameObject.Find("buggyMilitar"));
			Object.Destroy(GameObject.Find("buggyDeportivo"));
			Object.Destroy(GameObject.Find("buggySubaru"));
			Object.Destroy(GameObject.Find("buggyFuego"));
		}
	}
	
	/// <summary>
	/// Each factor is size/1280 or size/720; the mask covers the full screen using the unrounded
	/// values. Both are then rounded to hundredths and set to the smaller. At 1920x1200, coefH 1.5
	/// and coefV 1.6667 (rounded to 1.67) both become 1.5, so the gate number font is 105.
	/// </summary>
	public virtual void  proporcionesPantalla (){
	
		float aH = Screen.width*1f;
		float aS = Screen.height*1f;
		coefH  = (1)+((aH-1280)/1280);
		coefV = (1)+((aS-720)/720);
		
		float p = 1280*coefH;
		Rect a = GameObject.Find("mascaraMenu").guiTexture.pixelInset ;
		a.width = p;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = a;
	
		float px = 720*coefV;
		Rect b = GameObject.Find("mascaraMenu").guiTexture.pixelInset ;
		b.height = px;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = b;
		GameObject.Find("mascaraMenu").guiTexture.enabled = false;
		
		coefH = Mathf.Round(coefH*100)/100;
		coefV = Mathf.Round(coefV*100)/100;
		
		if (coefH < coefV) coefV = coefH;
		else coefH = coefV;
		
		fSize = Mathf.CeilToInt(70*coefH);
		GameObject.Find("siguiente").guiText.fontSize = fSize;
	}
	
		
	
	/// <summary>
	/// Juego calls Main on every script before any Awake, so sound is set before anything that
	/// plays skid sounds.
	/// </summary>
	public virtual void  Main (){
		sound = (SoundController03)transform.GetComponent(typeof(SoundController03));
	}
	
}
