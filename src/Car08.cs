/*
 * Controls the player's car in a timed level and runs the race around it. Awake picks three random
 * rival cars that differ from the player's car and places them at three way points. Start sizes
 * the HUD to the screen and sets up the gearbox and skid marks. Each frame, Update applies drag,
 * engine power and thrust, advances the clock, checks for a rollover, animates and suspends the
 * wheels, and starts slow motion after a hard stop. Triggers start the clock, count eight gates
 * that must be passed in order, and end the race through finalizaJuego. The four wheels share one
 * set of contact fields: each wheel's raycast overwrites them and that wheel's huellas call must
 * read them before the next wheel runs.
 */
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public partial class Car08 : MonoBehaviour
{
	/// <summary>
	/// Static flag that is true while the race is in play. The input, engine, clock and gear code
	/// in Update runs only while it holds. The timeout and the finish trigger both clear it.
	/// </summary>
	public static bool juego = true;
	/// <summary>
	/// Number of the last "way" trigger the car touched. It sets the x position of the GUIrivalYo
	/// marker.
	/// </summary>
	public static int mipunto;
	/// <summary>
	/// Distance from a wheel gizmo to the ground at which the visual suspension offset is zero. The
	/// ground raycast reaches ruedaRadio + desplaza.
	/// </summary>
	private float ruedaRadio = 0.4f;
	private bool humo;
	/// <summary>
	/// Set by triggerSalida and cleared at the finish or on timeout. global.crono advances only
	/// while it is true.
	/// </summary>
	public static bool cronoFunciona;
	/// <summary>
	/// 1 when the last rear-wheel raycast hit the object named Terreno, 2 for any other surface.
	/// Wheel 3 is checked after wheel 2, so wheel 3 wins when the two differ.
	/// </summary>
	public static int derrapeTipo;
	/// <summary>
	/// Time budget of 95 seconds set in Start. It scales the time bar, and the countdown beeps
	/// begin one second after it runs out.
	/// </summary>
	private float cronoNivel;
	/// <summary>
	/// Counts down once per second after the budget is spent. It starts from its default 0, so the
	/// values -1 to -4 play a beep and -5 ends the race.
	/// </summary>
	private int krono;
	private int reintento;
	private float velAnterior;
	private GameObject Rueda0;
	private GameObject Rueda1;
	private GameObject Rueda2;
	private GameObject Rueda3;
	/// <summary>
	/// Scaled time spent in slow motion. Update ends slow motion once it passes 0.5.
	/// </summary>
	private float camaraLenta;
	/// <summary>
	/// True during slow motion. While set, rollover checks, skid marks and the deceleration trigger
	/// are paused and the clock runs slower.
	/// </summary>
	public static bool controlCLenta;
	private bool aCampeonato;
	/// <summary>
	/// Pedal input read here. The code tests it against 1, -1 and 0 and compares its sign with the
	/// sign of the forward speed.
	/// </summary>
	public static float posAcelerador;
	/// <summary>
	/// Steering input, multiplied by the speed-dependent maximum angle in ActualizaModeloRuedas.
	/// </summary>
	public static float posVolante;
	/// <summary>
	/// Drag factors per axis in car space: x is sideways, y is vertical and z is forward.
	/// UpdateDrag multiplies the signed square of each velocity component by them.
	/// </summary>
	public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1f);
	private float initialDragMultiplierX = 10f;
	private WheelCollider wheel;
	public Transform centroDeMasa;
	/// <summary>
	/// Speed that maps the needle to 180 degrees, brings the steering angle down to 0, and sets the
	/// boost for sideways drag.
	/// </summary>
	public float velocidadMaxima = 50;
	private int numeroDeCambios = 6;
	/// <summary>
	/// Steering angle in degrees at standstill. It falls linearly as forward speed approaches
	/// velocidadMaxima.
	/// </summary>
	public int anguloGiroBajaVel = 25;
	/// <summary>
	/// Seconds the car has spent rolled past 70 degrees. It goes back to 0 whenever the car is
	/// upright.
	/// </summary>
	private float resetTimer;
	/// <summary>
	/// Upper limit of each gear's power band, indexed by gear. Entry 0 is also the braking force
	/// and the last entry normalises power in CalculateEnginePower.
	/// </summary>
	private float[] engineForceValues;
	/// <summary>
	/// Forward speeds; above each one CambioDeMarchas selects the next gear.
	/// </summary>
	private float[] velocidadesCambio;
	public float currentEnginePower;
	private int marchaActual;
	private Skidmarks skidmarks;
	private ParticleEmitter skidSmoke;
	/// <summary>
	/// Time since the last skid sample, one entry for each wheel index from 0 to 3.
	/// </summary>
	private float[] skidmarkTime;
	/// <summary>
	/// Index returned by the last AddSkidMark call for wheel 0, passed back so the next segment
	/// joins it. -1 means no strip is in progress.
	/// </summary>
	private int lastSkidmark0 = -1;
	private int lastSkidmark1 = -1;
	private int lastSkidmark2 = -1;
	private int lastSkidmark3 = -1;
	private float velocidadDerrapeLateral;
	/// <summary>
	/// Sideways ground speed that must be exceeded before any skid mark, smoke or skid sound is
	/// produced.
	/// </summary>
	private float minimoDerrape = 0.55f;
	private Vector3 lastEmitPosition0;
	private float lastEmitTime0 = 0;
	private Vector3 lastEmitPosition1;
	private float lastEmitTime1 = 0;
	/// <summary>
	/// Contact point and time of wheel 2's last smoke emission. huellas2 fills the gap from here to
	/// the new contact point with particles.
	/// </summary>
	private Vector3 lastEmitPosition2;
	private float lastEmitTime2 = 0;
	private Vector3 lastEmitPosition3;
	private float lastEmitTime3 = 0;
	private SoundController08 sound;
	public static bool cancela1, cancela2, cancela1Abierta, cancela2Abierta;
	public AudioClip explosion;
	public AudioClip espectadores;
	public AudioClip bip;
	public AudioClip biplong;
	public AudioClip arco;
	private bool puedoGirar;
	private bool puedoConducir;
	private int flipDerrape = 1;
	/// <summary>
	/// Rigidbody velocity in car space. It is refreshed at the top of each Update before the drag,
	/// engine and wheel code read it.
	/// </summary>
	public Vector3 relativeVelocity = Vector3.zero;
	public Texture puntero;
	/// <summary>
	/// Forward speed saved by CambioDeMarchas. rmiVelocidadRelativa keeps the previous frame's
	/// value, so Update can measure deceleration from the difference.
	/// </summary>
	public static float miVelocidadRelativa;
	private float rmiVelocidadRelativa;
	private float FuerzaAceleracion;
	private float FuerzaFrenada;
	private float accelerationTimer;
	private float normPower;
	public float anguloGiroAct;
	public float miRadioDeGiro;
	public Vector3 anguloDireccion;
	/// <summary>
	/// True for the current frame when the brake is held above 5 forward. It is set in
	/// ActualizaModeloRuedas before the rear huellas calls read it, and it forces those calls to
	/// skid.
	/// </summary>
	public bool bloqueo;
	public bool tocaSuelo;
	public float miGiro;
	/// <summary>
	/// Screen scale against a 1280x720 layout. After proporcionesPantalla, both factors hold the
	/// smaller of the two rounded values.
	/// </summary>
	private float coefH;
	private float coefV;
	private int fSize;
	/// <summary>
	/// Shared by all four wheels. Each wheel's raycast overwrites wheelVelo, groundSpeed and
	/// contactoSuelo, and that wheel's huellas call reads them straight away.
	/// </summary>
	private Vector3 wheelVelo;
	private Vector3 groundSpeed;
	public Vector3 contactoSuelo;
	private float rinclinacion;
	private Transform posOriginal;
	private float inc;
	/// <summary>
	/// Suspension travel: 0.1 for car 1, 0.08 for the others. It caps the visual wheel offset in
	/// both directions and lengthens the ground raycast.
	/// </summary>
	private float desplaza;
	public void Awake ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so "enemigo" is removed unless this
		// level's saved flag is exactly 1 or fantasmaEnLinea returns true.
		int salvado = PlayerPrefs.GetInt("salvado08");
		if (salvado != 1 && !fantasmaEnLinea()) UnityEngine.Object.Destroy(GameObject.Find("enemigo"));
		coches = new int[3];
		iC = 0;
		// Each azar call may reject its draw, so this loop runs a random number of times until
		// three numbers have been accepted.
		while (true) {
			azar();
			if (iC >= 3) {
				break;
			}
		}
		actualizaRivales();
	}
	
	public virtual void Start ()
	{
		// Sets the clock budget first, because OnGUI and the countdown both read cronoNivel.
		cronoNivel = 95;
		Application.targetFrameRate = 30;
		defineNivel();
		juego = true;
		cronoFunciona = false;
		flipDerrape = 1;
		derrapeTipo = 1;
		siguiente = 1;
		hallegado = false;
		GameObject.Find("siguiente").guiText.text = siguiente.ToString();
		// Car 1 gets more suspension travel and keeps its driver, helmet and steering wheel
		// meshes. The other cars hide those three child renderers.
		if (global.coche == 1) desplaza = 0.1f; else {
			desplaza = 0.08f;
			transform.FindChild("conductor").renderer.enabled = false;
			transform.FindChild("casco").renderer.enabled = false;
			transform.FindChild("volantePlano").renderer.enabled = false;
		}
		inclinaCam = 0;
		alejaCam = 0;
		alturaCam = 0;
		controlCLenta = false;
		// Must run before the HUD sizing below, because every inset is multiplied by coefH or
		// coefV. Before this call both factors are still 0.
		proporcionesPantalla ();
		global.crono = 0;
		accelerationTimer = Time.time;
		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		// Moves the rigidbody's centre of mass to the local position of the centroDeMasa marker,
		// which changes how the car tilts and rolls.
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		// Fills the gear tables that Update reads from the first frame on, so this must stay in
		// Start.
		SetupCajaCambios();
		SetUpSkidmarks();
		initialDragMultiplierX = dragMultiplier.x;
		durmientes();
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		GameObject.Find("luzFrenosA").renderer.enabled = false;
		GameObject.Find("luzFrenosB").renderer.enabled = false;
		// Each HUD element is resized by copying its pixelInset, changing one field and writing
		// the copy back, because Rect is a value type. Example at 1920x1080, where the scale is
		// 1.5: the accelerator pad becomes 255 by 390 pixels.
		Rect _pinset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		_pinset.width = 5 * coefH;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		_pinset.height = 12 * coefV;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = _pinset;
		GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		_pinset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		_pinset.width = 170 * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		_pinset.height = 260 * coefV;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		_pinset.x = -170 * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = _pinset;
		GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		_pinset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		_pinset.width = 170 * coefH;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		_pinset.height = 260 * coefV;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = _pinset;
		GameObject.Find("GUIexit").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		_pinset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		_pinset.width = 160 * coefH;
		GameObject.Find("GUIexit").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		_pinset.height = 80 * coefV;
		GameObject.Find("GUIexit").guiTexture.pixelInset = _pinset;
		GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		_pinset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		_pinset.width = 100 * coefH;
		GameObject.Find("GUIreset").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		_pinset.height = 100 * coefV;
		GameObject.Find("GUIreset").guiTexture.pixelInset = _pinset;
		GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		_pinset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		_pinset.width = 100 * coefH;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		_pinset.height = 100 * coefV;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = _pinset;
		// The camera button is kept active only for car 1, the only car whose cam2 work is used in
		// Update.
		if (global.coche == 1) GameObject.Find("GUIcamara").SetActive(true); else GameObject.Find("GUIcamara").SetActive(false);
		_pinset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		_pinset.width = 200 * coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		_pinset.height = 200 * coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		_pinset.x = -100 * coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		_pinset.y = -200 * coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		_pinset.width = 256 * coefH;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		_pinset.height = 64 * coefV;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		_pinset.width = 256 * coefH;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		_pinset.height = 16 * coefV;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		_pinset.width = 512 * coefH;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		_pinset.height = 200 * coefV;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		_pinset.x = -256 * coefV;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		_pinset.y = -100 * coefV;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = _pinset;
		GameObject.Find("GUIplaca").guiTexture.enabled = false;
		// Font sizes round up. At a scale of 0.8, the size 48 becomes 39.
		fSize = Mathf.CeilToInt(48 * coefH);
		GameObject.Find("GUImensaje1a").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje1b").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje1a").guiText.enabled = false;
		GameObject.Find("GUImensaje1b").guiText.enabled = false;
		fSize = Mathf.CeilToInt(32 * coefH);
		GameObject.Find("GUImensaje2a").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje2b").guiText.fontSize = fSize;
		GameObject.Find("GUImensaje2a").guiText.enabled = false;
		GameObject.Find("GUImensaje2b").guiText.enabled = false;
		fSize = Mathf.CeilToInt(40 * coefH);
		GameObject.Find("GUIcrono").guiText.fontSize = fSize;
		// The marker starts at x 0.83. Each further "way" point moves it by 0.0035714286, so point
		// 15 puts it at 0.88.
		mipunto = 1;
		Vector3 _c = GameObject.Find("GUIrivalYo").transform.position;
		_c.x = 0.83f + (mipunto - 1) * 0.0035714286f;
		GameObject.Find("GUIrivalYo").transform.position = _c;
	}
	
	/// <summary>
	/// Draws a rival number from 2 to 5: Random.Range with a float maximum can return up to 5.9,
	/// and the cast truncates the result. A draw is kept only if it differs from the two earlier
	/// picks and from global.coche. Empty slots hold 0, so they never match. Example: with
	/// global.coche 3, coches ends as some order of 2, 4 and 5. With global.coche 1, any three of
	/// the four numbers can come out.
	/// </summary>
	public virtual void azar ()
	{
		int candidato = (int) UnityEngine.Random.Range(2, 5.9f);
		if (!object.Equals(candidato, coches[0]) && !object.Equals(candidato, coches[1]) && candidato != global.coche) {
			coches[iC] = candidato;
			iC++;
		}
	}
	
	/// <summary>
	/// Maps numbers 2 to 5 onto Rival01 to Rival04. The car in slot 0 goes to way07, slot 1 to
	/// way14 and slot 2 to way21, turned 180 degrees about its own up axis and at rest. Any rival
	/// whose number is in no slot is destroyed. With global.coche from 2 to 5, that is the rival
	/// that matches the player's own car.
	/// </summary>
	public virtual void actualizaRivales ()
	{
		if (object.Equals(coches[0], 2)) {
			GameObject.Find("Rival01").transform.position = GameObject.Find("way07").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("way07").transform.rotation;
			GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[0], 3)) {
			GameObject.Find("Rival02").transform.position = GameObject.Find("way07").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("way07").transform.rotation;
			GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[0], 4)) {
			GameObject.Find("Rival03").transform.position = GameObject.Find("way07").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("way07").transform.rotation;
			GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[0], 5)) {
			GameObject.Find("Rival04").transform.position = GameObject.Find("way07").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("way07").transform.rotation;
			GameObject.Find("Rival04").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 2)) {
			GameObject.Find("Rival01").transform.position = GameObject.Find("way14").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("way14").transform.rotation;
			GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 3)) {
			GameObject.Find("Rival02").transform.position = GameObject.Find("way14").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("way14").transform.rotation;
			GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 4)) {
			GameObject.Find("Rival03").transform.position = GameObject.Find("way14").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("way14").transform.rotation;
			GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 5)) {
			GameObject.Find("Rival04").transform.position = GameObject.Find("way14").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("way14").transform.rotation;
			GameObject.Find("Rival04").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 2)) {
			GameObject.Find("Rival01").transform.position = GameObject.Find("way21").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("way21").transform.rotation;
			GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 3)) {
			GameObject.Find("Rival02").transform.position = GameObject.Find("way21").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("way21").transform.rotation;
			GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 4)) {
			GameObject.Find("Rival03").transform.position = GameObject.Find("way21").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("way21").transform.rotation;
			GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 5)) {
			GameObject.Find("Rival04").transform.position = GameObject.Find("way21").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("way21").transform.rotation;
			GameObject.Find("Rival04").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if (!object.Equals(coches[0], 2) && !object.Equals(coches[1], 2) && !object.Equals(coches[2], 2)) UnityEngine.Object.Destroy(GameObject.Find("Rival01"));
		if (!object.Equals(coches[0], 3) && !object.Equals(coches[1], 3) && !object.Equals(coches[2], 3)) UnityEngine.Object.Destroy(GameObject.Find("Rival02"));
		if (!object.Equals(coches[0], 4) && !object.Equals(coches[1], 4) && !object.Equals(coches[2], 4)) UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
		if (!object.Equals(coches[0], 5) && !object.Equals(coches[1], 5) && !object.Equals(coches[2], 5)) UnityEngine.Object.Destroy(GameObject.Find("Rival04"));
	}
	
	/// <summary>
	/// Draws the speed needle and updates the time bar and clock text on every GUI pass.
	/// </summary>
	public virtual void OnGUI ()
	{
		// The needle texture is 200 by 200 scaled pixels, and the pivot is its centre. Example:
		// with velocidadMaxima 50, a forward speed of 25 turns it by 90 degrees. The angle is
		// taken as an absolute value, so reversing also turns it clockwise.
		float punteroX = Screen.width * 0.91f - 100 * coefH;
		float punteroY = 0;
		float anguloAguja = Mathf.Abs(miVelocidadRelativa / velocidadMaxima * 180f);
		GUIUtility.RotateAroundPivot(anguloAguja, new Vector2(punteroX + 100 * coefH, punteroY + 100 * coefV));
		GUI.DrawTexture(new Rect(punteroX, punteroY, 200 * coefH, 200 * coefV), puntero);
		if (juego) {
			// The bar moves from x -0.2 toward 0 as the budget is used up. At crono 47.5 of 95 it
			// sits at -0.1. It is held at 0 once the budget is spent.
			float barra = -0.2f + (global.crono / cronoNivel) * 0.2f;
			if (! (barra <= 0)) barra = 0;
			Vector3 _pos = GameObject.Find("GUIbarraTiempo").guiTexture.transform.position;
			_pos.x = barra;
			GameObject.Find("GUIbarraTiempo").guiTexture.transform.position = _pos;
			string textoCrono = global.crono.ToString();
			// Keeps at most five characters, so "12.3456" is shown as "12.34".
			GameObject.Find("GUIcrono").guiText.text = textoCrono.Substring(0, Mathf.Min(5, textoCrono.Length));
		}
	}
	
	/// <summary>
	/// Runs once per frame: in-car camera tilt, the end of slow motion, car physics, clock and
	/// countdown, gears and rollover, then wheel visuals and the check for a hard stop. The order
	/// matters, because CambioDeMarchas updates the two speeds before they are compared at the end.
	/// </summary>
	public virtual void Update ()
	{
		// With flipCam at -1, cam2 follows the car's roll by at most 0.5 degrees per frame. The
		// tilt moves only when the roll goes past the current tilt on the same side, and it stays
		// within -10 to 10 degrees.
		if (flipCam == -1) {
			float inclinacion = transform.rotation.eulerAngles.z;
			if (! (inclinacion <= 0) && ! (inclinacion >= 180)) {
				if (! (inclinacion <= inclinaCam)) inclinaCam += 0.5f;
				if (! (inclinaCam <= 10)) inclinaCam = 10;
			}
			if (! (inclinacion >= 360) && ! (inclinacion <= 180)) {
				// Converts a roll such as 350 into -10, so both sides compare against the signed
				// tilt.
				inclinacion -= 360;
				if (! (inclinacion >= inclinaCam)) inclinaCam -= 0.5f;
				if (! (inclinaCam >= -10)) inclinaCam = -10;
			}
			Quaternion _localRotation = cam2.transform.localRotation;
			Vector3 _eulerAngles = _localRotation.eulerAngles;
			_eulerAngles.z = -inclinaCam;
			_localRotation.eulerAngles = _eulerAngles;
			cam2.transform.localRotation = _localRotation;
			Vector3 _localPosition = cam2.transform.localPosition;
			// Pulls cam2 back as forward speed grows. At 30 forward, local z is -0.6.
			_localPosition.z = -0.4f - 0.2f * (relativeVelocity.z / 30);
			cam2.transform.localPosition = _localPosition;
		}
		if (controlCLenta) {
			camaraLenta += Time.deltaTime;
			// Time.deltaTime is scaled, so at timeScale 0.2, 0.5 game seconds last about 2.5 real
			// seconds before the controls and normal time return.
			if (! (camaraLenta <= 0.5f)) {
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIexit").guiTexture.enabled = true;
				if (global.coche == 1) GameObject.Find("GUIcamara").guiTexture.enabled = true;
				Time.timeScale = 1f;
				// Puts the physics step back to 0.03 together with the normal time scale.
				Time.fixedDeltaTime = (0.03f * Time.timeScale);
				controlCLenta = false;
				GameObject.Find("mascaraMenu").guiTexture.enabled = false;
			}
		}
		if (juego) {
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			DeterminaConduccionGiro();
			UpdateDrag();
			CalculateEnginePower();
			if (puedoConducir) AplicaEmpuje();
		} else {
			// Once the race is over, only drag is applied, so the car coasts to a stop without
			// engine force.
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			UpdateDrag();
		}
		if (juego) {
			if (cronoFunciona) {
				// During slow motion deltaTime is already a fifth, and dividing by 5 again makes
				// crono gain a twenty-fifth of real time.
				if (! controlCLenta) global.crono += Time.deltaTime; else global.crono += (Time.deltaTime / 5);
				// Counts one tick each time crono passes the last tick time by one second. The
				// first tick comes only after the budget set by triggerSalida is spent.
				if (! (global.crono <= cronoAnterior + 1.0f)) {
					krono--;
					cronoAnterior = global.crono;
					// The else belongs to the inner if, so the ticks at -1 to -4 beep. At -5 the
					// long beep plays, crono is set to 600 and the race ends.
					if (krono < 0) if (krono == -5) {
						audio.PlayOneShot(biplong);
						global.crono = 600;
						juego = false;
						cronoFunciona = false;
						StartCoroutine(finalizaJuego());
					} else audio.PlayOneShot(bip);
				}
			}
			// Rollover time does not build up during slow motion.
			if (! controlCLenta) VerificaVolcado();
			CambioDeMarchas();
		}
		ActualizaModeloRuedas();
		if (! controlCLenta) {
			// A fall of more than 20 in forward speed between two frames starts slow motion.
			// Example: 25 to 3 gives 22. The check is skipped while slow motion is already
			// running.
			float deceleracion = rmiVelocidadRelativa - miVelocidadRelativa;
			if (! (deceleracion <= 20)) disparaCamaraLenta();
		}
		// Keeps the snow object 2 units above the gizmoNieve marker every frame.
		GameObject.Find("Nieve").transform.position = GameObject.Find("gizmoNieve").transform.position + Vector3.up * 2;
	}
	
	/// <summary>
	/// Handles the start, the finish, "way" progress points and the ordered gates. Every trigger
	/// the car enters must have a name of at least five characters, because the two Substring calls
	/// below need them.
	/// </summary>
	public virtual void OnTriggerEnter (Collider disparador)
	{
		string _TriggerName = disparador.gameObject.name;
		// The start trigger is destroyed, so it fires only once. Setting cronoAnterior to
		// cronoNivel holds off the countdown until the budget is spent.
		if (_TriggerName == "triggerSalida") {
			UnityEngine.Object.Destroy(GameObject.Find("triggerSalida"));
			cronoFunciona = true;
			cronoAnterior = cronoNivel;
			global.crono = 0;
		}
		// hallegado is set only if the race was still in play. finalizaJuego starts either way.
		if (_TriggerName == "triggerLlegada") {
			UnityEngine.Object.Destroy(GameObject.Find("triggerLlegada"));
			if (juego) {
				audio.PlayOneShot(espectadores);
				cronoFunciona = false;
				juego = false;
				hallegado = true;
			}
			StartCoroutine(finalizaJuego());
		}
		string _punto = _TriggerName.Substring(0, 3);
		string _numero = _TriggerName.Substring(3, 2);
		if (_punto == "way") {
			// Parses the two characters after "way", so "way07" gives 7 and moves the marker to
			// about 0.851.
			mipunto = int.Parse(_numero);
			float posicionRival = 0.83f + (mipunto - 1) * 0.0035714286f;
			Vector3 _pos = GameObject.Find("GUIrivalYo").transform.position;
			_pos.x = posicionRival;
			GameObject.Find("GUIrivalYo").transform.position = _pos;
		}
		// Only the gate that matches siguiente counts. It is destroyed and siguiente moves on by
		// one. Example: touching paso03 while siguiente is 2 does nothing and leaves the gate in
		// place. siguiente reaches 9 only after paso08.
		switch (_TriggerName) {
		case "paso01":
			if (siguiente == 1) {
				UnityEngine.Object.Destroy(GameObject.Find("paso01"));
				siguiente = 2;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso02":
			if (siguiente == 2) {
				UnityEngine.Object.Destroy(GameObject.Find("paso02"));
				siguiente = 3;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso03":
			if (siguiente == 3) {
				UnityEngine.Object.Destroy(GameObject.Find("paso03"));
				siguiente = 4;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso04":
			if (siguiente == 4) {
				UnityEngine.Object.Destroy(GameObject.Find("paso04"));
				siguiente = 5;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso05":
			if (siguiente == 5) {
				UnityEngine.Object.Destroy(GameObject.Find("paso05"));
				siguiente = 6;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso06":
			if (siguiente == 6) {
				UnityEngine.Object.Destroy(GameObject.Find("paso06"));
				siguiente = 7;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso07":
			if (siguiente == 7) {
				UnityEngine.Object.Destroy(GameObject.Find("paso07"));
				siguiente = 8;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso08":
			if (siguiente == 8) {
				UnityEngine.Object.Destroy(GameObject.Find("paso08"));
				siguiente = 9;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		}
	}
	
	/// <summary>
	/// A hit on an object whose name begins with "Riv" at a relative speed above 30 starts slow
	/// motion. The object's name needs at least three characters for Substring.
	/// </summary>
	public virtual void OnCollisionEnter (Collision colisionador)
	{
		string _Nombre = colisionador.gameObject.name.Substring(0, 3);
		if (! (colisionador.relativeVelocity.magnitude <= 30f) && _Nombre == "Riv") disparaCamaraLenta();
	}
	
	/// <summary>
	/// Hides the touch controls, stops the skid sound, plays the explosion and slows time to a
	/// fifth. fixedDeltaTime is scaled by the same factor (0.03 × 0.2 = 0.006), so physics still
	/// steps about 33 times per real second. camaraLenta is reset so Update can end slow motion
	/// later.
	/// </summary>
	public virtual void disparaCamaraLenta ()
	{
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIexit").guiTexture.enabled = false;
		if (global.coche == 1) GameObject.Find("GUIcamara").guiTexture.enabled = false;
		sound.Skid(false, 0);
		audio.PlayOneShot(explosion);
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = (0.03f * Time.timeScale);
		camaraLenta = 0;
		controlCLenta = true;
		GameObject.Find("mascaraMenu").guiTexture.enabled = true;
	}
	
	/// <summary>
	/// localEulerAngles.z between 70 and 290 means the car is rolled past 70 degrees to either
	/// side. Example: 90 counts, 300 does not. After more than 2 seconds in that state, the car is
	/// set upright, raised 1 unit and stopped, and its engine power is cleared.
	/// </summary>
	public virtual void VerificaVolcado ()
	{
		if (! (transform.localEulerAngles.z <= 70) && ! (transform.localEulerAngles.z >= 290)) {
			resetTimer += Time.deltaTime;
		} else {
			resetTimer = 0;
		}
		if (! (resetTimer <= 2.0f)) {
			// LookRotation with the default world up keeps the current forward direction, pitch
			// included, and removes the roll.
			transform.rotation = Quaternion.LookRotation(transform.forward);
			transform.position = transform.position + Vector3.up;
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			resetTimer = 0;
			currentEnginePower = 0;
		}
	}
	
	/// <summary>
	/// Steers the front wheel gizmos and turns the steering-wheel mesh. It then spins and suspends
	/// the four visual wheels from downward raycasts and feeds each wheel's contact to its huellas
	/// method. bloqueo is recomputed here each frame.
	/// </summary>
	public virtual void ActualizaModeloRuedas ()
	{
		bloqueo = false;
		anguloDireccion = GameObject.Find("gizmoRueda0").transform.localEulerAngles;
		// The angle falls linearly with forward speed. Example with posVolante 1, a maximum of 25
		// and velocidadMaxima 50: 25 degrees at standstill, 12.5 at speed 25, 0 at speed 50.
		anguloDireccion.y = posVolante * (anguloGiroBajaVel - ((miVelocidadRelativa / velocidadMaxima) * anguloGiroBajaVel));
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		// The steering-wheel mesh turns four times the road-wheel angle, so 12.5 degrees gives 50.
		float giroVolante = anguloDireccion.y * 4;
		Vector3 _localEulerAngles = transform.FindChild("volantePlano").transform.localEulerAngles;
		_localEulerAngles.z = giroVolante;
		transform.FindChild("volantePlano").transform.localEulerAngles = _localEulerAngles;
		// Forward speed times 1.9 is treated as radians per second and turned into degrees for
		// this frame's spin, since 57.29578 is 180/π.
		Vector3 _eulerAngles = (Vector3.right * (relativeVelocity.z * 1.9f) * Time.deltaTime * 57.29578f);
		GameObject.Find("WheelFL.2").transform.Rotate(_eulerAngles);
		GameObject.Find("WheelFR.2").transform.Rotate(_eulerAngles);
		// Braking above 5 forward locks the rear wheels: they stop spinning, and bloqueo makes
		// huellas2 and huellas3 skid.
		if (! (relativeVelocity.z <= 5) && posAcelerador == -1) bloqueo = true; else {
			GameObject.Find("WheelRL.2").transform.Rotate(_eulerAngles);
			GameObject.Find("WheelRR.2").transform.Rotate(_eulerAngles);
		}
		float suspension = 0;
		RaycastHit hit;
		wheel = (WheelCollider) GameObject.Find("gizmoRueda0").GetComponent(typeof(WheelCollider));
		// Example with desplaza 0.1, giving a ray length of 0.5. A hit at 0.43 gives a suspension
		// of 0.03. A hit at 0.25 gives -0.15, which is clamped to -0.1. No hit leaves the wheel
		// fully dropped at 0.1.
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit, ruedaRadio + desplaza)) {
			suspension = hit.distance - ruedaRadio;
			if (! (suspension <= desplaza)) suspension = desplaza;
			if (! (suspension >= -desplaza)) suspension = -desplaza;
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelFL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			if (juego && ! controlCLenta) huellas0(hit);
		} else {
			// Losing ground contact ends the wheel's mark strip, so the next mark starts a new
			// segment.
			if (lastSkidmark0 != -1) lastSkidmark0 = -1;
			suspension = desplaza;
		}
		// For car 1 in the in-car view, cam2 rises and falls with wheel 0 at a fifth of its
		// travel. A suspension of -0.1 gives a height of 1.14.
		if (global.coche == 1 && flipCam == -1) {
			Vector3 _localPosition = cam2.transform.localPosition;
			_localPosition.y = 1.16f + suspension / 5;
			cam2.transform.localPosition = _localPosition;
		}
		// Wheels FL and RL shift along -right and FR and RR along +right, by 0.3 times the
		// compression. Each pair therefore moves apart as its wheels compress. With desplaza 0.1
		// and a suspension of -0.1, the shift is 0.06.
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + - wheel.transform.up * suspension - wheel.transform.right * ((desplaza - suspension) * 0.3f);
		wheel = (WheelCollider) GameObject.Find("gizmoRueda1").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio + desplaza)) {
			suspension = hit.distance - ruedaRadio;
			if (! (suspension <= desplaza)) suspension = desplaza;
			if (! (suspension >= -desplaza)) suspension = -desplaza;
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelFR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			if (juego && ! controlCLenta) huellas1(hit);
		} else {
			if (lastSkidmark1 != -1) lastSkidmark1 = -1;
			suspension = desplaza;
		}
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + - wheel.transform.up * suspension + wheel.transform.right * ((desplaza - suspension) * 0.3f);
		wheel = (WheelCollider) GameObject.Find("gizmoRueda2").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio + desplaza)) {
			suspension = hit.distance - ruedaRadio;
			if (! (suspension <= desplaza)) suspension = desplaza;
			if (! (suspension >= -desplaza)) suspension = -desplaza;
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			// Only the rear wheels set the surface type.
			if (hit.transform.gameObject.name == "Terreno") derrapeTipo = 1; else derrapeTipo = 2;
			if (juego && ! controlCLenta) huellas2(hit);
		} else {
			if (lastSkidmark2 != -1) {
				lastSkidmark2 = -1;
				// The rear wheels drive the skid sound, so losing contact also silences it.
				sound.Skid(false, 0);
			}
			suspension = desplaza;
		}
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + - wheel.transform.up * suspension - wheel.transform.right * ((desplaza - suspension) * 0.3f);
		wheel = (WheelCollider) GameObject.Find("gizmoRueda3").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio + desplaza)) {
			suspension = hit.distance - ruedaRadio;
			if (! (suspension <= desplaza)) suspension = desplaza;
			if (! (suspension >= -desplaza)) suspension = -desplaza;
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hit.point;
			if (hit.transform.gameObject.name == "Terreno") derrapeTipo = 1; else derrapeTipo = 2;
			if (juego && ! controlCLenta) huellas3(hit);
		} else {
			if (lastSkidmark3 != -1) {
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
			suspension = desplaza;
		}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + - wheel.transform.up * suspension + wheel.transform.right * ((desplaza - suspension) * 0.3f);
	}
	
	/// <summary>
	/// Samples at most once per 0.02 seconds while a strip is running. Between samples it only adds
	/// up time. At the 30 fps set in Start a frame takes about 0.033 seconds, so a running strip is
	/// sampled every second frame. A mark is added, 0.01 above the contact point, only when
	/// sideways ground speed exceeds minimoDerrape. Otherwise the strip ends.
	/// </summary>
	public virtual void huellas0 (RaycastHit hit)
	{
		if (! (skidmarkTime[0] >= 0.02f) && lastSkidmark0 != -1) skidmarkTime[0] = skidmarkTime[0] + Time.deltaTime; else {
			skidmarkTime[0] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (! (velocidadDerrapeLateral <= minimoDerrape)) lastSkidmark0 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark0); else lastSkidmark0 = -1;
		}
	}
	
	/// <summary>
	/// Same sampling and marking as huellas0, for wheel 1's contact.
	/// </summary>
	public virtual void huellas1 (RaycastHit hit)
	{
		if (! (skidmarkTime[1] >= 0.02f) && lastSkidmark1 != -1) skidmarkTime[1] = skidmarkTime[1] + Time.deltaTime; else {
			skidmarkTime[1] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (! (velocidadDerrapeLateral <= minimoDerrape)) lastSkidmark1 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark1); else lastSkidmark1 = -1;
		}
	}
	
	/// <summary>
	/// Rear-wheel version of huellas0 that also emits smoke and sets the skid sound. Full throttle
	/// below 5 forward is treated as wheelspin: the slip is forced to 0.8 and the visual wheel
	/// jumps 50 degrees per sample. A locked wheel also forces 0.8, so both cases always pass the
	/// 0.55 threshold.
	/// </summary>
	public virtual void huellas2 (RaycastHit hit)
	{
		if (! (skidmarkTime[2] >= 0.02f) && lastSkidmark2 != -1) skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime; else {
			skidmarkTime[2] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (posAcelerador == 1 && ! (relativeVelocity.z >= 5)) {
				velocidadDerrapeLateral = 0.8f;
				GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
			}
			if (bloqueo) velocidadDerrapeLateral = 0.8f;
			if (! (velocidadDerrapeLateral <= minimoDerrape)) {
				Vector3 emitterVelo = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				if (lastSkidmark2 != -1) {
					// Fills the gap since the last emission with particles at the emitter's rate
					// m. p + 1 particles are spread along the path. Example with m 10, last
					// emission at 1.00 and now 1.25: a is 10, b is 12.5, p is 3 and q is 10. Four
					// particles are placed at fractions 0, 0.4, 0.8 and 1, because InverseLerp
					// clamps 13 to 1.
					float m = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					float a = lastEmitTime2 * m;
					float b = Time.time * m;
					int p = Mathf.CeilToInt(b) - Mathf.CeilToInt(a);
					int q = Mathf.CeilToInt(a);
					for (int d = 0; d <= p; d++) {
						float interpol = Mathf.InverseLerp(a, b, q + d);
						// Particle size scales with the slip, held between 0.5 and 1. A slip of
						// 0.8 gives 0.08, which is raised to 0.5, and a slip of 7 gives 0.7. Trail
						// puffs use alpha 0.2, while the single puff that starts a strip uses 0.5.
						skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, interpol) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), emitterVelo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				} else skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), emitterVelo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				// Saves the emission start for the next sample's trail.
				lastEmitPosition2 = contactoSuelo;
				lastEmitTime2 = Time.time;
				lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
				// Skid volume is 0.3 times the slip, capped at 1, so 0.8 gives 0.24. huellas3 runs
				// after this in the same frame, so its call takes effect last.
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			} else {
				lastSkidmark2 = -1;
				sound.Skid(false, 0);
			}
		}
	}
	
	/// <summary>
	/// Same as huellas2 for wheel 3: it uses the WheelRR.2 model and the lastEmit fields for index
	/// 3.
	/// </summary>
	public virtual void huellas3 (RaycastHit hit)
	{
		if (! (skidmarkTime[3] >= 0.02f) && lastSkidmark3 != -1) skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime; else {
			skidmarkTime[3] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (posAcelerador == 1 && ! (relativeVelocity.z >= 5)) {
				velocidadDerrapeLateral = 0.8f;
				GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
			}
			if (bloqueo) velocidadDerrapeLateral = 0.8f;
			if (! (velocidadDerrapeLateral <= minimoDerrape)) {
				Vector3 emitterVelo = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				if (lastSkidmark3 != -1) {
					float m = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					float a = lastEmitTime3 * m;
					float b = Time.time * m;
					int p = Mathf.CeilToInt(b) - Mathf.CeilToInt(a);
					int q = Mathf.CeilToInt(a);
					for (int d = 0; d <= p; d++) {
						float interpol = Mathf.InverseLerp(a, b, q + d);
						skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, interpol) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), emitterVelo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				} else skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), emitterVelo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
				lastEmitPosition3 = contactoSuelo;
				lastEmitTime3 = Time.time;
				lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
			} else {
				lastSkidmark3 = -1;
				sound.Skid(false, 0);
			}
		}
	}
	
	/// <summary>
	/// Saves last frame's forward speed, stores the current one, and sets the gear to the number of
	/// thresholds exceeded among the first numeroDeCambios - 1 entries. Example: a speed of 12
	/// exceeds 5.75 and 10 but not 13, so the gear is 2. A speed of 0 or less gives gear 0.
	/// </summary>
	public virtual void CambioDeMarchas ()
	{
		rmiVelocidadRelativa = miVelocidadRelativa;
		miVelocidadRelativa = relativeVelocity.z;
		marchaActual = 0;
		for (int i = 0; i < numeroDeCambios - 1; i++) if (! (relativeVelocity.z <= velocidadesCambio[i])) marchaActual = i + 1;
	}
	
	/// <summary>
	/// Applies drag against the signed square of each car-space velocity component, scaled by
	/// dragMultiplier, mass and deltaTime, and turned back into world space.
	/// </summary>
	public virtual void UpdateDrag ()
	{
		Vector3 negativeVelocity = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		Vector3 drag = Vector3.Scale(dragMultiplier, negativeVelocity);
		// Sideways drag grows as the sideways share of the speed grows. Example: x 10, z 20,
		// magnitude about 22.36, factor 1.5: -150 × 50 / 22.36 ≈ -335.
		drag.x = drag.x * (velocidadMaxima / relativeVelocity.magnitude);
		// Below 5 sideways, drag becomes linear: x 3 gives -4.5. This also covers a stationary
		// car, where x is 0 and the division above is replaced.
		if (! (Mathf.Abs(relativeVelocity.x) >= 5)) drag.x = (-relativeVelocity.x * dragMultiplier.x);
		rigidbody.AddForce(transform.TransformDirection(drag) * rigidbody.mass * Time.deltaTime);
	}
	
	/// <summary>
	/// Builds power up or down from the pedal, holds it in the current gear's band, and turns
	/// coasting into engine braking.
	/// </summary>
	public virtual void CalculateEnginePower ()
	{
		// Mathf.Sign returns 1 for 0, so at standstill a pedal of 1 accelerates and -1 counts as
		// opposite. Power gained per second is 150 × EvaluateNormPower(power / 1060). Power falls
		// by 100 per second with no pedal, and by 300 per second against the motion.
		if (posAcelerador == 0) currentEnginePower -= Time.deltaTime * 100; else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador)) {
			normPower = (currentEnginePower / engineForceValues[engineForceValues.Length - 1]) * 1;
			currentEnginePower += Time.deltaTime * 150 * EvaluateNormPower(normPower);
		} else {
			currentEnginePower -= Time.deltaTime * 300;
		}
		// Gear 0 allows 0 to 185. Gear n allows engineForceValues[n-1] to engineForceValues[n], so
		// gear 2 holds power between 360 and 535.
		if (marchaActual == 0) currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]); else currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
		// Applied after the clamp, so coasting forward at 10 gives -100 in any gear. AplicaEmpuje
		// then pushes backwards with it.
		if (posAcelerador == 0 && ! (relativeVelocity.z <= 0)) currentEnginePower = -10f * relativeVelocity.z;
	}
	
	/// <summary>
	/// Any grounded front wheel allows steering and driving. Any grounded rear wheel allows driving
	/// only. Update applies thrust only when driving is allowed.
	/// </summary>
	public virtual void DeterminaConduccionGiro ()
	{
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider wc = (WheelCollider) Rueda0.collider;
		if (wc.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		wc = (WheelCollider) Rueda1.collider;
		if (wc.isGrounded) {
			puedoGirar = true;
			puedoConducir = true;
		}
		wc = (WheelCollider) Rueda2.collider;
		if (wc.isGrounded) puedoConducir = true;
		wc = (WheelCollider) Rueda3.collider;
		if (wc.isGrounded) puedoConducir = true;
	}
	
	/// <summary>
	/// If the pedal sign matches the motion, thrust is the engine power times the mass. Otherwise a
	/// fixed braking force of engineForceValues[0] times the mass pushes in the pedal's direction.
	/// The force is scaled by deltaTime and global.cvMotor. With no pedal the sign is 1: a car
	/// moving forward gets the negative coasting power, and a car rolling backwards is pushed
	/// forward.
	/// </summary>
	public virtual void AplicaEmpuje ()
	{
		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador)) FuerzaAceleracion = Mathf.Sign(posAcelerador) * currentEnginePower * rigidbody.mass; else FuerzaFrenada = Mathf.Sign(posAcelerador) * engineForceValues[0] * rigidbody.mass;
		rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada) * global.cvMotor);
	}
	
	/// <summary>
	/// Fills the gear speed and power tables, six entries each to match numeroDeCambios. The
	/// literals replace the arrays allocated just before them.
	/// </summary>
	public virtual void SetupCajaCambios ()
	{
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		velocidadesCambio = new float[] {5.75f, 10f, 13f, 15f, 17f, 18.5f};
		engineForceValues = new float[] {185f, 360f, 535f, 710f, 885f, 1060f};
	}
	
	/// <summary>
	/// Finds the scene's Skidmarks object and the particle emitter under it for smoke. If none is
	/// found, it only logs. It always makes one sample timer for each of the four wheels.
	/// </summary>
	public virtual void SetUpSkidmarks ()
	{
		if (FindObjectOfType(typeof(Skidmarks)) != null) {
			skidmarks = (Skidmarks) FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (ParticleEmitter) skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		} else Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		skidmarkTime = new float[4];
		for (int i = 0; i < skidmarkTime.Length; i++) skidmarkTime[i] = 0;
	}
	
	/// <summary>
	/// Puts the rivals and the loose track props to sleep, so the physics engine leaves them at
	/// rest until something touches them.
	/// </summary>
	public virtual void durmientes ()
	{
		GameObject.Find("Rival01").rigidbody.Sleep();
		GameObject.Find("Rival02").rigidbody.Sleep();
		GameObject.Find("Rival03").rigidbody.Sleep();
		GameObject.Find("Rival04").rigidbody.Sleep();
		GameObject.Find("topon01").rigidbody.Sleep();
		GameObject.Find("topon04").rigidbody.Sleep();
		GameObject.Find("topon05").rigidbody.Sleep();
		GameObject.Find("topon06").rigidbody.Sleep();
		GameObject.Find("topon10").rigidbody.Sleep();
		GameObject.Find("topon11").rigidbody.Sleep();
		GameObject.Find("topon12").rigidbody.Sleep();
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
		GameObject.Find("cartel07").rigidbody.Sleep();
		GameObject.Find("cartel08").rigidbody.Sleep();
		GameObject.Find("cartel09").rigidbody.Sleep();
		GameObject.Find("cartel10").rigidbody.Sleep();
		GameObject.Find("cartel11").rigidbody.Sleep();
		GameObject.Find("cartel12").rigidbody.Sleep();
		GameObject.Find("cartel13").rigidbody.Sleep();
		GameObject.Find("cartel14").rigidbody.Sleep();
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
		GameObject.Find("troncoCam01").rigidbody.Sleep();
		GameObject.Find("troncoCam02").rigidbody.Sleep();
		GameObject.Find("troncoCam03").rigidbody.Sleep();
		GameObject.Find("troncoCam04").rigidbody.Sleep();
		GameObject.Find("troncoCam05").rigidbody.Sleep();
		GameObject.Find("troncoCam06").rigidbody.Sleep();
		GameObject.Find("topon02").rigidbody.Sleep();
		GameObject.Find("topon03").rigidbody.Sleep();
		GameObject.Find("topon13").rigidbody.Sleep();
		GameObject.Find("topon14").rigidbody.Sleep();
		GameObject.Find("topon15").rigidbody.Sleep();
		GameObject.Find("topon16").rigidbody.Sleep();
		GameObject.Find("vallaPeligro1").rigidbody.Sleep();
		GameObject.Find("vallaPeligro2").rigidbody.Sleep();
		GameObject.Find("vallaPeligro3").rigidbody.Sleep();
		GameObject.Find("siloPatas").rigidbody.Sleep();
		GameObject.Find("siloAlmacen").rigidbody.Sleep();
		GameObject.Find("pretil_comp01").rigidbody.Sleep();
		GameObject.Find("pretil_comp02").rigidbody.Sleep();
		GameObject.Find("pretil_comp03").rigidbody.Sleep();
		GameObject.Find("pretil_comp04").rigidbody.Sleep();
		GameObject.Find("pretil_comp05").rigidbody.Sleep();
		GameObject.Find("pretil_comp06").rigidbody.Sleep();
		GameObject.Find("pretil_comp07").rigidbody.Sleep();
		GameObject.Find("pretil_comp08").rigidbody.Sleep();
		GameObject.Find("pretil_comp09").rigidbody.Sleep();
		GameObject.Find("pretil_comp10").rigidbody.Sleep();
		GameObject.Find("pretil_comp11").rigidbody.Sleep();
		GameObject.Find("pretil_comp12").rigidbody.Sleep();
		GameObject.Find("pretil_comp13").rigidbody.Sleep();
		GameObject.Find("pretil_comp14").rigidbody.Sleep();
		GameObject.Find("pretil_comp15").rigidbody.Sleep();
		GameObject.Find("pretil_comp16").rigidbody.Sleep();
		GameObject.Find("pretil_comp17").rigidbody.Sleep();
		GameObject.Find("pretil_comp18").rigidbody.Sleep();
		GameObject.Find("pretil_comp19").rigidbody.Sleep();
		GameObject.Find("pretil_comp20").rigidbody.Sleep();
		GameObject.Find("pretil_comp21").rigidbody.Sleep();
		GameObject.Find("pretil_comp22").rigidbody.Sleep();
		GameObject.Find("pretil_comp23").rigidbody.Sleep();
		GameObject.Find("pretil_incomp01").rigidbody.Sleep();
		GameObject.Find("pretil_incomp02").rigidbody.Sleep();
		GameObject.Find("pretil_incomp03").rigidbody.Sleep();
		GameObject.Find("pretil_incomp04").rigidbody.Sleep();
		GameObject.Find("pretil_incomp05").rigidbody.Sleep();
		GameObject.Find("pretil_incomp06").rigidbody.Sleep();
		GameObject.Find("pretil_incomp07").rigidbody.Sleep();
		GameObject.Find("pretil_incomp08").rigidbody.Sleep();
	}
	
	/// <summary>
	/// Keeps the one buggy model whose number matches global.coche, from 1 to 5, and destroys the
	/// other four. Any other value leaves all five in place.
	/// </summary>
	public virtual void defineNivel ()
	{
		if (global.coche == 1) {
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 2) {
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 3) {
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 4) {
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 5) {
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
		}
	}
	
	/// <summary>
	/// Sets the power build-up rate from the normalised power: 10 at 0, 5.5 at 0.5, 1 at 1. The two
	/// formulas meet at 1, so the curve has no jump there.
	/// </summary>
	public virtual float EvaluateNormPower (float normPower)
	{
		if (normPower >= 1) return 1.9f - (normPower * 0.9f); else return 10 - (normPower * 9);
	}
	
	/// <summary>
	/// Works out the scale factors against 1280x720, sizes the full-screen mask with the raw
	/// factors, then rounds both to two decimals and sets both to the smaller one. Example at
	/// 1024x768: coefH 0.8, coefV 1.0667 rounded to 1.07, so both become 0.8 and the gate counter
	/// font is 56.
	/// </summary>
	public virtual void proporcionesPantalla ()
	{
		float wid = Screen.width * 1.0f;
		float hig = Screen.height * 1.0f;
		coefH = 1 + (wid - 1280) / 1280;
		coefV = 1 + (hig - 720) / 720;
		Rect _pinset = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		_pinset.width = 1280 * coefH;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = _pinset;
		_pinset = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		_pinset.height = 720 * coefV;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = _pinset;
		GameObject.Find("mascaraMenu").guiTexture.enabled = false;
		coefH = Mathf.Round(coefH * 100f) / 100f;
		coefV = Mathf.Round(coefV * 100f) / 100f;
		if (! (coefH >= coefV)) coefV = coefH; else coefH = coefV;
		fSize = Mathf.CeilToInt(70 * coefH);
		GameObject.Find("siguiente").guiText.fontSize = fSize;
	}
	
	/// <summary>
	/// Caches the SoundController08 on the same object. sound is used by disparaCamaraLenta,
	/// ActualizaModeloRuedas, huellas2 and huellas3, so this must run before any of them.
	/// </summary>
	public void Main ()
	{
		sound = (SoundController08) transform.GetComponent(typeof(SoundController08));
	}
	/// <summary>
	/// Three rival numbers from 2 to 5, filled by azar. The slot order decides each rival's
	/// starting way point in actualizaRivales.
	/// </summary>
	private UnityScript.Lang.Array coches;
	/// <summary>
	/// Next free slot in coches and the count of accepted picks. Awake stops at 3.
	/// </summary>
	private int iC;
	/// <summary>
	/// In-car camera. Its roll, distance and height are driven only while flipCam is -1.
	/// </summary>
	public GameObject cam2;
	/// <summary>
	/// Camera roll in degrees, kept between -10 and 10 and reset to 0 in Start.
	/// </summary>
	public static float inclinaCam;
	private int alturaCam;
	public static float alejaCam;
	/// <summary>
	/// Static. The value -1 turns on cam2 tilt, distance and height in Update and
	/// ActualizaModeloRuedas.
	/// </summary>
	public static int flipCam;
	/// <summary>
	/// Clock value at the last countdown tick. triggerSalida sets it to cronoNivel, so the first
	/// tick waits until crono passes 96.
	/// </summary>
	float cronoAnterior;
	/// <summary>
	/// Number of the next gate to pass, starting at 1. Only the matching gate counts, so 9 means
	/// all eight were passed in order.
	/// </summary>
	protected int siguiente;
	/// <summary>
	/// Set only when the finish trigger is reached while the race is still in play.
	/// </summary>
	protected bool hallegado;

	// el final de la carrera: resultado, mejor tiempo, progreso y vuelta al menú
	public virtual IEnumerator finalizaJuego ()
	{
		// The third argument is true only after paso08 has moved siguiente to 9.
		return @global.finCarrera(8, hallegado, siguiente == 9, null, 0);
	}

	// los niveles 10 a 12 (Car10..Car12) guardan su fantasma en línea
	public virtual bool fantasmaEnLinea ()
	{
		// Returning false leaves the saved flag in Awake as the only thing that keeps "enemigo" in
		// the scene.
		return false;
	}
}
