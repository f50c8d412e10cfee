/*
 * Drives the player's car for level 9 and runs the race around it. Awake picks three distinct
 * rival cars and places them. Start sizes the on-screen controls to the screen and sets up gears
 * and skid marks. Each Update reads the static inputs posAcelerador and posVolante to work out
 * drag, engine power and thrust, then animates wheels, suspension, skid marks and smoke. Trigger
 * callbacks start the clock, count gates passed in order and store the last waypoint crossed in
 * mipunto, which the rival script reads to place its cars. Hard crashes switch to a short slow
 * motion, and the time limit or the finish trigger ends play through finalizaJuego.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class Car09 : MonoBehaviour
{
	/// <summary>
	/// True while the race can still be driven; it is cleared when time runs out or the finish
	/// trigger is hit, after which Update only applies drag and animates the wheels.
	/// </summary>
	public static bool juego = true;

	/// <summary>
	/// Number of the last "wayNN" trigger the car crossed, set to 1 in Start; the rival script
	/// reads it to choose where to respawn its cars.
	/// </summary>
	public static int mipunto;

	/// <summary>
	/// Wheel radius used by the suspension raycasts: a hit closer than this pushes the wheel model
	/// up, and a farther one lets it drop.
	/// </summary>
	private float ruedaRadio = 0.4f;

	private bool humo;

	/// <summary>
	/// Set by the start trigger and cleared at the finish or at time-out; while it is true the race
	/// clock runs, and the rival script waits for it before moving.
	/// </summary>
	public static bool cronoFunciona;

	/// <summary>
	/// Surface under the rear wheels: 1 when the ray hits the object named Terreno, 2 for anything
	/// else; the right rear wheel is checked last, so it wins when the two differ.
	/// </summary>
	public static int derrapeTipo;

	/// <summary>
	/// Time allowance in seconds, set to 255 in Start; it scales the time bar, and the final
	/// countdown beeps begin once the clock passes it.
	/// </summary>
	private float cronoNivel;

	/// <summary>
	/// Countdown stepped down once per clock second after the allowance; from its default of 0 it
	/// beeps at -1 to -4 and ends the race at -5.
	/// </summary>
	private int krono;

	private int reintento;

	private float velAnterior;

	/// <summary>
	/// Wheel gizmos cached in Start: 0 and 1 are the steering pair, and 2 and 3 are the rear pair
	/// whose surface and skids drive smoke and sound.
	/// </summary>
	private GameObject Rueda0;

	private GameObject Rueda1;

	private GameObject Rueda2;

	private GameObject Rueda3;

	/// <summary>
	/// Scaled seconds spent in slow motion; disparaCamaraLenta resets it and Update compares it
	/// with 0.5.
	/// </summary>
	private float camaraLenta;

	/// <summary>
	/// True during the slow-motion effect; it hides the controls, slows the clock to a fifth,
	/// pauses rollover checks and skid marks, and keeps rival cars from starting to move.
	/// </summary>
	public static bool controlCLenta;

	private bool aCampeonato;

	/// <summary>
	/// Throttle input: code here tests it against exactly 1, -1 and 0 and uses its sign for
	/// direction.
	/// </summary>
	public static float posAcelerador;

	/// <summary>
	/// Steering input multiplied into the front wheel angle; its sign picks the side.
	/// </summary>
	public static float posVolante;

	/// <summary>
	/// Per-axis factors applied to the quadratic drag in UpdateDrag: x sideways, y vertical, z
	/// forward.
	/// </summary>
	public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1f);

	private float initialDragMultiplierX = 10f;

	private WheelCollider wheel;

	public Transform centroDeMasa;

	/// <summary>
	/// Top speed reference: it scales the speedometer needle, narrows steering as speed rises and
	/// scales sideways drag.
	/// </summary>
	public float velocidadMaxima = 50;

	/// <summary>
	/// Gear count: SetupCajaCambios builds six-entry tables, and CambioDeMarchas tests the first
	/// numeroDeCambios - 1 shift speeds.
	/// </summary>
	private int numeroDeCambios = 6;

	/// <summary>
	/// Front wheel angle at standstill; it shrinks linearly to 0 at velocidadMaxima.
	/// </summary>
	public int anguloGiroBajaVel = 25;

	/// <summary>
	/// Seconds the car has stayed rolled past 70 degrees; more than 2 triggers a righting reset.
	/// </summary>
	private float resetTimer;

	/// <summary>
	/// Engine power bands per gear and the upshift speeds, both filled by SetupCajaCambios.
	/// </summary>
	private float[] engineForceValues;

	private float[] velocidadesCambio;

	/// <summary>
	/// Current power, clamped each frame to the band of marchaActual; a negative value acts as
	/// engine braking in AplicaEmpuje.
	/// </summary>
	public float currentEnginePower;

	/// <summary>
	/// Gear index from 0 to 5, worked out from forward speed.
	/// </summary>
	private int marchaActual;

	private Skidmarks skidmarks;

	private ParticleEmitter skidSmoke;

	/// <summary>
	/// Per-wheel time since the last skid sample, so that marks are added at most every 0.02 s
	/// while a mark continues.
	/// </summary>
	private float[] skidmarkTime;

	/// <summary>
	/// Index of the last skid mark section for each wheel, passed back to AddSkidMark to join
	/// sections; -1 starts a new mark.
	/// </summary>
	private int lastSkidmark0 = -1;

	private int lastSkidmark1 = -1;

	private int lastSkidmark2 = -1;

	private int lastSkidmark3 = -1;

	/// <summary>
	/// Sideways slip speed of the wheel being sampled, shared by the four huellas methods.
	/// </summary>
	private float velocidadDerrapeLateral;

	/// <summary>
	/// Slip above which a wheel leaves marks.
	/// </summary>
	private float minimoDerrape = 0.55f;

	/// <summary>
	/// Last smoke emission point and time per wheel; the rear pair's values spread smoke along the
	/// path travelled since the last emission.
	/// </summary>
	private Vector3 lastEmitPosition0;

	private float lastEmitTime0;

	private Vector3 lastEmitPosition1;

	private float lastEmitTime1;

	private Vector3 lastEmitPosition2;

	private float lastEmitTime2;

	private Vector3 lastEmitPosition3;

	private float lastEmitTime3;

	private SoundController09 sound;

	public AudioClip explosion;

	public AudioClip espectadores;

	public AudioClip bip;

	public AudioClip biplong;

	public AudioClip arco;

	/// <summary>
	/// Set each frame by DeterminaConduccionGiro: a grounded front wheel allows steering, and any
	/// grounded wheel allows thrust.
	/// </summary>
	private bool puedoGirar;

	private bool puedoConducir;

	private int flipDerrape = 1;

	/// <summary>
	/// Body velocity in local axes (z forward, x sideways), refreshed at the top of the driving
	/// step in Update.
	/// </summary>
	public Vector3 relativeVelocity = Vector3.zero;

	public Texture puntero;

	/// <summary>
	/// Forward speed this frame, while rmiVelocidadRelativa holds last frame's; a drop of more than
	/// 20 between them fires slow motion.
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
	/// True when the rear wheels lock: throttle at -1 while moving forward faster than 5.
	/// </summary>
	public bool bloqueo;

	public bool tocaSuelo;

	public float miGiro;

	/// <summary>
	/// Screen scale factors against 1280x720, set equal to the smaller one in proporcionesPantalla;
	/// every GUI size is multiplied by them.
	/// </summary>
	private float coefH;

	private float coefV;

	private int fSize;

	/// <summary>
	/// wheelVelo is the world velocity of a wheel's contact point, and groundSpeed is the same
	/// velocity in that wheel model's axes, whose x the huellas methods read as slip. Both are
	/// overwritten for each wheel just before that wheel's huellas call.
	/// </summary>
	private Vector3 wheelVelo;

	private Vector3 groundSpeed;

	/// <summary>
	/// Contact point of the wheel just raycast; skid marks and smoke are placed there.
	/// </summary>
	public Vector3 contactoSuelo;

	private float rinclinacion;

	private Transform posOriginal;

	private float inc;

	/// <summary>
	/// Suspension travel each way, 0.1 or 0.08 as set in Start; it is also the extra ray length
	/// beyond the wheel radius.
	/// </summary>
	private float desplaza = 0.1f;

	/// <summary>
	/// The three rival car ids (2 to 5) in start-slot order for way07, way14 and way21.
	/// </summary>
	private UnityScript.Lang.Array coches;

	/// <summary>
	/// Number of rivals picked so far by azar.
	/// </summary>
	private int iC;

	/// <summary>
	/// Cockpit camera, moved and tilted only while flipCam is -1.
	/// </summary>
	public GameObject cam2;

	/// <summary>
	/// Cockpit camera roll that follows the car, kept within -10 to 10.
	/// </summary>
	public static float inclinaCam;

	public static float alejaCam;

	/// <summary>
	/// A value of -1 turns on the cockpit camera motion in Update and ActualizaModeloRuedas.
	/// </summary>
	public static int flipCam = 1;

	private int alturaCam;

	/// <summary>
	/// Clock value at the last countdown step; the start line sets it to cronoNivel, so steps begin
	/// once the clock passes cronoNivel + 1.
	/// </summary>
	private float cronoAnterior;

	/// <summary>
	/// Number of the next gate (paso) to pass; it reaches 17 once all sixteen are taken in order.
	/// </summary>
	private int siguiente = 1;

	/// <summary>
	/// True only when the finish trigger is hit while the race is still on.
	/// </summary>
	private bool hallegado;

	/// <summary>
	/// Picks three distinct rival ids and places or removes the rival cars; runs before any Start,
	/// so the rivals are already placed when their own scripts check distances.
	/// </summary>
	public virtual void Awake()
	{
		// A saved value other than 1 removes the object named enemigo from the scene.
		int salvado = PlayerPrefs.GetInt("salvado09");
		if (salvado != 1)
		{
			UnityEngine.Object.Destroy(GameObject.Find("enemigo"));
		}
		// The array starts as three zeros, so azar's first comparisons never match and any
		// candidate fills slot 0.
		coches = new int[3];
		iC = 0;
		// azar only advances iC on a fresh id. The ids 2 to 5 minus the player's leave at least
		// three, so three distinct ids can be found and the loop ends once they are.
		while (true)
		{
			azar();
			if (iC >= 3)
			{
				break;
			}
		}
		actualizaRivales();
	}

	/// <summary>
	/// Resets the race state, sizes every GUI element for the screen and prepares physics, gears
	/// and skid marks; the order matters because the sizing needs coefH and coefV.
	/// </summary>
	public virtual void Start()
	{
		// The allowance is set before OnGUI or the countdown reads it.
		cronoNivel = 255f;
		Application.targetFrameRate = 30;
		defineNivel();
		// Static fields keep their values across scene loads, so the shared race state is reset
		// here for each new race.
		juego = true;
		cronoFunciona = false;
		global.iniciarCarrera = false;
		flipDerrape = 1;
		derrapeTipo = 1;
		siguiente = 1;
		hallegado = false;
		GameObject.Find("siguiente").guiText.text = siguiente.ToString();
		// Car 1 gets the larger suspension travel and keeps its driver model; other cars hide the
		// driver, helmet and steering wheel.
		if (global.coche == 1)
		{
			desplaza = 0.1f;
		}
		else
		{
			desplaza = 0.08f;
			transform.FindChild("conductor").renderer.enabled = false;
			transform.FindChild("casco").renderer.enabled = false;
			transform.FindChild("volantePlano").renderer.enabled = false;
		}
		inclinaCam = 0;
		alejaCam = 0;
		alturaCam = 0;
		controlCLenta = false;
		// Must run before the GUI sizing below, which multiplies by coefH and coefV.
		proporcionesPantalla();
		global.crono = 0;
		accelerationTimer = Time.time;
		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		// Uses the marker child's position as the centre of mass, which sets how the body rolls
		// and pitches.
		GetComponent<Rigidbody>().centerOfMass = centroDeMasa.localPosition;
		SetupCajaCambios();
		SetUpSkidmarks();
		initialDragMultiplierX = dragMultiplier.x;
		// Puts the rivals and loose props to sleep so they hold still until something touches
		// them.
		durmientes();
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		GameObject.Find("luzFrenosA").renderer.enabled = false;
		GameObject.Find("luzFrenosB").renderer.enabled = false;
		// Each inset edit reads pixelInset, changes one field and writes it back, because Rect is
		// a value type and a field of a returned copy cannot be set in place.
		Rect inset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		inset.width = 5 * coefH;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		inset.height = 12 * coefV;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = inset;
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
		// The camera button is shown only for car 1, matching the cockpit camera.
		if (global.coche == 1)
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
		// Message font sizes scale with coefH; at coefH 1.5, 48 becomes 72.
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
		// The progress marker starts at mipunto 1, which is x = 0.83; each later waypoint moves it
		// right by a fixed step.
		mipunto = 1;
		float posicionRival = 0.83f + (mipunto - 1) * 0.0015463918f;
		Vector3 posicion = GameObject.Find("GUIrivalYo").transform.position;
		posicion.x = posicionRival;
		GameObject.Find("GUIrivalYo").transform.position = posicion;
	}

	/// <summary>
	/// Tries one random rival id and keeps it only if it is new and not the player's car; Awake
	/// calls it until three are kept.
	/// </summary>
	public virtual void azar()
	{
		// Random.Range on floats from 2 to 5.9, truncated to int, gives 2, 3, 4 or 5.
		int candidato = (int)UnityEngine.Random.Range(2f, 5.9f);
		// Rejects the player's car and ids already in slots 0 and 1; slot 2 is the last one
		// filled, so no further check is needed.
		if (!object.Equals(candidato, coches[0]) && !object.Equals(candidato, coches[1]) && candidato != global.coche)
		{
			coches[iC] = candidato;
			iC++;
		}
	}

	/// <summary>
	/// Slot 0 maps to way07, slot 1 to way14 and slot 2 to way21. The rival whose id sits in a slot
	/// (2 is Rival01 through 5 is Rival04) is moved onto that waypoint, turned 180 degrees about
	/// its own up axis and stopped.
	/// </summary>
	public virtual void actualizaRivales()
	{
		if (object.Equals(coches[0], 2))
		{
			GameObject.Find("Rival01").transform.position = GameObject.Find("way07").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("way07").transform.rotation;
			GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival01").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival01").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[0], 3))
		{
			GameObject.Find("Rival02").transform.position = GameObject.Find("way07").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("way07").transform.rotation;
			GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival02").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival02").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[0], 4))
		{
			GameObject.Find("Rival03").transform.position = GameObject.Find("way07").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("way07").transform.rotation;
			GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival03").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival03").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[0], 5))
		{
			GameObject.Find("Rival04").transform.position = GameObject.Find("way07").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("way07").transform.rotation;
			GameObject.Find("Rival04").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival04").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival04").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 2))
		{
			GameObject.Find("Rival01").transform.position = GameObject.Find("way14").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("way14").transform.rotation;
			GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival01").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival01").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 3))
		{
			GameObject.Find("Rival02").transform.position = GameObject.Find("way14").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("way14").transform.rotation;
			GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival02").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival02").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 4))
		{
			GameObject.Find("Rival03").transform.position = GameObject.Find("way14").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("way14").transform.rotation;
			GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival03").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival03").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 5))
		{
			GameObject.Find("Rival04").transform.position = GameObject.Find("way14").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("way14").transform.rotation;
			GameObject.Find("Rival04").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival04").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival04").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 2))
		{
			GameObject.Find("Rival01").transform.position = GameObject.Find("way21").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("way21").transform.rotation;
			GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival01").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival01").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 3))
		{
			GameObject.Find("Rival02").transform.position = GameObject.Find("way21").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("way21").transform.rotation;
			GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival02").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival02").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 4))
		{
			GameObject.Find("Rival03").transform.position = GameObject.Find("way21").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("way21").transform.rotation;
			GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival03").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival03").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 5))
		{
			GameObject.Find("Rival04").transform.position = GameObject.Find("way21").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("way21").transform.rotation;
			GameObject.Find("Rival04").transform.Rotate(Vector3.up * 180f, Space.Self);
			GameObject.Find("Rival04").GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("Rival04").GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		}
		// Four ids exist and three distinct ones are picked, so exactly one of the four rivals is
		// destroyed here.
		if (!object.Equals(coches[0], 2) && !object.Equals(coches[1], 2) && !object.Equals(coches[2], 2))
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rival01"));
		}
		if (!object.Equals(coches[0], 3) && !object.Equals(coches[1], 3) && !object.Equals(coches[2], 3))
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rival02"));
		}
		if (!object.Equals(coches[0], 4) && !object.Equals(coches[1], 4) && !object.Equals(coches[2], 4))
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
		}
		if (!object.Equals(coches[0], 5) && !object.Equals(coches[1], 5) && !object.Equals(coches[2], 5))
		{
			UnityEngine.Object.Destroy(GameObject.Find("Rival04"));
		}
	}

	/// <summary>
	/// Draws the speedometer needle every GUI pass and, while the race runs, moves the time bar and
	/// writes the clock.
	/// </summary>
	public virtual void OnGUI()
	{
		// The needle pivots on the dial centre with an angle of speed over velocidadMaxima times
		// 180, so 25 at a top speed of 50 turns it 90 degrees.
		float punteroX = Screen.width * 0.91f - 100f * coefH;
		float punteroY = 0f;
		float anguloAguja = Mathf.Abs(miVelocidadRelativa / velocidadMaxima * 180f);
		GUIUtility.RotateAroundPivot(anguloAguja, new Vector2(punteroX + 100f * coefH, punteroY + 100f * coefV));
		GUI.DrawTexture(new Rect(punteroX, punteroY, 200f * coefH, 200f * coefV), puntero);
		if (juego)
		{
			// The time bar slides from x = -0.2 to 0 as the clock goes from 0 to cronoNivel, then
			// stays at 0; at 127.5 s it sits at -0.1.
			float barra = -0.2f + global.crono / cronoNivel * 0.2f;
			if (barra > 0f)
			{
				barra = 0f;
			}
			Vector3 posicionBarra = GameObject.Find("GUIbarraTiempo").guiTexture.transform.position;
			posicionBarra.x = barra;
			GameObject.Find("GUIbarraTiempo").guiTexture.transform.position = posicionBarra;
			string textoCrono = global.crono.ToString();
			// The clock text is cut to five characters, so 12.34567 shows as 12.34.
			GameObject.Find("GUIcrono").guiText.text = textoCrono.Length > 5 ? textoCrono.Substring(0, 5) : textoCrono;
		}
	}

	/// <summary>
	/// Per frame: cockpit camera, end of slow motion, the driving step, the clock and countdown,
	/// gear choice, wheel animation and crash detection.
	/// </summary>
	public virtual void Update()
	{
		// Cockpit camera: it rolls toward the car's z angle in steps of 0.5 up to ±10 and slides
		// back as forward speed grows.
		if (flipCam == -1)
		{
			// Euler z runs from 0 to 360; values above 180 are shifted by -360 below so that a
			// roll to that side compares as negative.
			float inclinacion = transform.rotation.eulerAngles.z;
			if (!(inclinacion <= 0f) && !(inclinacion >= 180f))
			{
				if (!(inclinacion <= inclinaCam))
				{
					inclinaCam += 0.5f;
				}
				if (!(inclinaCam <= 10f))
				{
					inclinaCam = 10f;
				}
			}
			if (!(inclinacion >= 360f) && !(inclinacion <= 180f))
			{
				inclinacion -= 360f;
				if (!(inclinacion >= inclinaCam))
				{
					inclinaCam -= 0.5f;
				}
				if (!(inclinaCam >= -10f))
				{
					inclinaCam = -10f;
				}
			}
			Quaternion rotacionCam = cam2.transform.localRotation;
			Vector3 angulosCam = rotacionCam.eulerAngles;
			angulosCam.z = -inclinaCam;
			rotacionCam.eulerAngles = angulosCam;
			cam2.transform.localRotation = rotacionCam;
			Vector3 posicionCam = cam2.transform.localPosition;
			// At rest the camera sits at z = -0.4; at 30 forward it sits at -0.6.
			posicionCam.z = -0.4f - 0.2f * (relativeVelocity.z / 30f);
			cam2.transform.localPosition = posicionCam;
		}
		// Ends slow motion after 0.5 scaled seconds; Time.deltaTime is scaled, so at timeScale 0.2
		// that is about 2.5 real seconds.
		if (controlCLenta)
		{
			camaraLenta += Time.deltaTime;
			if (!(camaraLenta <= 0.5f))
			{
				GameObject.Find("GUIacelerador").guiTexture.enabled = true;
				GameObject.Find("GUIfreno").guiTexture.enabled = true;
				GameObject.Find("GUIreset").guiTexture.enabled = true;
				GameObject.Find("GUIexit").guiTexture.enabled = true;
				if (global.coche == 1)
				{
					GameObject.Find("GUIcamara").guiTexture.enabled = true;
				}
				Time.timeScale = 1f;
				// The physics step follows the time scale and is 0.03 at normal speed.
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				controlCLenta = false;
				GameObject.Find("mascaraMenu").guiTexture.enabled = false;
			}
		}
		// Order matters: velocity first, then grounding, drag, power and thrust. Power uses the
		// gear from the previous frame because CambioDeMarchas runs further down.
		if (juego)
		{
			relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
			DeterminaConduccionGiro();
			UpdateDrag();
			CalculateEnginePower();
			if (puedoConducir)
			{
				AplicaEmpuje();
			}
		}
		else
		{
			// After the race the car still coasts under drag but gets no thrust.
			relativeVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
			UpdateDrag();
		}
		if (juego)
		{
			// In slow motion the clock adds a fifth of the already scaled frame time.
			if (cronoFunciona)
			{
				if (!controlCLenta)
				{
					global.crono += Time.deltaTime;
				}
				else
				{
					global.crono += Time.deltaTime / 5f;
				}
				// Steps once per clock second past cronoAnterior. From the start line
				// cronoAnterior is cronoNivel, so with krono at 0 the first step comes just after
				// 256 s: -1 to -4 beep, and -5 plays the long beep, sets the clock to 600 and ends
				// the race.
				if (!(global.crono <= cronoAnterior + 1f))
				{
					krono--;
					cronoAnterior = global.crono;
					if (krono < 0)
					{
						if (krono == -5)
						{
							GetComponent<AudioSource>().PlayOneShot(biplong);
							global.crono = 600f;
							juego = false;
							cronoFunciona = false;
							StartCoroutine(finalizaJuego());
						}
						else
						{
							GetComponent<AudioSource>().PlayOneShot(bip);
						}
					}
				}
			}
			// Rollover resets are paused during slow motion.
			if (!controlCLenta)
			{
				VerificaVolcado();
			}
			CambioDeMarchas();
		}
		// Wheels update even after the race, so the car keeps animating as it coasts.
		ActualizaModeloRuedas();
		if (!controlCLenta)
		{
			// Speed drop since the last frame, with both speeds stored by CambioDeMarchas; a drop
			// above 20 counts as a crash.
			float deceleracion = rmiVelocidadRelativa - miVelocidadRelativa;
			if (!(deceleracion <= 20f))
			{
				disparaCamaraLenta();
			}
		}
		// The snow effect follows its marker, 2 units above it.
		GameObject.Find("Nieve").transform.position = GameObject.Find("gizmoNieve").transform.position + Vector3.up * 2f;
	}

	/// <summary>
	/// Handles the start line, the finish, waypoint progress and the ordered gates, all told apart
	/// by the trigger's name.
	/// </summary>
	public virtual void OnTriggerEnter(Collider disparador)
	{
		string nombre = disparador.gameObject.name;
		// Start line: destroyed so it fires once; it starts the clock from 0 and arms the
		// countdown at cronoNivel.
		if (nombre == "triggerSalida")
		{
			UnityEngine.Object.Destroy(GameObject.Find("triggerSalida"));
			cronoFunciona = true;
			global.iniciarCarrera = true;
			global.stop = true;
			cronoAnterior = cronoNivel;
			global.crono = 0f;
		}
		// Finish: hallegado is set only if time had not run out already; finalizaJuego starts
		// either way.
		if (nombre == "triggerLlegada")
		{
			UnityEngine.Object.Destroy(GameObject.Find("triggerLlegada"));
			if (juego)
			{
				GetComponent<AudioSource>().PlayOneShot(espectadores);
				cronoFunciona = false;
				juego = false;
				hallegado = true;
			}
			StartCoroutine(finalizaJuego());
		}
		// Characters 0 to 2 are the prefix and 3 to 4 the number. way23 gives mipunto 23 and a
		// marker at x = 0.83 + 22 × 0.0015463918 ≈ 0.864.
		string prefijo = nombre.Substring(0, 3);
		string numeroPunto = nombre.Substring(3, 2);
		if (prefijo == "way")
		{
			mipunto = int.Parse(numeroPunto);
			float posicionRival = 0.83f + (mipunto - 1) * 0.0015463918f;
			Vector3 posicion = GameObject.Find("GUIrivalYo").transform.position;
			posicion.x = posicionRival;
			GameObject.Find("GUIrivalYo").transform.position = posicion;
		}
		// Gates count only in order: a paso counts only when siguiente equals its number, and it
		// is then removed, plays a sound and shows the next number. A gate taken out of order is
		// ignored and stays in place.
		switch (nombre)
		{
		case "paso01":
			if (siguiente == 1)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso01"));
				siguiente = 2;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso02":
			if (siguiente == 2)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso02"));
				siguiente = 3;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso03":
			if (siguiente == 3)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso03"));
				siguiente = 4;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso04":
			if (siguiente == 4)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso04"));
				siguiente = 5;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso05":
			if (siguiente == 5)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso05"));
				siguiente = 6;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso06":
			if (siguiente == 6)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso06"));
				siguiente = 7;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso07":
			if (siguiente == 7)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso07"));
				siguiente = 8;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso08":
			if (siguiente == 8)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso08"));
				siguiente = 9;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso09":
			if (siguiente == 9)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso09"));
				siguiente = 10;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso10":
			if (siguiente == 10)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso10"));
				siguiente = 11;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso11":
			if (siguiente == 11)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso11"));
				siguiente = 12;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso12":
			if (siguiente == 12)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso12"));
				siguiente = 13;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso13":
			if (siguiente == 13)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso13"));
				siguiente = 14;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso14":
			if (siguiente == 14)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso14"));
				siguiente = 15;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso15":
			if (siguiente == 15)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso15"));
				siguiente = 16;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		case "paso16":
			if (siguiente == 16)
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso16"));
				// After the last gate siguiente is 17, which finalizaJuego reads as all gates
				// passed.
				siguiente = 17;
				GetComponent<AudioSource>().PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
			break;
		}
	}

	/// <summary>
	/// A hit on an object whose name starts with "Riv", at a relative speed above 30, triggers slow
	/// motion.
	/// </summary>
	public virtual void OnCollisionEnter(Collision colisionador)
	{
		string prefijo = colisionador.gameObject.name.Substring(0, 3);
		if (!(colisionador.relativeVelocity.magnitude <= 30f) && prefijo == "Riv")
		{
			disparaCamaraLenta();
		}
	}

	/// <summary>
	/// Hides the touch controls, stops the skid sound, plays the crash sound and slows time to 0.2
	/// with a matching physics step of 0.006. Update undoes this after 0.5 scaled seconds, and
	/// calling it again restarts that timer.
	/// </summary>
	public virtual void disparaCamaraLenta()
	{
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIexit").guiTexture.enabled = false;
		if (global.coche == 1)
		{
			GameObject.Find("GUIcamara").guiTexture.enabled = false;
		}
		sound.Skid(false, 0f);
		GetComponent<AudioSource>().PlayOneShot(explosion);
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		camaraLenta = 0f;
		controlCLenta = true;
		GameObject.Find("mascaraMenu").guiTexture.enabled = true;
	}

	public virtual void VerificaVolcado()
	{
		// A roll between 70 and 290 degrees counts as on its side or upside down; any upright
		// frame clears the timer.
		if (!(transform.localEulerAngles.z <= 70f) && !(transform.localEulerAngles.z >= 290f))
		{
			resetTimer += Time.deltaTime;
		}
		else
		{
			resetTimer = 0f;
		}
		if (!(resetTimer <= 2f))
		{
			// After more than 2 s, LookRotation with the current forward keeps the heading and
			// drops the roll; the car is lifted one unit and stopped, and engine power restarts
			// from 0.
			transform.rotation = Quaternion.LookRotation(transform.forward);
			transform.position += Vector3.up;
			GetComponent<Rigidbody>().velocity = Vector3.zero;
			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			resetTimer = 0f;
			currentEnginePower = 0f;
		}
	}

	/// <summary>
	/// Steers and spins the wheel models, then for each wheel raycasts the ground to place the
	/// model, read slip and hand the contact to that wheel's huellas method.
	/// </summary>
	public virtual void ActualizaModeloRuedas()
	{
		// bloqueo is worked out again each frame, before the rear huellas calls read it.
		bloqueo = false;
		anguloDireccion = GameObject.Find("gizmoRueda0").transform.localEulerAngles;
		// Steering narrows with speed: 25 degrees at rest, 12.5 at 25 and 0 at 50, times
		// posVolante.
		anguloDireccion.y = posVolante * (anguloGiroBajaVel - miVelocidadRelativa / velocidadMaxima * anguloGiroBajaVel);
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		Vector3 anguloVolante = transform.FindChild("volantePlano").transform.localEulerAngles;
		// The steering wheel turns four times the road wheel angle.
		anguloVolante.z = anguloDireccion.y * 4f;
		transform.FindChild("volantePlano").transform.localEulerAngles = anguloVolante;
		// Spin per frame in degrees: forward speed × 1.9 × frame time × 57.29578, the degrees in
		// one radian.
		Vector3 giroRueda = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
		GameObject.Find("WheelFL.2").transform.Rotate(giroRueda);
		GameObject.Find("WheelFR.2").transform.Rotate(giroRueda);
		// Braking above 5 forward locks the rear wheels: they stop spinning, and huellas2 and
		// huellas3 force a skid.
		if (!(relativeVelocity.z <= 5f) && posAcelerador == -1f)
		{
			bloqueo = true;
		}
		else
		{
			GameObject.Find("WheelRL.2").transform.Rotate(giroRueda);
			GameObject.Find("WheelRR.2").transform.Rotate(giroRueda);
		}
		float suspension = 0f;
		RaycastHit hitInfo;
		// For each wheel a ray is cast down from its gizmo over ruedaRadio + desplaza. Suspension
		// is the hit distance minus the radius, clamped to ±desplaza, and a miss hangs the wheel
		// at +desplaza. With desplaza 0.1, a hit at 0.45 gives 0.05 and a hit at 0.25 gives -0.1.
		wheel = GameObject.Find("gizmoRueda0").GetComponent(typeof(WheelCollider)) as WheelCollider;
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hitInfo, ruedaRadio + desplaza))
		{
			suspension = hitInfo.distance - ruedaRadio;
			if (!(suspension <= desplaza))
			{
				suspension = desplaza;
			}
			if (!(suspension >= -desplaza))
			{
				suspension = -desplaza;
			}
			wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hitInfo.point);
			groundSpeed = GameObject.Find("WheelFL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hitInfo.point;
			// Skid marks are skipped after the race and during slow motion.
			if (juego && !controlCLenta)
			{
				huellas0(hitInfo);
			}
		}
		else
		{
			// A wheel in the air ends its current mark, so the next contact starts a new one.
			if (lastSkidmark0 != -1)
			{
				lastSkidmark0 = -1;
			}
			suspension = desplaza;
		}
		// The cockpit camera bobs with the front left wheel by a fifth of its travel.
		if (global.coche == 1 && flipCam == -1)
		{
			Vector3 posicionCam = cam2.transform.localPosition;
			posicionCam.y = 1.16f + suspension / 5f;
			cam2.transform.localPosition = posicionCam;
		}
		// The wheel model goes down by suspension and moves outward as it compresses: left wheels
		// along -right, right wheels along +right, by (desplaza - suspension) × 0.3, which is 0.06
		// at full compression with desplaza 0.1.
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension - wheel.transform.right * ((desplaza - suspension) * 0.3f);
		wheel = GameObject.Find("gizmoRueda1").GetComponent(typeof(WheelCollider)) as WheelCollider;
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hitInfo, ruedaRadio + desplaza))
		{
			suspension = hitInfo.distance - ruedaRadio;
			if (!(suspension <= desplaza))
			{
				suspension = desplaza;
			}
			if (!(suspension >= -desplaza))
			{
				suspension = -desplaza;
			}
			wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hitInfo.point);
			groundSpeed = GameObject.Find("WheelFR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hitInfo.point;
			if (juego && !controlCLenta)
			{
				huellas1(hitInfo);
			}
		}
		else
		{
			if (lastSkidmark1 != -1)
			{
				lastSkidmark1 = -1;
			}
			suspension = desplaza;
		}
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension + wheel.transform.right * ((desplaza - suspension) * 0.3f);
		wheel = GameObject.Find("gizmoRueda2").GetComponent(typeof(WheelCollider)) as WheelCollider;
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hitInfo, ruedaRadio + desplaza))
		{
			suspension = hitInfo.distance - ruedaRadio;
			if (!(suspension <= desplaza))
			{
				suspension = desplaza;
			}
			if (!(suspension >= -desplaza))
			{
				suspension = -desplaza;
			}
			wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hitInfo.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hitInfo.point;
			// The rear wheels set the surface type used for skidding.
			if (hitInfo.transform.gameObject.name == "Terreno")
			{
				derrapeTipo = 1;
			}
			else
			{
				derrapeTipo = 2;
			}
			if (juego && !controlCLenta)
			{
				huellas2(hitInfo);
			}
		}
		else
		{
			// Losing contact on a rear wheel also stops the skid sound.
			if (lastSkidmark2 != -1)
			{
				lastSkidmark2 = -1;
				sound.Skid(false, 0f);
			}
			suspension = desplaza;
		}
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension - wheel.transform.right * ((desplaza - suspension) * 0.3f);
		wheel = GameObject.Find("gizmoRueda3").GetComponent(typeof(WheelCollider)) as WheelCollider;
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hitInfo, ruedaRadio + desplaza))
		{
			suspension = hitInfo.distance - ruedaRadio;
			if (!(suspension <= desplaza))
			{
				suspension = desplaza;
			}
			if (!(suspension >= -desplaza))
			{
				suspension = -desplaza;
			}
			wheelVelo = GetComponent<Rigidbody>().GetPointVelocity(hitInfo.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			contactoSuelo = hitInfo.point;
			if (hitInfo.transform.gameObject.name == "Terreno")
			{
				derrapeTipo = 1;
			}
			else
			{
				derrapeTipo = 2;
			}
			if (juego && !controlCLenta)
			{
				huellas3(hitInfo);
			}
		}
		else
		{
			if (lastSkidmark3 != -1)
			{
				lastSkidmark3 = -1;
				sound.Skid(false, 0f);
			}
			suspension = desplaza;
		}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension + wheel.transform.right * ((desplaza - suspension) * 0.3f);
	}

	/// <summary>
	/// Front left skid marks. While a mark is running, samples come at most every 0.02 s and only
	/// the timer grows between them; a new mark (index -1) is sampled at once.
	/// </summary>
	public virtual void huellas0(RaycastHit hit)
	{
		if (!(skidmarkTime[0] >= 0.02f) && lastSkidmark0 != -1)
		{
			skidmarkTime[0] += Time.deltaTime;
			return;
		}
		skidmarkTime[0] = 0f;
		// Sideways slip of the contact point: above 0.55 the mark continues from the last index,
		// otherwise it ends.
		velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
		if (!(velocidadDerrapeLateral <= minimoDerrape))
		{
			// The mark is raised 0.01 above the contact point, with slip as its strength.
			lastSkidmark0 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.01f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark0);
		}
		else
		{
			lastSkidmark0 = -1;
		}
	}

	/// <summary>
	/// Front right: the same as huellas0, using slot 1 of the timer and its own mark index.
	/// </summary>
	public virtual void huellas1(RaycastHit hit)
	{
		if (!(skidmarkTime[1] >= 0.02f) && lastSkidmark1 != -1)
		{
			skidmarkTime[1] += Time.deltaTime;
			return;
		}
		skidmarkTime[1] = 0f;
		velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
		if (!(velocidadDerrapeLateral <= minimoDerrape))
		{
			lastSkidmark1 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.01f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark1);
		}
		else
		{
			lastSkidmark1 = -1;
		}
	}

	/// <summary>
	/// Rear left: like huellas0, plus wheelspin, lock-up, smoke and skid sound.
	/// </summary>
	public virtual void huellas2(RaycastHit hit)
	{
		if (!(skidmarkTime[2] >= 0.02f) && lastSkidmark2 != -1)
		{
			skidmarkTime[2] += Time.deltaTime;
			return;
		}
		skidmarkTime[2] = 0f;
		velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
		// Full throttle below 5 forward counts as wheelspin: slip is forced to 0.8, above the 0.55
		// threshold, and the wheel model gets an extra 50 degrees of spin.
		if (posAcelerador == 1f && !(relativeVelocity.z >= 5f))
		{
			velocidadDerrapeLateral = 0.8f;
			GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50f);
		}
		// Locked rear wheels also skid at 0.8.
		if (bloqueo)
		{
			velocidadDerrapeLateral = 0.8f;
		}
		if (!(velocidadDerrapeLateral <= minimoDerrape))
		{
			Vector3 velocidadHumo = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
			// With a mark running, smoke is spread along the path since the last emission. With a
			// rate of 10, the last emission at 1.00 s and now 1.25 s, start 10 and end 12.5 round
			// up to 10 and 13, giving four particles at t = 0, 0.4, 0.8 and 1 (InverseLerp
			// clamps).
			if (lastSkidmark2 != -1)
			{
				float tasaEmision = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
				float inicioEmision = lastEmitTime2 * tasaEmision;
				float finEmision = Time.time * tasaEmision;
				int emisiones = Mathf.CeilToInt(finEmision) - Mathf.CeilToInt(inicioEmision);
				int primeraEmision = Mathf.CeilToInt(inicioEmision);
				for (int i = 0; i <= emisiones; i++)
				{
					float t = Mathf.InverseLerp(inicioEmision, finEmision, primeraEmision + i);
					// Size is scaled by slip × 0.1 clamped to 0.5–1, so a slip of 0.8 gives half
					// size.
					skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
				}
			}
			else
			{
				// The first puff of a new mark is a single, more opaque particle.
				skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
			}
			lastEmitPosition2 = contactoSuelo;
			lastEmitTime2 = Time.time;
			lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.01f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
			// Skid volume is slip × 0.3 capped at 1, which is 0.24 at a slip of 0.8.
			sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
		}
		else
		{
			// Grip is back: the mark ends and the sound stops.
			lastSkidmark2 = -1;
			sound.Skid(false, 0f);
		}
	}

	/// <summary>
	/// Rear right: the same as huellas2 with its own timer, mark index and emission state; either
	/// rear wheel regaining grip silences the shared skid sound.
	/// </summary>
	public virtual void huellas3(RaycastHit hit)
	{
		if (!(skidmarkTime[3] >= 0.02f) && lastSkidmark3 != -1)
		{
			skidmarkTime[3] += Time.deltaTime;
			return;
		}
		skidmarkTime[3] = 0f;
		velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
		if (posAcelerador == 1f && !(relativeVelocity.z >= 5f))
		{
			velocidadDerrapeLateral = 0.8f;
			GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50f);
		}
		if (bloqueo)
		{
			velocidadDerrapeLateral = 0.8f;
		}
		if (!(velocidadDerrapeLateral <= minimoDerrape))
		{
			Vector3 velocidadHumo = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
			if (lastSkidmark3 != -1)
			{
				float tasaEmision = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
				float inicioEmision = lastEmitTime3 * tasaEmision;
				float finEmision = Time.time * tasaEmision;
				int emisiones = Mathf.CeilToInt(finEmision) - Mathf.CeilToInt(inicioEmision);
				int primeraEmision = Mathf.CeilToInt(inicioEmision);
				for (int i = 0; i <= emisiones; i++)
				{
					float t = Mathf.InverseLerp(inicioEmision, finEmision, primeraEmision + i);
					skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
				}
			}
			else
			{
				skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1f), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
			}
			lastEmitPosition3 = contactoSuelo;
			lastEmitTime3 = Time.time;
			lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0f, 0.01f, 0f), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
			sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
		}
		else
		{
			lastSkidmark3 = -1;
			sound.Skid(false, 0f);
		}
	}

	public virtual void CambioDeMarchas()
	{
		// Keeps last frame's speed for the crash check in Update before storing this frame's.
		rmiVelocidadRelativa = miVelocidadRelativa;
		miVelocidadRelativa = relativeVelocity.z;
		marchaActual = 0;
		// The gear is the number of the first five shift speeds exceeded: at 20 forward, 11.25 and
		// 19.69 are passed, so gear 2. Reversing stays in gear 0.
		for (int i = 0; i < numeroDeCambios - 1; i++)
		{
			if (!(relativeVelocity.z <= velocidadesCambio[i]))
			{
				marchaActual = i + 1;
			}
		}
	}

	public virtual void UpdateDrag()
	{
		// Quadratic drag on each local axis, -v|v|, always against the motion.
		Vector3 arrastre = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		Vector3 fuerzaArrastre = Vector3.Scale(dragMultiplier, arrastre);
		// Sideways drag is scaled by velocidadMaxima over total speed, so it weighs more when the
		// car is slow.
		fuerzaArrastre.x *= velocidadMaxima / relativeVelocity.magnitude;
		// Below 5 sideways the drag becomes linear, -vx × dragMultiplier.x. At rest both total
		// speed and x are 0, so this branch replaces the scaled value.
		if (!(Mathf.Abs(relativeVelocity.x) >= 5f))
		{
			fuerzaArrastre.x = -relativeVelocity.x * dragMultiplier.x;
		}
		// The force is per unit mass, scaled by frame time and turned into world axes.
		GetComponent<Rigidbody>().AddForce(transform.TransformDirection(fuerzaArrastre) * GetComponent<Rigidbody>().mass * Time.deltaTime);
	}

	/// <summary>
	/// Moves current power toward the throttle and keeps it inside the current gear's band.
	/// </summary>
	public virtual void CalculateEnginePower()
	{
		// With no throttle, power falls 100 per second.
		if (posAcelerador == 0f)
		{
			currentEnginePower -= Time.deltaTime * 100f;
		}
		else
		{
			// Throttle along the motion raises power by 150 per second times a factor from
			// EvaluateNormPower that is large while power is low. Mathf.Sign returns 1 for 0, so
			// at rest only forward throttle counts as along the motion.
			if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador))
			{
				normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 1f;
				currentEnginePower += Time.deltaTime * 150f * EvaluateNormPower(normPower);
			}
			else
			{
				// Throttle against the motion drops power by 300 per second.
				currentEnginePower -= Time.deltaTime * 300f;
			}
		}
		// Power is held inside the band of the current gear: gear 0 is 0–330 and gear 2 is
		// 610–890.
		if (marchaActual == 0)
		{
			currentEnginePower = Mathf.Clamp(currentEnginePower, 0f, engineForceValues[0]);
		}
		else
		{
			currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
		}
		// Coasting forward overrides the band with engine braking of -10 × speed, for example -200
		// at 20.
		if (posAcelerador == 0f && !(relativeVelocity.z <= 0f))
		{
			currentEnginePower = -10f * relativeVelocity.z;
		}
	}

	/// <summary>
	/// Both flags start false each frame; a grounded front wheel allows steering and thrust, while
	/// the rear wheels only allow thrust.
	/// </summary>
	public virtual void DeterminaConduccionGiro()
	{
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider wheelCollider = Rueda0.GetComponent<Collider>() as WheelCollider;
		if (wheelCollider.isGrounded)
		{
			puedoGirar = true;
			puedoConducir = true;
		}
		wheelCollider = Rueda1.GetComponent<Collider>() as WheelCollider;
		if (wheelCollider.isGrounded)
		{
			puedoGirar = true;
			puedoConducir = true;
		}
		wheelCollider = Rueda2.GetComponent<Collider>() as WheelCollider;
		if (wheelCollider.isGrounded)
		{
			puedoConducir = true;
		}
		wheelCollider = Rueda3.GetComponent<Collider>() as WheelCollider;
		if (wheelCollider.isGrounded)
		{
			puedoConducir = true;
		}
	}

	public virtual void AplicaEmpuje()
	{
		FuerzaAceleracion = 0f;
		FuerzaFrenada = 0f;
		// Throttle along the motion pushes with current power in the throttle's direction.
		// Throttle against it brakes with the first band value, 330, toward the throttle side.
		// Both are per unit mass.
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador))
		{
			FuerzaAceleracion = Mathf.Sign(posAcelerador) * currentEnginePower * GetComponent<Rigidbody>().mass;
		}
		else
		{
			FuerzaFrenada = Mathf.Sign(posAcelerador) * engineForceValues[0] * GetComponent<Rigidbody>().mass;
		}
		// Scaled by frame time and the engine factor global.cvMotor.
		GetComponent<Rigidbody>().AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada) * global.cvMotor);
	}

	public virtual void SetupCajaCambios()
	{
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		// The literal tables replace the sized arrays; both have six entries, matching
		// numeroDeCambios, which CambioDeMarchas and CalculateEnginePower index by.
		velocidadesCambio = new float[6] { 11.25f, 19.69f, 26.01f, 30.76f, 34.32f, 36.9f };
		engineForceValues = new float[6] { 330f, 610f, 890f, 1170f, 1450f, 1630f };
	}

	public virtual void SetUpSkidmarks()
	{
		// Takes the scene's Skidmarks object and its particle emitter for smoke; if there is none,
		// only a log message is written.
		if (UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)))
		{
			skidmarks = UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)) as Skidmarks;
			skidSmoke = skidmarks.GetComponentInChildren(typeof(ParticleEmitter)) as ParticleEmitter;
		}
		else
		{
			Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		// One sample timer per wheel, at indexes 0 to 3.
		skidmarkTime = new float[4];
		for (int i = 0; i < skidmarkTime.Length; i++)
		{
			skidmarkTime[i] = 0f;
		}
	}

	/// <summary>
	/// Puts the four rivals and the named props to sleep; GameObject.Find returns null for a name
	/// it cannot find.
	/// </summary>
	public virtual void durmientes()
	{
		GameObject.Find("Rival01").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("Rival02").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("Rival03").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("Rival04").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("troncoCam01").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("troncoCam02").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("troncoCam03").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("troncoCam04").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("troncoCam05").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("troncoCam06").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("troncoCam07").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("tronco01").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("tronco02").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("tronco03").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("tronco04").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon001").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon002").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon003").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon004").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon005").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon006").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon011").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon012").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon013").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon014").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon015").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon016").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon017").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("topon018").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_incomp01").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_incomp02").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_incomp03").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_incomp07").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_incomp08").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_incomp09").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_incomp10").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_comp01").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_comp05").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("pretil_comp06").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("bidon01").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("bidon02").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("bidon03").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("bidon04").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("bidon05").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("vallaPeligro1").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("vallaPeligro2").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("vallaPeligro3").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel01").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel02").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel05").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel06").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel07").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel08").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel09").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel10").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel11").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel12").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel13").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel14").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel15").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartel16").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata01").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata02").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata05").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata06").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata07").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata08").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata09").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata10").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata11").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata12").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata13").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata14").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata15").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("cartelPata16").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("peña1").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("peña2").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("soporte_peña1").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("soporte_peña2").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("siloPatas").GetComponent<Rigidbody>().Sleep();
		GameObject.Find("siloAlmacen").GetComponent<Rigidbody>().Sleep();
	}

	/// <summary>
	/// Keeps in the scene only the body that matches global.coche (1 to 5) by destroying the other
	/// four; any other value destroys none.
	/// </summary>
	public virtual void defineNivel()
	{
		if (global.coche == 1)
		{
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 2)
		{
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 3)
		{
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 4)
		{
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (global.coche == 5)
		{
			UnityEngine.Object.Destroy(GameObject.Find("buggyMilitar"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyDeportivo"));
			UnityEngine.Object.Destroy(GameObject.Find("buggySubaru"));
			UnityEngine.Object.Destroy(GameObject.Find("buggyFuego"));
		}
	}

	/// <summary>
	/// The gain falls as power nears the top band: 10 at 0, 5.5 at 0.5 and 1 at 1, then 1.9 - 0.9n
	/// beyond that; the two lines meet at 1.
	/// </summary>
	public virtual float EvaluateNormPower(float normPower)
	{
		if (normPower >= 1f)
		{
			return 1.9f - normPower * 0.9f;
		}
		return 10f - normPower * 9f;
	}

	public virtual void proporcionesPantalla()
	{
		float ancho = Screen.width;
		float alto = Screen.height;
		// Ratio of the screen to 1280x720; 1920x1080 gives 1.5 and 1.5.
		coefH = 1f + (ancho - 1280f) / 1280f;
		coefV = 1f + (alto - 720f) / 720f;
		// The backdrop mask is sized with the unequal factors so that it fills the screen.
		Rect inset = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		inset.width = 1280f * coefH;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = inset;
		inset = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		inset.height = 720f * coefV;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = inset;
		GameObject.Find("mascaraMenu").guiTexture.enabled = false;
		// Both factors are rounded to two places, then set to the smaller one so elements keep
		// their shape; 1280x800 gives 1.0 and 1.11, and both become 1.0.
		coefH = Mathf.Round(coefH * 100f) / 100f;
		coefV = Mathf.Round(coefV * 100f) / 100f;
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
		// Gate counter font, 70 at 1280 wide.
		fSize = Mathf.CeilToInt(70 * coefH);
		GameObject.Find("siguiente").guiText.fontSize = fSize;
	}

	public virtual void Main()
	{
		// Gets the sound controller that the skid and crash code use.
		sound = GetComponent(typeof(SoundController09)) as SoundController09;
	}

	// el final de la carrera: resultado, mejor tiempo, progreso y vuelta al menú
	public virtual IEnumerator finalizaJuego ()
	{
		// Passes level 9, whether the finish was reached in time and whether all sixteen gates
		// were passed.
		return @global.finCarrera(9, hallegado, siguiente == 17, null, 0);
	}
}
