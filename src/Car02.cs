/*
 * Holds the car controller's fields used by its partial methods. The public static ones carry race
 * state that other code reads through Car02 without an instance, and that persists between scenes.
 */
using System;
using UnityEngine;

[System.Serializable]
public partial class Car02 : MonoBehaviour
{
	public float avance;
	[NonSerialized]
	public static bool juego = true;
	[NonSerialized]
	public static int mipunto;
	/// <summary>
	/// Wheel radius. ActualizaModeloRuedas casts rays of ruedaRadio + desplaza and clamps the
	/// clearance beyond this radius.
	/// </summary>
	private float ruedaRadio = 0.4f;
	public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1f);
	/// <summary>
	/// Overwritten with dragMultiplier.x in Start.
	/// </summary>
	private float initialDragMultiplierX = 10f;
	private bool humo;
	private WheelCollider wheel;
	public Transform centroDeMasa;
	public float velocidadMaxima = 50;
	private int numeroDeCambios = 6;
	public int anguloGiroBajaVel = 25;
	private float resetTimer;
	private float[] engineForceValues;
	private float[] velocidadesCambio;
	public float currentEnginePower;
	private int marchaActual;
	private Skidmarks skidmarks;
	private ParticleEmitter skidSmoke;
	private float[] skidmarkTime;
	/// <summary>
	/// Index of the current skid mark for each wheel, or -1 while none is in progress. It is reset
	/// to -1 when that wheel leaves the ground.
	/// </summary>
	private int lastSkidmark0 = -1;
	private int lastSkidmark1 = -1;
	private int lastSkidmark2 = -1;
	private int lastSkidmark3 = -1;
	private float velocidadDerrapeLateral;
	private float minimoDerrape = 0.55f;
	private Vector3 lastEmitPosition0;
	private float lastEmitTime0;
	private Vector3 lastEmitPosition1;
	private float lastEmitTime1;
	private Vector3 lastEmitPosition2;
	private float lastEmitTime2;
	private Vector3 lastEmitPosition3;
	private float lastEmitTime3;
	private SoundController02 sound;
	public AudioClip explosion;
	public AudioClip espectadores;
	public AudioClip bip;
	public AudioClip biplong;
	public AudioClip arco;
	[NonSerialized]
	public static bool cronoFunciona;
	private bool puedoGirar;
	private bool puedoConducir;
	[NonSerialized]
	public static int derrapeTipo;
	private float cronoNivel;
	private int flipDerrape;
	public Vector3 relativeVelocity = Vector3.zero;
	private GameObject Rueda0;
	private GameObject Rueda1;
	private GameObject Rueda2;
	private GameObject Rueda3;
	private int krono;
	private int reintento;
	private float velAnterior;
	public Texture puntero;
	[NonSerialized]
	public static float miVelocidadRelativa;
	private float rmiVelocidadRelativa;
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
	private float coefH;
	private float coefV;
	private int fSize;
	private float camaraLenta;
	[NonSerialized]
	public static bool controlCLenta;
	private bool aCampeonato;
	[NonSerialized]
	public static float posAcelerador;
	[NonSerialized]
	public static float posVolante;
	private Vector3 wheelVelo;
	private Vector3 groundSpeed;
	public Vector3 contactoSuelo;
	private float rinclinacion;
	private Transform posOriginal;
	private float inc;
	/// <summary>
	/// Suspension travel limit, set in Start to 0.1 for car 1 and 0.08 otherwise.
	/// </summary>
	private float desplaza;
	/// <summary>
	/// Rival ids from 2 to 5 chosen by azar. iC is the next free slot, and Awake stops filling at
	/// 2.
	/// </summary>
	private int[] coches;
	private int iC;
	public GameObject cam2;
	[NonSerialized]
	public static float inclinaCam;
	[NonSerialized]
	public static float alejaCam;
	[NonSerialized]
	public static int flipCam;
	private int alturaCam;
	private float cronoAnterior;
	/// <summary>
	/// Number of the next gate expected; paso01 to paso05 advance it only in order.
	/// </summary>
	private int siguiente;
	private bool hallegado;
	[NonSerialized]
	public static string salvadoCadena;
	[NonSerialized]
	public static int salvadoInd;
	/// <summary>
	/// Ghost sample buffer of 7500 floats allocated in Awake. FixedUpdate samples only while
	/// salvadoInd + 36 stays inside it.
	/// </summary>
	[NonSerialized]
	public static float[] salvadoValores;
	/// <summary>
	/// Toggled on each FixedUpdate while the timer runs, so actualizaYo runs on every second
	/// physics step.
	/// </summary>
	private int flip;
	[NonSerialized]
	public static float salvado;
	[NonSerialized]
	public static int flipfantasma;
}
