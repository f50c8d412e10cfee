/*
 * Runs the player's buggy in a timed race: Awake loads the saved best time and picks one rival,
 * and Start sizes the on-screen controls to the screen and puts the track props to sleep.
 * FixedUpdate turns the static throttle and steering values (posAcelerador, posVolante) into drag
 * and engine force. Update runs the countdown, flip recovery, gear selection, visual wheels and
 * slow motion. Trigger volumes start the clock at the start gate, move the progress marker at
 * waypoints and end the race at the finish, where finalizaJuego hands the recorded ghost samples
 * to the global class. Start must run SetupCajaCambios and SetUpSkidmarks before the physics and
 * wheel code index their arrays.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class Car01 : MonoBehaviour
{
	// Propiedades de Unity
	// A. Públicas (public) visibles en el Inspector.
	public float avance;
	// B. Privadas (private).
	private float ruedaRadio = 0.4f;
	// C. Estáticas (static) accesibles desde el exterior
	[NonSerialized]
	public static int mipunto;

	// 2.2 variables de la escena (valores por defecto)
	private bool humo;
	/// <summary>
	/// Set true when the car enters triggerSalida and cleared at the finish or on timeout; it gates
	/// the race clock, the countdown beeps and ghost sampling.
	/// </summary>
	[NonSerialized]
	public static bool cronoFunciona;
	[NonSerialized]
	public static int derrapeTipo;
	/// <summary>
	/// Per-axis scale for the quadratic drag in UpdateDrag: x is sideways, y vertical, z forward. x
	/// is also the slope of the linear sideways drag used below 5 units of slip.
	/// </summary>
	public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1f);
	/// <summary>
	/// Start replaces this initializer with dragMultiplier.x as set on the component.
	/// </summary>
	private float initialDragMultiplierX = 10f;
	/// <summary>
	/// Scratch reference reassigned to each of the four wheel colliders in turn inside
	/// ActualizaModeloRuedas.
	/// </summary>
	private WheelCollider wheel;
	/// <summary>
	/// Its local position becomes the rigidbody's centre of mass in Start.
	/// </summary>
	public Transform centroDeMasa;
	// para la caja de cambios
	public float velocidadMaxima = 50;
	/// <summary>
	/// Sizes the gearbox arrays and bounds the gear loop in CambioDeMarchas, which tests the first
	/// numeroDeCambios - 1 thresholds, so marchaActual ends up between 0 and 5.
	/// </summary>
	private int numeroDeCambios = 6;
	/// <summary>
	/// Steering angle in degrees at standstill; it shrinks linearly with forward speed in
	/// ActualizaModeloRuedas.
	/// </summary>
	public int anguloGiroBajaVel = 25;
	/// <summary>
	/// Seconds the car has stayed rolled past 70 degrees; VerificaVolcado resets the car once this
	/// passes 2.
	/// </summary>
	private float resetTimer;
	/// <summary>
	/// Per-gear upper bounds on currentEnginePower. Gear n is clamped between entry n-1 and entry
	/// n, and gear 0 between 0 and entry 0.
	/// </summary>
	private float[] engineForceValues;
	/// <summary>
	/// Forward-speed thresholds; the gear is the count of thresholds the car exceeds.
	/// </summary>
	private float[] velocidadesCambio;
	/// <summary>
	/// Accelerating force per unit mass, ramped in CalculateEnginePower and applied by
	/// AplicaEmpuje; it goes negative when coasting forward.
	/// </summary>
	public float currentEnginePower;
	/// <summary>
	/// Gear chosen each frame from speed alone, used to pick the power clamp window.
	/// </summary>
	private int marchaActual;
	// propiedades para los derrapes
	private Skidmarks skidmarks;
	/// <summary>
	/// Particle emitter under the Skidmarks object, used for rear-wheel smoke in huellas2 and
	/// huellas3.
	/// </summary>
	private ParticleEmitter skidSmoke;
	/// <summary>
	/// One timer per wheel; while a skid strip is running, its mark is extended at most once every
	/// 0.02 s.
	/// </summary>
	private float[] skidmarkTime;
	/// <summary>
	/// Index returned by AddSkidMark for the wheel's last segment, passed back to continue the same
	/// strip; -1 means no strip is in progress. The fields for wheels 1 to 3 work the same way.
	/// </summary>
	private int lastSkidmark0 = -1;
	private int lastSkidmark1 = -1;
	private int lastSkidmark2 = -1;
	private int lastSkidmark3 = -1;
	/// <summary>
	/// Shared scratch value holding the current wheel's sideways slip speed; each huellas method
	/// overwrites it.
	/// </summary>
	private float velocidadDerrapeLateral;
	/// <summary>
	/// Slip threshold for wheels 1 to 3; huellas0 uses a literal 0.25 instead.
	/// </summary>
	private float minimoDerrape = 0.55f;
	private Vector3 lastEmitPosition0;
	private float lastEmitTime0;
	private Vector3 lastEmitPosition1;
	private float lastEmitTime1;
	/// <summary>
	/// Where and when wheel 2 last emitted smoke, so the next burst can be spread along the path
	/// since then; the index 3 pair does the same for wheel 3.
	/// </summary>
	private Vector3 lastEmitPosition2;
	private float lastEmitTime2;
	private Vector3 lastEmitPosition3;
	private float lastEmitTime3;
	/// <summary>
	/// Recomputed every physics step by DeterminaConduccionGiro; puedoConducir gates AplicaEmpuje.
	/// </summary>
	private bool puedoGirar;
	private bool puedoConducir;
	private int flipDerrape;
	/// <summary>
	/// Rigidbody velocity in the car's local axes (z forward, x sideways), refreshed at the start
	/// of each FixedUpdate before any method reads it.
	/// </summary>
	public Vector3 relativeVelocity = Vector3.zero;
	/// <summary>
	/// Speedometer needle texture, rotated in OnGUI.
	/// </summary>
	public Texture puntero;
	/// <summary>
	/// miVelocidadRelativa is the forward speed copied in CambioDeMarchas; rmiVelocidadRelativa is
	/// the previous frame's value. Update compares the two to detect a sudden stop.
	/// </summary>
	[NonSerialized]
	public static float miVelocidadRelativa;
	private float rmiVelocidadRelativa;
	/// <summary>
	/// Only one of these is non-zero after AplicaEmpuje runs, depending on whether the throttle
	/// sign matches the direction of travel.
	/// </summary>
	private float FuerzaAceleracion;
	private float FuerzaFrenada;
	private float accelerationTimer;
	/// <summary>
	/// currentEnginePower divided by the top-gear limit, fed to EvaluateNormPower.
	/// </summary>
	private float normPower;
	public float anguloGiroAct;
	public float miRadioDeGiro;
	/// <summary>
	/// Local Euler angles copied from gizmoRueda0 with y replaced by the speed-scaled steering
	/// angle, then applied to both front gizmos.
	/// </summary>
	public Vector3 anguloDireccion;
	/// <summary>
	/// Reset at the start of each ActualizaModeloRuedas; true when braking above 5 forward, which
	/// freezes the rear wheel meshes and forces rear skid marks.
	/// </summary>
	public bool bloqueo;
	public bool tocaSuelo;
	public float miGiro;
	// modificación de la escena
	private GameObject Rueda0;
	/// <summary>
	/// Rueda0 to Rueda3 are the gizmoRueda objects holding the wheel colliders. 0 and 1 steer and
	/// pair with the front meshes WheelFL.2 and WheelFR.2, and 2 and 3 pair with WheelRL.2 and
	/// WheelRR.2.
	/// </summary>
	private GameObject Rueda1;
	private GameObject Rueda2;
	private GameObject Rueda3;
	/// <summary>
	/// Scaled seconds since slow motion began; Update ends slow motion when this passes 0.5.
	/// </summary>
	private float camaraLenta;
	/// <summary>
	/// True while slow motion runs; it suppresses flip recovery, skid marks and new slow-motion
	/// triggers, and slows the clock.
	/// </summary>
	[NonSerialized]
	public static bool controlCLenta;
	private bool aCampeonato;
	/// <summary>
	/// Throttle input. The code treats 1 as drive, -1 as brake or reverse and 0 as released, and
	/// uses its sign against the direction of travel.
	/// </summary>
	[NonSerialized]
	public static float posAcelerador;
	/// <summary>
	/// Steering input, multiplied into the steering angle, so its magnitude scales the turn.
	/// </summary>
	[NonSerialized]
	public static float posVolante;
	// para actualizaciones del estado del comportamiento del coche
	private float coefH;
	/// <summary>
	/// coefH and coefV scale layout sizes from a 1280x720 reference; proporcionesPantalla sets them
	/// and forces them equal.
	/// </summary>
	private float coefV;
	private int fSize;
	/// <summary>
	/// World velocity of the body at the last wheel contact point, and the same velocity in that
	/// wheel mesh's axes; groundSpeed.x is the sideways slip read by the huellas methods.
	/// </summary>
	private Vector3 wheelVelo;
	private Vector3 groundSpeed;
	/// <summary>
	/// Hit point of the wheel being processed; the huellas methods read it instead of their hit
	/// argument, so the caller sets it first.
	/// </summary>
	public Vector3 contactoSuelo;
	private float rinclinacion;
	private Transform posOriginal;
	private float inc;
	/// <summary>
	/// Maximum visual suspension travel above or below each wheel collider: 0.1 for car 1, 0.08
	/// otherwise. It also lengthens the ground raycast.
	/// </summary>
	private float desplaza;
	/// <summary>
	/// Rival numbers picked by azar, with iC counting how many slots are filled.
	/// </summary>
	private int[] coches;
	private int iC;
	// sonido
	private SoundController01 sound;
	/// <summary>
	/// Clips played through PlayOneShot: explosion on slow motion, espectadores at the finish, bip
	/// and biplong for the countdown, arco at the paso01 gate.
	/// </summary>
	public AudioClip explosion;
	public AudioClip espectadores;
	public AudioClip bip;
	public AudioClip biplong;
	public AudioClip arco;
	// camara
	public GameObject cam2;
	/// <summary>
	/// Camera roll in degrees, clamped to plus or minus 10 and applied to cam2 only when flipCam is
	/// -1.
	/// </summary>
	[NonSerialized]
	public static float inclinaCam;
	[NonSerialized]
	public static float alejaCam;
	/// <summary>
	/// Update handles cam2 roll and distance only when this is -1, and ActualizaModeloRuedas adds
	/// camera height only when this is -1 and the car is 1.
	/// </summary>
	[NonSerialized]
	public static int flipCam;
	private int alturaCam;
	// para el control del crono
	private float cronoNivel;
	/// <summary>
	/// Countdown counter, starting at 0. It drops by one per clock second after the clock passes
	/// cronoNivel + 1, and reaching -5 ends the race.
	/// </summary>
	private int krono;
	/// <summary>
	/// Clock reading at the last countdown tick; set to cronoNivel at the start gate so the first
	/// tick waits until cronoNivel + 1 seconds.
	/// </summary>
	private float cronoAnterior;
	/// <summary>
	/// Next gate to pass: 1 until paso01 is crossed, then 2. finalizaJuego reports whether it
	/// reached 2.
	/// </summary>
	private int siguiente;
	/// <summary>
	/// Set only when the finish is reached while the race is still live, that is before the
	/// timeout.
	/// </summary>
	private bool hallegado;
	// gestión del fantasma
	[NonSerialized]
	public static string salvadoCadena;
	/// <summary>
	/// Next free slot in salvadoValores; it starts at 1 and advances by 6 per sample.
	/// </summary>
	[NonSerialized]
	public static int salvadoInd;
	/// <summary>
	/// Ghost buffer of 4000 floats holding six floats per sample.
	/// </summary>
	[NonSerialized]
	public static float[] salvadoValores;
	/// <summary>
	/// Toggled every physics step so the ghost is sampled on every second step.
	/// </summary>
	private int flip;
	/// <summary>
	/// Best time read from PlayerPrefs key salvado01; 999.99 marks that there is no valid record.
	/// </summary>
	[NonSerialized]
	public static float salvado;
	[NonSerialized]
	public static int flipfantasma;
	// para el reintento
	private int reintento;
	private float velAnterior;
	// acabar programa
	[NonSerialized]
	public static bool juego = true;

	/// <summary>
	/// Runs before Start: validates the saved best time, allocates the ghost buffer and keeps one
	/// randomly chosen rival in the scene.
	/// </summary>
	public virtual void Awake ()
	{
		// GetFloat returns 0 when the key is missing, which then falls under the below-5 case.
		salvado = PlayerPrefs.GetFloat("salvado01");
		// Treats anything below 5 or above 900 as no record; the negated comparison also catches
		// NaN. For example, 0 from a first run hides the ghost button, removes the enemigo object
		// and stores 999.99.
		if (salvado < 5 || !(salvado <= 900))
		{
			// borrar todo
			GameObject.Find("GUIfantasma").guiTexture.enabled = false;
			UnityEngine.Object.Destroy(GameObject.Find("enemigo"));
			PlayerPrefs.SetFloat("salvado01", 999.99f);
			salvado = 999.99f;
		}
		// Sized for about 660 samples; FixedUpdate stops writing at salvadoInd 3967.
		salvadoValores = new float[4000];
		salvadoInd = 1;
		// inicializar variables
		flip = 1;
		flipfantasma = 1;
		// Zero-filled, so the duplicate checks in azar see no taken slots at first.
		coches = new int[3];
		iC = 0;
		// Draws until one rival is accepted. Values 2 to 5 are possible, and the player's own car
		// number is rejected, so the loop retries on a clash.
		do 
		{
			this.azar();
		}
		while (this.iC < 1);
		// Needs coches[0] filled by the loop above.
		this.actualizaRivales();
	}

	// al comienzo
	public virtual void Start ()
	{
		// Target time in seconds for the time bar in OnGUI and the point where the countdown
		// begins.
		cronoNivel = 35;
		Application.targetFrameRate = 30;
		juego = true;
		// NIVELES
		defineNivel();
		// COMENZAMOS EL CRONO A CONTAR CUANDO SE PASA EL ARCO 1
		cronoFunciona = false;
		// Neither field is read by this class.
		flipDerrape = 1;
		derrapeTipo = 1;
		// valores iniciales
		siguiente = 1;
		hallegado = false;
		// Shows gate 1 as the next target.
		GameObject.Find("siguiente").guiText.text = siguiente.ToString();
		// el coche no es visible
		if (@global.coche == 1)
		{
			// Car 1 keeps its driver visible and gets more suspension travel; other cars hide the
			// driver, helmet and flat steering wheel.
			desplaza = 0.1f;
		}
		else
		{
			// reducimos el avance de la rueda debajo de la superficie
			desplaza = 0.08f;
			transform.FindChild("conductor").renderer.enabled = false;
			transform.FindChild("casco").renderer.enabled = false;
			transform.FindChild("volantePlano").renderer.enabled = false;
		}
		inclinaCam = 0;
		alejaCam = 0;
		alturaCam = 0;
		// camara lenta
		controlCLenta = false;
		// ajustamos todo a la resolución
		proporcionesPantalla();
		// lo cronometramos
		@global.crono = 0;
		// Stored but not read again by this class.
		accelerationTimer = Time.time;
		// El punto de referencia sobre el que rota y se apoya el coche
		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		// Must follow the centroDeMasa assignment in the inspector, otherwise this throws.
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		// for the gear box calculations
		SetupCajaCambios();
		// skidMarks;
		SetUpSkidmarks();
		// Inspector edits to dragMultiplier are captured here.
		initialDragMultiplierX = dragMultiplier.x;
		// Indicamos que el resto de vehículos NO se mueven hasta que el jugador cruze el arco de salida.
		durmientes();
		// Clears both speed samples so the first frames cannot register a large drop and trigger
		// slow motion.
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		// Luces de freno del coche
		GameObject.Find("luzFrenosA").renderer.enabled = false;
		GameObject.Find("luzFrenosB").renderer.enabled = false;
		// mascara menú porque al comienzo no hay nada desplegable
		GameObject.Find("mascaraMenu").guiTexture.enabled = false;
		// Grafismos del juego al comienzo que arrancan.
		GameObject.Find("GUIvolante").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		// Ajuste de superficies de pantalla de 1280*720 a píxel perfect sobre la resolución real
		Rect inset;
		// pixelInset is a Rect struct, so each field is edited on a copy and written back. Sizes
		// come from a 1280x720 layout times coefH and coefV; at 1920x1080 both are 1.5, so the
		// wheel control becomes 750 by 420 pixels.
		inset = GameObject.Find("GUIvolante").guiTexture.pixelInset;
		inset.width = 500 * coefH;
		GameObject.Find("GUIvolante").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvolante").guiTexture.pixelInset;
		inset.height = 280 * coefV;
		GameObject.Find("GUIvolante").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvolante").guiTexture.pixelInset;
		inset.x = -250 * coefH;
		GameObject.Find("GUIvolante").guiTexture.pixelInset = inset;
		GameObject.Find("GUIvolante").guiTexture.enabled = true;
		GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.width = 170 * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.height = 260 * coefV;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.x = -170 * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.width = 170 * coefH;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.height = 260 * coefV;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		GameObject.Find("GUIexit").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		inset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		inset.width = 160 * coefH;
		GameObject.Find("GUIexit").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		inset.height = 80 * coefV;
		GameObject.Find("GUIexit").guiTexture.pixelInset = inset;
		GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.width = 100 * coefH;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.height = 100 * coefV;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.width = 100 * coefH;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.height = 100 * coefV;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		inset = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
		inset.width = 100 * coefH;
		GameObject.Find("GUIfantasma").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
		inset.height = 100 * coefV;
		GameObject.Find("GUIfantasma").guiTexture.pixelInset = inset;
		// The camera toggle exists only for car 1, matching the in-car camera code that also
		// checks coche == 1.
		if (@global.coche == 1)
		{
			GameObject.Find("GUIcamara").SetActive(true);
		}
		else
		{
			GameObject.Find("GUIcamara").SetActive(false);
		}
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.width = 200 * coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.height = 200 * coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.x = -100 * coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.y = -200 * coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		inset.width = 256 * coefH;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		inset.height = 64 * coefV;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		inset.width = 256 * coefH;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		inset.height = 16 * coefV;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.width = 512 * coefH;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.height = 200 * coefV;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.x = -256 * coefV;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.y = -100 * coefV;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		GameObject.Find("GUIplaca").guiTexture.enabled = false;
		// letras
		fSize = Mathf.CeilToInt(48 * coefH);
		// Font sizes round up, so at coefH 1.5 the first message uses 72.
		GameObject.Find("GUImensaje1a").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje1b").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje1a").guiText.enabled = false;
		GameObject.Find("GUImensaje1b").guiText.enabled = false;
		fSize = Mathf.CeilToInt(30 * coefH);
		GameObject.Find("GUImensaje2a").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje2b").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje2a").guiText.enabled = false;
		GameObject.Find("GUImensaje2b").guiText.enabled = false;
		fSize = Mathf.CeilToInt(40 * coefH);
		GameObject.Find("GUIcrono").guiText.fontSize = fSize;
		// Ordenamos al jugador donde irle marcando los arcos;
		mipunto = 1;
		float jd;
		// Places the progress marker at x = 0.83 for waypoint 1; each later waypoint moves it
		// about 0.0115 to the right, for example 0.8762 at waypoint 5.
		jd = 0.83f + (mipunto - 1) * 0.011538462f;
		Vector3 posRival;
		posRival = GameObject.Find("GUIrivalYo").transform.position;
		posRival.x = jd;
		GameObject.Find("GUIrivalYo").transform.position = posRival;
	}

	/// <summary>
	/// Random.Range(2f, 5.9f) truncated to int gives 2 to 5. The value is stored in the next slot
	/// only if it differs from slots 0 and 1 and from the player's car.
	/// </summary>
	public virtual void azar ()
	{
		int x;
		x = default(int);
		x = (int)UnityEngine.Random.Range(2f, 5.9f);
		if (x != coches[0] && x != coches[1] && x != @global.coche)
		{
			coches[iC] = x;
			iC += 1;
		}
	}

	/// <summary>
	/// Moves the rival numbered coches[0] to the gizmoRival01 pose with zero velocity, then
	/// destroys the other three rival objects.
	/// </summary>
	public virtual void actualizaRivales ()
	{
		if (coches[0] == 2)
		{
			GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] == 3)
		{
			GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] == 4)
		{
			GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] == 5)
		{
			GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival01").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] != 2)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rival01"));
		}
		if (coches[0] != 3)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rival02"));
		}
		if (coches[0] != 4)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
		}
		if (coches[0] != 5)
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rival04"));
		}
	}

	public virtual void OnGUI ()
	{
		// Draws the speedometer needle in a 200x200 scaled box near the right edge, pivoting
		// around the box centre.
		float x = Screen.width * 0.91f - 100 * coefH;
		float y = 0;
		// At forward speed 25 with velocidadMaxima 50, the needle turns 90 degrees; reversing also
		// turns it clockwise because of the Abs.
		float z = Mathf.Abs(miVelocidadRelativa / velocidadMaxima * 180);
		// RotateAroundPivot changes GUI.matrix, so it must come before DrawTexture to affect the
		// needle.
		GUIUtility.RotateAroundPivot(z, new Vector2(x + 100 * coefH, y + 100 * coefV));
		GUI.DrawTexture(new Rect(x, y, 200 * coefH, 200 * coefV), puntero);
		if (juego)
		{
			// barrita de tiempo
			// desde 0 a 256 
			// desde -0.2 a 0
			float barra = -0.2f + @global.crono / cronoNivel * 0.2f;
			// Bar position runs from -0.2 at clock 0 to 0 at cronoNivel and stops there; at clock
			// 17.5 with cronoNivel 35 it sits at -0.1.
			if (!(barra <= 0))
			{
				barra = 0;
			}
			Vector3 posBarra = GameObject.Find("GUIbarraTiempo").guiTexture.transform.position;
			posBarra.x = barra;
			GameObject.Find("GUIbarraTiempo").guiTexture.transform.position = posBarra;
			// GUIcrono
			string textoCrono = @global.crono.ToString();
			// Keeps at most five characters of the clock, so 12.3456 shows as 12.34.
			GameObject.Find("GUIcrono").guiText.text = textoCrono.Substring(0, Mathf.Min(5, textoCrono.Length));
		}
	}

	// FixedUpdate is called separate to the per-frame rendering within an internally determined timespan. 
	// It's useful for dealing with physics as the timing remains regular between calculations.
	public virtual void FixedUpdate ()
	{
		// Ghost sampling runs only while the clock runs, on every second physics step.
		if (cronoFunciona)
		{
			flip *= -1;
			// mientras quepan la muestra y los 30 valores que el fantasma guarda de más (global.cadenaRecorrido)
			if (flip == 1 && salvadoInd + 36 < salvadoValores.Length)
			{
				// The room check stops sampling once salvadoInd + 36 reaches the buffer length,
				// which leaves room for 661 samples ending at index 3967.
				actualizaYo();
			}
		}
		// JUEGO
		if (juego)
		{
			// relativeVelocity must be refreshed first because every following step reads it.
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			DeterminaConduccionGiro();
			UpdateDrag();
			CalculateEnginePower();
			if (puedoConducir)
			{
				// Thrust needs at least one grounded wheel, so the car gets no engine force in the
				// air.
				AplicaEmpuje();
			}
		}
		else
		{
			// After the race, only drag is applied, so the car coasts down with no engine force.
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			UpdateDrag();
		}
	}

	/// <summary>
	/// Per-frame work: in-car camera roll and distance, leaving slow motion, the clock and
	/// countdown, flip recovery, gear update, wheel meshes and the check for a sudden stop.
	/// </summary>
	public virtual void Update ()
	{
		float angulo;
		// CAMERA 2 (tipo F1)
		if (flipCam == -1)
		{
			// ángulo de 0~90 a la derecha y 0 a -90 (360~270) a la izquierda
			angulo = transform.rotation.eulerAngles.z;
			// eulerAngles.z lies between 0 and 360. Values between 0 and 180 are a roll to one
			// side, and the roll value only grows by 0.5 per frame while the body roll exceeds it,
			// up to 10.
			if (!(angulo <= 0) && !(angulo >= 180))
			{
				if (!(angulo <= inclinaCam))
				{
					inclinaCam += 0.5f;
				}
				if (!(inclinaCam <= 10))
				{
					inclinaCam = 10;
				}
			}
			// Values between 180 and 360 are the other side, shifted to between -180 and 0 so the
			// roll value can step down to -10.
			if (!(angulo >= 360) && !(angulo <= 180))
			{
				angulo -= 360;
				if (!(angulo >= inclinaCam))
				{
					inclinaCam -= 0.5f;
				}
				if (!(inclinaCam >= -10))
				{
					inclinaCam = -10;
				}
			}
			float inclinacion = -inclinaCam;
			Quaternion rotacionCam = cam2.transform.localRotation;
			Vector3 angulosCam = rotacionCam.eulerAngles;
			angulosCam.z = inclinacion;
			rotacionCam.eulerAngles = angulosCam;
			cam2.transform.localRotation = rotacionCam;
			// Pulls the camera back with speed: -0.4 at rest, -0.6 at 30 forward.
			float distancia = -0.4f - 0.2f * (relativeVelocity.z / 30);
			Vector3 posicionCam = cam2.transform.localPosition;
			posicionCam.z = distancia;
			cam2.transform.localPosition = posicionCam;
		}
		// camaralenta -> normal
		if (controlCLenta)
		{
			camaraLenta += Time.deltaTime;
			// camaraLenta grows by scaled time, so at timeScale 0.2 the 0.5 limit takes about 2.5
			// real seconds.
			if (!(camaraLenta <= 0.5f))
			{
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIexit").guiTexture.enabled = true;
				if (@global.coche == 1)
				{
					GameObject.Find("GUIcamara").guiTexture.enabled = true;
				}
				Time.timeScale = 1;
				// Scaling fixedDeltaTime with timeScale keeps the same number of physics steps per
				// real second.
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				controlCLenta = false;
				GameObject.Find("mascaraMenu").guiTexture.enabled = false;
			}
		}
		if (juego)
		{
			// CRONO
			if (cronoFunciona)
			{
				if (!controlCLenta)
				{
					// Time.deltaTime is already scaled by 0.2 in slow motion, so dividing by 5
					// makes the clock advance at a twenty-fifth of real time there.
					@global.crono += Time.deltaTime;
				}
				else
				{
					@global.crono += Time.deltaTime / 5;
				}
				// Ticks about once per clock second after cronoAnterior + 1. With cronoNivel 35
				// the first tick comes past 36 seconds, krono goes -1 to -4 with short beeps, and
				// -5 ends the race near 40 seconds.
				if (!(@global.crono <= cronoAnterior + 1))
				{
					krono -= 1;
					cronoAnterior = @global.crono;
					if (krono < 0)
					{
						if (krono == -5)
						{
							audio.PlayOneShot(biplong);
							// Forces the reported time to 600 for a timed-out race.
							@global.crono = 600;
							juego = false;
							cronoFunciona = false;
							StartCoroutine_Auto(finalizaJuego());
						}
						else
						{
							audio.PlayOneShot(bip);
						}
					}
				}
			}
			// deshabilitamos mientras cámara lenta
			if (!controlCLenta)
			{
				// Si volcamos reseteamos la posición del vehiculo a un lado 
				// levemente elevado en pocos segundos
				VerificaVolcado();
			}
			// Actualizamos la marcha
			CambioDeMarchas();
		}
		// Rotamos las ruedas
		ActualizaModeloRuedas();
		// control de la camara lenta por colisión o por derrapes
		if (!controlCLenta)
		{
			// A drop in forward speed of more than 20 between two frames, such as 35 to 10, counts
			// as a crash and starts slow motion.
			float caida = rmiVelocidadRelativa - miVelocidadRelativa;
			if (!(caida <= 20))
			{
				disparaCamaraLenta();
			}
		}
		// cuadro que atrapa la nieve
		GameObject.Find("Nieve").transform.position = GameObject.Find("gizmoNieve").transform.position + Vector3.up * 2;
	}

	public virtual void actualizaYo ()
	{
		// One sample is position x, y, z followed by Euler angles x, y, z; the caller checks the
		// room.
		salvadoValores[salvadoInd] = transform.position.x;
		salvadoValores[salvadoInd + 1] = transform.position.y;
		salvadoValores[salvadoInd + 2] = transform.position.z;
		salvadoValores[salvadoInd + 3] = transform.eulerAngles.x;
		salvadoValores[salvadoInd + 4] = transform.eulerAngles.y;
		salvadoValores[salvadoInd + 5] = transform.eulerAngles.z;
		salvadoInd += 6;
	}

	// Evento al entrar en un trigger. Cada zona de activacion tiene asociado eventos diferentes.
	public virtual void OnTriggerEnter (Collider disparador)
	{
		// Handles the start gate, the finish, the numbered waypoints and the paso01 gate by the
		// name of the trigger entered.
		string nombre = disparador.gameObject.name;
		if (nombre == "triggerSalida")
		{
			// Destroying the trigger makes the start fire once; the clock restarts at 0 with the
			// countdown reference at cronoNivel.
			UnityEngine.Object.Destroy(GameObject.Find("triggerSalida"));
			GameObject.Find("GUIvolante").guiTexture.enabled = false;
			cronoFunciona = true;
			cronoAnterior = cronoNivel;
			@global.crono = 0;
		}
		if (nombre == "triggerLlegada")
		{
			UnityEngine.Object.Destroy(GameObject.Find("triggerLlegada"));
			// Result sound and hallegado apply only if the race is still live; the end coroutine
			// starts in both cases.
			if (juego)
			{
				audio.PlayOneShot(espectadores);
				cronoFunciona = false;
				juego = false;
				hallegado = true;
			}
			StartCoroutine_Auto(finalizaJuego());
		}
		// Los puntos intermedios nos indican por donde vamos.
		string prefijo = nombre.Substring(0, 3);
		// Names are cut into a three-letter prefix and a two-character number, so every trigger
		// name needs at least five characters; way05 sets mipunto to 5. Convert.ToInt32 throws if
		// the suffix is not numeric.
		string sufijo = nombre.Substring(3, 2);
		if (prefijo == "way")
		{
			mipunto = System.Convert.ToInt32(sufijo);
			// Same marker formula as in Start.
			float posX = 0.83f + (mipunto - 1) * 0.011538462f;
			Vector3 posYo = GameObject.Find("GUIrivalYo").transform.position;
			posYo.x = posX;
			GameObject.Find("GUIrivalYo").transform.position = posYo;
		}
		if (nombre == "paso01")
		{
			// paso01 counts only as the first gate; crossing it advances siguiente to 2 and
			// updates the on-screen number.
			if (siguiente == 1)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso01"));
				siguiente = 2;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
	}

	// Evento al colisionar con otro objeto. Se activa cuando la colisión sucede por primera vez.
	// Lo usamos para activar el efecto de inercia (camara lenta)
	public virtual void OnCollisionEnter (Collision colisionador)
	{
		// Names shorter than three characters would throw here. Impacts over 30 with objects whose
		// names start with Riv trigger slow motion.
		string nombre = colisionador.gameObject.name.Substring(0, 3);
		if (!(colisionador.relativeVelocity.magnitude <= 30))
		{
			if (nombre == "Riv")
			{
				disparaCamaraLenta();
			}
		}
	}

	// disparador de la cámara lenta 
	public virtual void disparaCamaraLenta ()
	{
		// Hides the touch controls and shows the mask, stops the skid sound, plays the explosion
		// and runs time at 0.2 speed; Update undoes this once camaraLenta passes 0.5.
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIexit").guiTexture.enabled = false;
		if (@global.coche == 1)
		{
			GameObject.Find("GUIcamara").guiTexture.enabled = false;
		}
		sound.Skid(false, 0);
		audio.PlayOneShot(explosion);
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		camaraLenta = 0;
		controlCLenta = true;
		GameObject.Find("mascaraMenu").guiTexture.enabled = true;
	}

	// Si volcamos reseteamos la posición del vehiculo a un lado 
	// levemente elevado en pocos segundos 
	public virtual void VerificaVolcado ()
	{
		// localEulerAngles.z between 70 and 290 means the car is rolled more than 70 degrees
		// either way, so the timer grows; otherwise it resets.
		if (!(transform.localEulerAngles.z <= 70) && !(transform.localEulerAngles.z >= 290))
		{
			resetTimer += Time.deltaTime;
		}
		else
		{
			resetTimer = 0;
		}
		if (!(resetTimer <= 2))
		{
			// LookRotation with the default up vector keeps the heading and removes the roll. The
			// car is then lifted 1 unit and stopped.
			transform.rotation = Quaternion.LookRotation(transform.forward);
			// levantamos un poco la posición del coche ( 1 en Up )
			transform.position = transform.position + Vector3.up;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			resetTimer = 0;
			// Clears engine power so the car does not lurch on recovery.
			currentEnginePower = 0;
		}
	}

	// Se ocupa de todas las rotaciones de los elementos que son parte del coche por 
	// conducción (llantas y volante)
	public virtual void ActualizaModeloRuedas ()
	{
		// bloqueo o derrape al acelerar fuerte
		bloqueo = false;
		// Giramos las ruedas en la dirección indicada por el jugador
		anguloDireccion = GameObject.Find("gizmoRueda0").transform.localEulerAngles;
		// Steering falls linearly with speed: at velocidadMaxima 50 and speed 25, full input gives
		// 12.5 degrees, and at 50 it gives 0. miVelocidadRelativa comes from CambioDeMarchas
		// earlier in the same Update.
		anguloDireccion.y = posVolante * (anguloGiroBajaVel - (miVelocidadRelativa / velocidadMaxima * anguloGiroBajaVel));
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		Vector3 x;
		float y;
		RaycastHit z;
		// el ángulo del volante grafico
		float anguloVolante = anguloDireccion.y * 4;
		// The flat steering wheel turns four times the road-wheel angle.
		Vector3 angulosVolante = transform.FindChild("volantePlano").localEulerAngles;
		angulosVolante.z = anguloVolante;
		transform.FindChild("volantePlano").localEulerAngles = angulosVolante;
		x = default(Vector3);
		// 57.29578 converts radians to degrees. At forward speed 10 and a 0.033 s frame, each
		// wheel mesh turns about 36 degrees.
		x = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
		GameObject.Find("WheelFL.2").transform.Rotate(x);
		GameObject.Find("WheelFR.2").transform.Rotate(x);
		// Braking above 5 forward leaves the rear meshes still and sets bloqueo, which makes
		// huellas2 and huellas3 draw marks.
		if (!(relativeVelocity.z <= 5) && posAcelerador == -1)
		{
			// estamos acelerando y rueda tropieza con el suelo o se bloquea y gira al aire
			bloqueo = true;
		}
		else
		{
			GameObject.Find("WheelRL.2").transform.Rotate(x);
			GameObject.Find("WheelRR.2").transform.Rotate(x);
		}
		y = 0;
		z = default(RaycastHit);
		// The same steps repeat for each wheel: raycast down from the gizmo, set the suspension
		// offset, store the contact data for the huellas method, then place the mesh.
		wheel = (WheelCollider)GameObject.Find("gizmoRueda0").GetComponent(typeof(WheelCollider));
		// Looks down as far as the wheel radius plus the travel.
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out z, ruedaRadio + desplaza))
		{
			// The offset is the gap beyond the radius, clamped to plus or minus desplaza. With
			// desplaza 0.1 and a hit at 0.45, y is 0.05.
			y = z.distance - ruedaRadio;
			if (!(y <= desplaza))
			{
				y = desplaza;
			}
			if (!(y >= -desplaza))
			{
				y = -desplaza;
			}
			wheelVelo = rigidbody.GetPointVelocity(z.point);
			groundSpeed = GameObject.Find("WheelFL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = z.point;
			// Skid marks are drawn only during the race and outside slow motion.
			if (juego)
			{
				if (!controlCLenta)
				{
					huellas0(z);
				}
			}
		}
		else
		{
			// With no ground under the wheel, the current skid strip ends and the mesh hangs at
			// full drop.
			if (lastSkidmark0 != -1)
			{
				lastSkidmark0 = -1;
			}
			y = desplaza;
		}
		if (@global.coche == 1 && flipCam == -1)
		{
			// For car 1 in the in-car view, the camera height follows the front-left suspension,
			// 1.16 plus a fifth of the offset.
			float ca = 1.16f + y / 5;
			Vector3 da;
			da = cam2.transform.localPosition;
			da.y = ca;
			cam2.transform.localPosition = da;
		}
		// Puts the mesh y below the collider and shifts it sideways by (desplaza - y) * 0.3. With
		// desplaza 0.1 and y 0.05, the shift is 0.015; left meshes move along -right and right
		// meshes along +right.
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * y - wheel.transform.right * ((desplaza - y) * 0.3f);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda1").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out z, ruedaRadio + desplaza))
		{
			y = z.distance - ruedaRadio;
			if (!(y <= desplaza))
			{
				y = desplaza;
			}
			if (!(y >= -desplaza))
			{
				y = -desplaza;
			}
			wheelVelo = rigidbody.GetPointVelocity(z.point);
			groundSpeed = GameObject.Find("WheelFR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = z.point;
			if (juego)
			{
				if (!controlCLenta)
				{
					huellas1(z);
				}
			}
		}
		else
		{
			if (lastSkidmark1 != -1)
			{
				lastSkidmark1 = -1;
			}
			y = desplaza;
		}
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * y + wheel.transform.right * ((desplaza - y) * 0.3f);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda2").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out z, ruedaRadio + desplaza))
		{
			y = z.distance - ruedaRadio;
			if (!(y <= desplaza))
			{
				y = desplaza;
			}
			if (!(y >= -desplaza))
			{
				y = -desplaza;
			}
			wheelVelo = rigidbody.GetPointVelocity(z.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = z.point;
			if (juego)
			{
				if (!controlCLenta)
				{
					huellas2(z);
				}
			}
		}
		else
		{
			if (lastSkidmark2 != -1)
			{
				lastSkidmark2 = -1;
				sound.Skid(false, 0);
			}
			y = desplaza;
		}
		// The rear-wheel branches also silence the skid sound when the strip ends in the air.
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * y - wheel.transform.right * ((desplaza - y) * 0.3f);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda3").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out z, ruedaRadio + desplaza))
		{
			y = z.distance - ruedaRadio;
			if (!(y <= desplaza))
			{
				y = desplaza;
			}
			if (!(y >= -desplaza))
			{
				y = -desplaza;
			}
			wheelVelo = rigidbody.GetPointVelocity(z.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = z.point;
			if (juego)
			{
				if (!controlCLenta)
				{
					huellas3(z);
				}
			}
		}
		else
		{
			if (lastSkidmark3 != -1)
			{
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
			y = desplaza;
		}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * y + wheel.transform.right * ((desplaza - y) * 0.3f);
	}

	// huellas y humo al derrapar
	// 0
	public virtual void huellas0 (RaycastHit hit)
	{
		// While a strip is active, the mark is extended at most every 0.02 s; with no strip
		// active, the check runs every frame so a new skid starts at once.
		if (!(skidmarkTime[0] >= 0.02f) && lastSkidmark0 != -1)
		{
			skidmarkTime[0] = skidmarkTime[0] + Time.deltaTime;
		}
		else
		{
			skidmarkTime[0] = 0;
			// Calculate skidmarks
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			// Front-left marks start above 0.25 sideways slip. Skid volume is slip times 0.3
			// clamped to 1, so slip 2 gives 0.6.
			if (!(velocidadDerrapeLateral <= 0.25f))
			{
				// Lifted 0.01 above the contact so the mark sits just over the ground.
				lastSkidmark0 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark0);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			}
			else
			{
				lastSkidmark0 = -1;
			}
		}
	}

	// 1
	public virtual void huellas1 (RaycastHit hit)
	{
		if (!(skidmarkTime[1] >= 0.02f) && lastSkidmark1 != -1)
		{
			skidmarkTime[1] = skidmarkTime[1] + Time.deltaTime;
		}
		else
		{
			skidmarkTime[1] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (!(velocidadDerrapeLateral <= minimoDerrape))
			{
				lastSkidmark1 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark1);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			}
			else
			{
				lastSkidmark1 = -1;
			}
		}
	}

	// 2
	public virtual void huellas2 (RaycastHit hit)
	{
		// Rear-left version of huellas0 with the 0.55 threshold, forced slip for wheelspin and
		// locking, and smoke particles.
		if (!(skidmarkTime[2] >= 0.02f) && lastSkidmark2 != -1)
		{
			skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;
		}
		else
		{
			skidmarkTime[2] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			// Full throttle below 5 forward counts as wheelspin: slip is forced to 0.8 and the
			// mesh gets an extra 50 degree turn.
			if (posAcelerador == 1 && !(relativeVelocity.z >= 5))
			{
				velocidadDerrapeLateral = 0.8f;
				GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
			}
			if (bloqueo)
			{
				velocidadDerrapeLateral = 0.8f;
			}
			if (!(velocidadDerrapeLateral <= minimoDerrape))
			{
				// Let's place some smoke particles to make it look more juicy!
				// ------------------------------------------------------------
				Vector3 y = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				// When skidding, emit skidsmoke
				if (lastSkidmark2 != -1)
				{
					// Because we update the skidmarks every few frames, we have to interpolate skidsmoke
					// emitting between those updates - otherwise it looks like a stuttering fast slideshow!
					float z = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					// Smoke is spread over the time since the last emission. With a rate of 20, a
					// last time of 1.00 and a current time of 1.10, the ceilings are 20 and 22, so
					// the loop emits three puffs at fractions 0, 0.5 and 1 along the path.
					float inicioEmision = lastEmitTime2 * z;
					float finEmision = Time.time * z;
					int numEmisiones = Mathf.CeilToInt(finEmision) - Mathf.CeilToInt(inicioEmision);
					int primeraEmision = Mathf.CeilToInt(inicioEmision);
					int i;
					for (i = 0; i <= numEmisiones; i++)
					{
						// We want the position in between the frames where the skidmark is emitting smoke.
						// The following percentage should be 0 when we are at the last frame and 1 when we are exactly at the number of frames we want.
						float porcentaje = Mathf.InverseLerp(inicioEmision, finEmision, (float)(primeraEmision + i));
						// Puff size is scaled by slip * 0.1 clamped to between 0.5 and 1, so the
						// forced slip of 0.8 gives half size; the alpha is 0.2.
						skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, porcentaje) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), y + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				}
				else
				{
					// When first touching the ground, emit a single
					skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), y + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				}
				// Updated on every smoking frame so the next interpolation starts here.
				lastEmitPosition2 = contactoSuelo;
				lastEmitTime2 = Time.time;
				// ------------------------------------------------------------
				lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			}
			else
			{
				lastSkidmark2 = -1;
				// Ending a rear skid silences the shared skid sound.
				sound.Skid(false, 0);
			}
		}
	}

	// 3
	public virtual void huellas3 (RaycastHit hit)
	{
		// Rear-right copy of huellas2, working on WheelRR.2 and the index 3 fields.
		if (!(skidmarkTime[3] >= 0.02f) && lastSkidmark3 != -1)
		{
			skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
		}
		else
		{
			skidmarkTime[3] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (posAcelerador == 1 && !(relativeVelocity.z >= 5))
			{
				velocidadDerrapeLateral = 0.8f;
				GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
			}
			if (bloqueo)
			{
				velocidadDerrapeLateral = 0.8f;
			}
			if (!(velocidadDerrapeLateral <= minimoDerrape))
			{
				//  Let's place some smoke particles to make it look more juicy!
				Vector3 y = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				// When skidding, emit skidsmoke
				if (lastSkidmark3 != -1)
				{
					// Because we update the skidmarks every few frames, we have to interpolate skidsmoke
					// emitting between those updates - otherwise it looks like a stuttering fast slideshow!
					float z = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					float inicioEmision = lastEmitTime3 * z;
					float finEmision = Time.time * z;
					int numEmisiones = Mathf.CeilToInt(finEmision) - Mathf.CeilToInt(inicioEmision);
					int primeraEmision = Mathf.CeilToInt(inicioEmision);
					int i;
					for (i = 0; i <= numEmisiones; i++)
					{
						// We want the position in between the frames where the skidmark is emitting smoke.
						// The following percentage should be 0 when we are at the last frame and 1 when we are exactly at the number of frames we want.
						float porcentaje = Mathf.InverseLerp(inicioEmision, finEmision, (float)(primeraEmision + i));
						skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, porcentaje) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), y + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				}
				else
				{
					// When first touching the ground, emit a single
					skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), y + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				}
				lastEmitPosition3 = contactoSuelo;
				lastEmitTime3 = Time.time;
				lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			}
			else
			{
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
		}
	}

	public virtual void CambioDeMarchas ()
	{
		// Shifts the previous forward speed into rmiVelocidadRelativa before taking the new one,
		// for the crash check in Update.
		rmiVelocidadRelativa = miVelocidadRelativa;
		miVelocidadRelativa = relativeVelocity.z;
		marchaActual = 0;
		int i;
		for (i = 0; i < numeroDeCambios - 1; i++)
		{
			// Counts exceeded thresholds among the first five; speed 14 exceeds 5.75, 10 and 13,
			// giving gear 3.
			if (!(relativeVelocity.z <= velocidadesCambio[i]))
			{
				marchaActual = i + 1;
			}
		}
	}

	// Frena
	public virtual void UpdateDrag ()
	{
		// Quadratic drag opposes velocity on each local axis, with the sign kept by multiplying
		// the value by its own absolute value.
		Vector3 arrastreCuadratico = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		Vector3 arrastre = Vector3.Scale(dragMultiplier, arrastreCuadratico);
		// Scales the sideways part by velocidadMaxima over the total speed; with sideways 10,
		// total 20 and maximum 50, it grows by 2.5.
		arrastre.x *= velocidadMaxima / relativeVelocity.magnitude;
		// Below 5 sideways, a linear term replaces it. This also covers rest, where the division
		// above is not finite.
		if (!(Mathf.Abs(relativeVelocity.x) >= 5))
		{
			arrastre.x = -relativeVelocity.x * dragMultiplier.x;
		}
		// Force is scaled by mass and frame time before being applied in world space.
		rigidbody.AddForce(transform.TransformDirection(arrastre) * rigidbody.mass * Time.deltaTime);
	}

	public virtual void CalculateEnginePower ()
	{
		// Released throttle decays power by 100 per second. Throttle in the direction of travel
		// ramps it by 150 times EvaluateNormPower per second, and opposite throttle drops it by
		// 300 per second.
		if (posAcelerador == 0)
		{
			currentEnginePower -= Time.deltaTime * 100;
		}
		else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador))
		{
			// Normalised against the top-gear limit of 900, so power 450 gives 0.5, a factor of
			// 5.5 and a rise of 825 per second.
			normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 1;
			currentEnginePower += Time.deltaTime * 150 * EvaluateNormPower(normPower);
		}
		else
		{
			currentEnginePower -= Time.deltaTime * 300;
		}
		// Clamps to the current gear's window, for example 535 to 710 in gear 3.
		if (marchaActual == 0)
		{
			currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]);
		}
		else
		{
			currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
		}
		// Coasting forward overrides the clamp with engine braking, for example -120 at speed 12.
		if (posAcelerador == 0 && !(relativeVelocity.z <= 0))
		{
			// Unity's Mathf.Sign returns 1 for 0, so this negative power also takes the
			// acceleration path in AplicaEmpuje with throttle released.
			currentEnginePower = -10 * relativeVelocity.z;
		}
	}

	public virtual void DeterminaConduccionGiro ()
	{
		// Either front wheel on the ground allows steering and driving; a rear wheel alone allows
		// driving only.
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider x = (WheelCollider)Rueda0.collider;
		if (x.isGrounded)
		{
			puedoGirar = true;
			puedoConducir = true;
		}
		x = (WheelCollider)Rueda1.collider;
		if (x.isGrounded)
		{
			puedoGirar = true;
			puedoConducir = true;
		}
		x = (WheelCollider)Rueda2.collider;
		if (x.isGrounded)
		{
			puedoConducir = true;
		}
		x = (WheelCollider)Rueda3.collider;
		if (x.isGrounded)
		{
			puedoConducir = true;
		}
	}

	// aceleramos
	public virtual void AplicaEmpuje ()
	{
		// Throttle in the direction of travel, including from standstill, pushes with the current
		// engine power; otherwise a fixed braking force of the first-gear limit opposes motion.
		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador))
		{
			FuerzaAceleracion = Mathf.Sign(posAcelerador) * currentEnginePower * rigidbody.mass;
		}
		else
		{
			FuerzaFrenada = Mathf.Sign(posAcelerador) * engineForceValues[0] * rigidbody.mass;
		}
		// Force is scaled by frame time and by the global cvMotor factor.
		rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada) * @global.cvMotor);
	}

	public virtual void SetupCajaCambios ()
	{
		// The arrays allocated here are replaced at once by the literal tables, each with six
		// entries matching numeroDeCambios.
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		velocidadesCambio = new float[]{5.75f, 10, 13, 15, 17, 18.5f};
		engineForceValues = new float[]{185, 360, 535, 710, 885, 900};
	}

	// Setup for Skidmarks and SkidSmoke
	public virtual void SetUpSkidmarks ()
	{
		// The huellas methods use skidmarks and skidSmoke without a check, so the scene needs a
		// Skidmarks object with a ParticleEmitter child.
		if (UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)))
		{
			skidmarks = (Skidmarks)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		}
		else
		{
			Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		// Initialize skidmarks storage
		skidmarkTime = new float[4];
		// Initialize array members to 0 for paranoia reasons (not sure if needed...)
		for (int i = 0; i < skidmarkTime.Length; i++)
		{
			// Timers start at 0 so every wheel starts a strip on its first skid check.
			skidmarkTime[i] = 0;
		}
	}

	// suspendemos a los coches contrarios
	public virtual void durmientes ()
	{
		// Puts the rivals and loose track props to sleep so they stay still until disturbed. Each
		// named object must exist or Find returns null and the call throws.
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
		GameObject.Find("pretil_incomp01").rigidbody.Sleep();
		GameObject.Find("pretil_incomp02").rigidbody.Sleep();
		GameObject.Find("pretil_incomp03").rigidbody.Sleep();
		GameObject.Find("pretil_incomp04").rigidbody.Sleep();
		GameObject.Find("pretil_incomp05").rigidbody.Sleep();
		GameObject.Find("pretil_incomp06").rigidbody.Sleep();
		GameObject.Find("pretil_comp01").rigidbody.Sleep();
		GameObject.Find("pretil_comp02").rigidbody.Sleep();
		GameObject.Find("pretil_comp03").rigidbody.Sleep();
		GameObject.Find("pretil_comp04").rigidbody.Sleep();
		GameObject.Find("topon02").rigidbody.Sleep();
		GameObject.Find("topon03").rigidbody.Sleep();
		GameObject.Find("topon04").rigidbody.Sleep();
		GameObject.Find("topon13").rigidbody.Sleep();
		GameObject.Find("topon14").rigidbody.Sleep();
		GameObject.Find("topon15").rigidbody.Sleep();
		GameObject.Find("topon16").rigidbody.Sleep();
		GameObject.Find("topon17").rigidbody.Sleep();
		GameObject.Find("bidon07").rigidbody.Sleep();
		GameObject.Find("bidon08").rigidbody.Sleep();
		GameObject.Find("bidon09").rigidbody.Sleep();
		GameObject.Find("bidon10").rigidbody.Sleep();
		GameObject.Find("bidon11").rigidbody.Sleep();
		GameObject.Find("cartel01").rigidbody.Sleep();
		GameObject.Find("cartel02").rigidbody.Sleep();
		GameObject.Find("cartel03").rigidbody.Sleep();
		GameObject.Find("cartel04").rigidbody.Sleep();
		GameObject.Find("cartel05").rigidbody.Sleep();
		GameObject.Find("cartel06").rigidbody.Sleep();
		GameObject.Find("cartel13").rigidbody.Sleep();
		GameObject.Find("cartel14").rigidbody.Sleep();
		GameObject.Find("cartelPata01").rigidbody.Sleep();
		GameObject.Find("cartelPata02").rigidbody.Sleep();
		GameObject.Find("cartelPata03").rigidbody.Sleep();
		GameObject.Find("cartelPata04").rigidbody.Sleep();
		GameObject.Find("cartelPata05").rigidbody.Sleep();
		GameObject.Find("cartelPata06").rigidbody.Sleep();
		GameObject.Find("cartelPata13").rigidbody.Sleep();
		GameObject.Find("cartelPata14").rigidbody.Sleep();
		GameObject.Find("siloAlmacen").rigidbody.Sleep();
		GameObject.Find("siloPatas").rigidbody.Sleep();
	}

	// resetea el nivel segun la elección 
	public virtual void defineNivel ()
	{
		// Keeps only the buggy model matching the chosen car: 1 Militar, 2 Deportivo, 3 Subaru, 4
		// Fuego, 5 Porche. Other values destroy nothing.
		if (@global.coche == 1)
		{
			// nivel 1
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (@global.coche == 2)
		{
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (@global.coche == 3)
		{
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (@global.coche == 4)
		{
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (@global.coche == 5)
		{
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
		}
	}

	// UTILIDADES Código con funciones
	// evaluamos los números raros
	public virtual float EvaluateNormPower (float normPower)
	{
		// Below 1 the factor falls from 10 to 1; from 1 up it continues as 1.9 - 0.9n, reaching 0
		// near 2.11. The two branches meet at 1.
		if (!(normPower >= 1))
		{
			return (10 - normPower * 9);
		}
		else
		{
			return (1.9f - normPower * 0.9f);
		}
	}

	// tamaño y calidad pantalla
	public virtual void proporcionesPantalla ()
	{
		float x = Screen.width * 1f;
		float y = Screen.height * 1f;
		// coefH and coefV reduce to width over 1280 and height over 720.
		coefH = 1 + (x - 1280) / 1280;
		coefV = 1 + (y - 720) / 720;
		float x2 = 1280 * coefH;
		// The menu mask is sized with the unrounded factors, before they are made equal.
		Rect y2 = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		y2.width = x2;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = y2;
		float bs = 720 * coefV;
		Rect ds = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		ds.height = bs;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = ds;
		GameObject.Find("mascaraMenu").guiTexture.enabled = false;
		// RESOLUCIÓN PIXELPERFECT VÁLIDA (imposible que coefH y V sean distintos)
		coefH = Mathf.Round(coefH * 100) / 100;
		coefV = Mathf.Round(coefV * 100) / 100;
		// Rounds to two decimals and keeps the smaller factor on both axes. At 1280x800, 1 and
		// 1.11 both become 1.
		if (coefH != coefV)
		{
			if (!(coefH >= coefV))
			{
				coefV = coefH;
			}
			else
			{
				coefH = coefV;
			}
		}
		// CAMBIOS
		fSize = Mathf.CeilToInt(70 * coefH);
		// The gate number uses a 70-point base, so coefH 1.5 gives 105.
		GameObject.Find("siguiente").guiText.fontSize = fSize;
	}

	/// <summary>
	/// Fetches the SoundController01 on this object that the skid and slow-motion code use through
	/// sound.
	/// </summary>
	public virtual void Main ()
	{
		// Inicializamos las variables para el sonido
		sound = (SoundController01)transform.GetComponent(typeof(SoundController01));
	}

	// el final de la carrera: resultado, mejor tiempo, progreso y vuelta al menú
	public virtual IEnumerator finalizaJuego ()
	{
		// Passes the global end-of-race routine the level number 1, whether the finish was reached
		// in time, whether paso01 was crossed, the ghost buffer and its fill index.
		return @global.finCarrera(1, hallegado, siguiente == 2, salvadoValores, salvadoInd);
	}
}
