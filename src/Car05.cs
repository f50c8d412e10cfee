/*
 * Drives the player's car in one race level of a Unity game. It scales the touch HUD to the
 * screen, places two randomly chosen rival cars, and each frame turns the pedal and steering
 * values (held in public static fields that this class only reads) into engine, brake and drag
 * forces on the rigidbody. Update runs the race clock, gear choice, roll-over recovery and slow
 * motion, while FixedUpdate applies forces and, after the start trigger, samples the car's pose
 * into a static buffer on every second physics step. ActualizaModeloRuedas raycasts under each
 * wheel to place the wheel meshes and feeds the huellas methods, which draw skid marks and smoke
 * and play the skid sound. Trigger entries start the clock and advance checkpoints and the
 * position marker; the finish or an expired countdown ends the race through global.finCarrera.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class Car05 : MonoBehaviour
{
    public float avance;

    /// <summary>
    /// Index of the last waypoint trigger touched, parsed from the two digits after the "way"
    /// prefix. It starts at 1 and sets the x position of the GUIrivalYo marker.
    /// </summary>
    [NonSerialized]
    public static int mipunto;

    /// <summary>
    /// Wheel radius for the wheel raycasts: each ray is ruedaRadio + desplaza long, and hit
    /// distance minus this radius gives the suspension offset.
    /// </summary>
    private float ruedaRadio = 0.4f;

    private bool humo;

    /// <summary>
    /// True only from the start trigger until the race ends by finish or timeout. While it is true
    /// the race clock advances and FixedUpdate records poses.
    /// </summary>
    [NonSerialized]
    public static bool cronoFunciona;

    /// <summary>
    /// Surface kind under the rear wheels: 1 when the hit object is named Terreno, 2 otherwise. The
    /// rear-right wheel is tested last, so its result is the one kept each frame.
    /// </summary>
    [NonSerialized]
    public static int derrapeTipo;

    /// <summary>
    /// Time limit in seconds, set to 135 in Start. The time bar fills over this span, and countdown
    /// steps begin once the clock passes it by one second.
    /// </summary>
    private float cronoNivel;

    /// <summary>
    /// Countdown steps after the limit. It starts at the int default 0, drops by one each clock
    /// second past the limit, and the race ends when it reaches -5.
    /// </summary>
    private int krono;

    private int reintento;

    private float velAnterior;

    /// <summary>
    /// Wheel gizmo objects that hold the WheelColliders. 0 and 1 are the steered front wheels; 2
    /// and 3 are the rear wheels, which also drive the skid smoke and sound.
    /// </summary>
    private GameObject Rueda0;

    private GameObject Rueda1;

    private GameObject Rueda2;

    private GameObject Rueda3;

    /// <summary>
    /// Scaled time spent in the current slow-motion spell. disparaCamaraLenta resets it, and Update
    /// compares it with 0.5.
    /// </summary>
    private float camaraLenta;

    /// <summary>
    /// True while slow motion is active. In that state the touch controls are hidden, the race
    /// clock slows, and roll-over checks, the speed-drop trigger and skid marks are skipped.
    /// </summary>
    [NonSerialized]
    public static bool controlCLenta;

    private bool aCampeonato;

    /// <summary>
    /// Pedal input. The code tests for 1 (accelerate), -1 (brake or reverse) and 0 (no pedal), and
    /// its sign decides between driving force and braking force.
    /// </summary>
    [NonSerialized]
    public static float posAcelerador;

    /// <summary>
    /// Steering input that scales the front wheel angle in ActualizaModeloRuedas. At 1 the wheels
    /// turn the full angle allowed at the current speed.
    /// </summary>
    [NonSerialized]
    public static float posVolante;

    /// <summary>
    /// Per-axis factors for the local drag force in UpdateDrag: x sideways, y vertical, z along the
    /// car.
    /// </summary>
    public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1f);

    private float initialDragMultiplierX = 10f;

    private WheelCollider wheel;

    public Transform centroDeMasa;

    /// <summary>
    /// Speed that serves as the scale for the speedometer needle (180 degrees at this speed), for
    /// the sideways drag factor and for the steering angle, which shrinks with speed.
    /// </summary>
    public float velocidadMaxima = 50;

    /// <summary>
    /// Number of gears. It sizes the gear tables and limits the upshift loop to numeroDeCambios - 1
    /// thresholds, so marchaActual runs from 0 to 5.
    /// </summary>
    private int numeroDeCambios = 6;

    /// <summary>
    /// Front wheel angle in degrees at standstill. It falls linearly to 0 at velocidadMaxima.
    /// </summary>
    public int anguloGiroBajaVel = 25;

    /// <summary>
    /// Seconds the car has spent rolled past 70 degrees. Above 2, VerificaVolcado rights the car.
    /// </summary>
    private float resetTimer;

    /// <summary>
    /// Per-gear power limits. Gear n clamps power between entries n-1 and n, and the last entry
    /// normalizes power for EvaluateNormPower.
    /// </summary>
    private float[] engineForceValues;

    /// <summary>
    /// Forward speeds at which gears begin. CambioDeMarchas counts how many of the first five the
    /// car exceeds.
    /// </summary>
    private float[] velocidadesCambio;

    /// <summary>
    /// Engine power carried between physics steps. CalculateEnginePower raises or lowers it and
    /// AplicaEmpuje turns it into force; it goes negative while coasting forward, which gives
    /// engine braking.
    /// </summary>
    public float currentEnginePower;

    private int marchaActual;

    /// <summary>
    /// Scene-wide skid mark drawer and, below, its child particle emitter. SetUpSkidmarks finds
    /// both once, and all four wheels share them.
    /// </summary>
    private Skidmarks skidmarks;

    private ParticleEmitter skidSmoke;

    /// <summary>
    /// Per-wheel timers that limit skid checks to one every 0.02 s while a mark is being drawn.
    /// </summary>
    private float[] skidmarkTime;

    /// <summary>
    /// Index of the last skid mark segment for each wheel, passed back to AddSkidMark so the next
    /// segment joins it. -1 means no mark is in progress, so the next one starts fresh.
    /// </summary>
    private int lastSkidmark0 = -1;

    private int lastSkidmark1 = -1;

    private int lastSkidmark2 = -1;

    private int lastSkidmark3 = -1;

    /// <summary>
    /// Scratch value: sideways ground speed of the wheel being processed, overwritten by each
    /// huellas call.
    /// </summary>
    private float velocidadDerrapeLateral;

    /// <summary>
    /// Sideways speed a wheel must exceed before any skid mark, smoke or skid sound is produced.
    /// </summary>
    private float minimoDerrape = 0.55f;

    /// <summary>
    /// Last smoke position and time for each wheel. Only the rear wheels (2 and 3) read them, to
    /// spread particles along the path since the previous emission.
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
    /// Sound controller fetched in Main. Every skid sound call and the slow-motion trigger go
    /// through it.
    /// </summary>
    private SoundController05 sound;

    public AudioClip explosion;

    public AudioClip espectadores;

    public AudioClip bip;

    public AudioClip biplong;

    public AudioClip arco;

    /// <summary>
    /// Set each physics step from the WheelColliders: steering needs a grounded front wheel, and
    /// driving needs any grounded wheel. AplicaEmpuje runs only when puedoConducir is true.
    /// </summary>
    private bool puedoGirar;

    private bool puedoConducir;

    private int flipDerrape;

    /// <summary>
    /// Rigidbody velocity in the car's local frame, refreshed each FixedUpdate. z is forward speed
    /// and x is sideways slip.
    /// </summary>
    public Vector3 relativeVelocity = Vector3.zero;

    public Texture puntero;

    /// <summary>
    /// Forward speed copied from relativeVelocity.z in CambioDeMarchas. rmiVelocidadRelativa keeps
    /// the previous frame's value so Update can detect a sudden drop.
    /// </summary>
    [NonSerialized]
    public static float miVelocidadRelativa;

    private float rmiVelocidadRelativa;

    /// <summary>
    /// Force terms rebuilt in each AplicaEmpuje call; only one of the two is non-zero per call.
    /// </summary>
    private float FuerzaAceleracion;

    private float FuerzaFrenada;

    private float accelerationTimer;

    private float normPower;

    public float anguloGiroAct;

    public float miRadioDeGiro;

    public Vector3 anguloDireccion;

    /// <summary>
    /// True when the rear wheels are shown locked, which happens when braking above forward speed
    /// 5. The rear huellas methods then force a skid.
    /// </summary>
    public bool bloqueo;

    public bool tocaSuelo;

    public float miGiro;

    /// <summary>
    /// Screen scale factors relative to a 1280 by 720 layout. After proporcionesPantalla both hold
    /// the smaller ratio, so HUD elements keep their proportions.
    /// </summary>
    private float coefH;

    private float coefV;

    private int fSize;

    /// <summary>
    /// Scratch values from the wheel just raycast: the ground point velocity, that velocity in the
    /// wheel mesh's frame, and the contact point. Each wheel overwrites them right before calling
    /// its huellas method, which reads them.
    /// </summary>
    private Vector3 wheelVelo;

    private Vector3 groundSpeed;

    public Vector3 contactoSuelo;

    private float rinclinacion;

    private Transform posOriginal;

    private float inc;

    /// <summary>
    /// Suspension travel limit in both directions, also the extra ray length: 0.1 for car 1 and
    /// 0.08 for the others.
    /// </summary>
    private float desplaza;

    /// <summary>
    /// The two rival car numbers (2 to 5) drawn in Awake; iC counts the filled slots.
    /// </summary>
    private int[] coches;

    private int iC;

    /// <summary>
    /// Camera transform that is tilted, and moved with speed and suspension, when flipCam is -1.
    /// </summary>
    public GameObject cam2;

    /// <summary>
    /// Camera roll in degrees, kept between -10 and 10 by Update.
    /// </summary>
    [NonSerialized]
    public static float inclinaCam;

    [NonSerialized]
    public static float alejaCam;

    /// <summary>
    /// Camera mode flag. The tilt, distance and suspension-height camera effects apply only when it
    /// is -1.
    /// </summary>
    [NonSerialized]
    public static int flipCam;

    private int alturaCam;

    /// <summary>
    /// Clock value at the last countdown step. The start trigger sets it to cronoNivel, so no step
    /// happens until the clock passes cronoNivel + 1.
    /// </summary>
    private float cronoAnterior;

    /// <summary>
    /// Number of the next checkpoint the car must pass. Gates count only in order, and 9 means all
    /// eight were passed.
    /// </summary>
    private int siguiente;

    /// <summary>
    /// True only when the race ended by reaching the finish while still in play.
    /// </summary>
    private bool hallegado;

    [NonSerialized]
    public static string salvadoCadena;

    [NonSerialized]
    public static int salvadoInd;

    /// <summary>
    /// Recorded poses, six floats per sample (position x, y, z, then Euler x, y, z), starting at
    /// index 1. salvadoInd is the next free index.
    /// </summary>
    [NonSerialized]
    public static float[] salvadoValores;

    /// <summary>
    /// Switches between 1 and -1 on each physics step while the clock runs, so only every second
    /// step is recorded.
    /// </summary>
    private int flip;

    /// <summary>
    /// Value stored under the PlayerPrefs key salvado05. Awake replaces anything outside 5 to 900
    /// with 999.99.
    /// </summary>
    [NonSerialized]
    public static float salvado;

    [NonSerialized]
    public static int flipfantasma;

    /// <summary>
    /// True while the race is in play. It is cleared on finish or timeout, after which FixedUpdate
    /// applies only drag.
    /// </summary>
    [NonSerialized]
    public static bool juego = true;

    /// <summary>
    /// Runs before Start: reads the stored value, prepares the recording buffer, and picks and
    /// places the rivals.
    /// </summary>
    public virtual void Awake()
    {
        salvado = PlayerPrefs.GetFloat("salvado05");
        // A stored value under 5 or over 900 is treated as no usable record: the GUIfantasma
        // button is hidden, the enemigo object is destroyed, and 999.99 is written back so later
        // loads take the same path.
        if (salvado < 5f || (salvado > 900f))
        {
            GameObject.Find("GUIfantasma").guiTexture.enabled = false;
            UnityEngine.Object.Destroy(GameObject.Find("enemigo"));
            PlayerPrefs.SetFloat("salvado05", 999.99f);
            salvado = 999.99f;
        }
        // 14000 floats hold 2328 six-value samples starting at index 1 before FixedUpdate's
        // headroom check stops recording.
        salvadoValores = new float[14000];
        salvadoInd = 1;
        flip = 1;
        flipfantasma = 1;
        coches = new int[3];
        // Calls azar until two distinct rivals are stored. A rejected draw leaves iC unchanged, so
        // the loop simply draws again.
        for (iC = 0; ; )
        {
            azar();
            if (iC >= 2)
            {
                break;
            }
        }
        // Needs both slots filled, because it moves and destroys rival objects according to the
        // numbers in coches.
        actualizaRivales();
    }

    public virtual void Start()
    {
        // 135 is the level's time limit; OnGUI also uses it to scale the time bar.
        cronoNivel = 135;
        Application.targetFrameRate = 30;
        juego = true;
        // Destroys the car bodies that global.coche did not choose, before the HUD setup runs.
        defineNivel();
        cronoFunciona = false;
        flipDerrape = 1;
        derrapeTipo = 1;
        siguiente = 1;
        hallegado = false;
        // The siguiente text shows the next checkpoint number, starting at 1.
        GameObject.Find("siguiente").guiText.text = siguiente.ToString();
        // Car 1 gets 0.1 of suspension travel and keeps its driver and steering wheel visible. The
        // other cars use 0.08 and hide those three child renderers.
        if (global.coche == 1)
        {
            desplaza = 0.1f;
        }
        else
        {
            desplaza = 0.08f;
            this.transform.FindChild("conductor").renderer.enabled = false;
            this.transform.FindChild("casco").renderer.enabled = false;
            this.transform.FindChild("volantePlano").renderer.enabled = false;
        }
        Car05.inclinaCam = 0;
        Car05.alejaCam = 0;
        alturaCam = 0;
        Car05.controlCLenta = false;
        // Must run before any HUD sizing below, because coefH and coefV stay 0 until it sets them.
        proporcionesPantalla();
        // The clock starts at 0 and stays there until the start trigger sets cronoFunciona.
        global.crono = 0;
        accelerationTimer = Time.time;
        Rueda0 = GameObject.Find("gizmoRueda0");
        Rueda1 = GameObject.Find("gizmoRueda1");
        Rueda2 = GameObject.Find("gizmoRueda2");
        Rueda3 = GameObject.Find("gizmoRueda3");
        // Center of mass taken from the centroDeMasa child, in the rigidbody's local space.
        this.rigidbody.centerOfMass = centroDeMasa.localPosition;
        // Both gear tables must exist before the first Update and FixedUpdate, because
        // CambioDeMarchas and CalculateEnginePower index them.
        SetupCajaCambios();
        SetUpSkidmarks();
        initialDragMultiplierX = dragMultiplier.x;
        // Puts the listed props to sleep so they rest until something hits them.
        durmientes();
        Car05.miVelocidadRelativa = 0;
        rmiVelocidadRelativa = 0;
        GameObject.Find("luzFrenosA").renderer.enabled = false;
        GameObject.Find("luzFrenosB").renderer.enabled = false;
        // Rect is a struct, so each pixelInset is read, changed and written back. Each HUD element
        // gets its 1280 by 720 size times coefH or coefV; at 1920 by 1080 both factors are 1.5, so
        // the rival marker becomes 7.5 by 18 pixels.
        Rect rect = GameObject.Find("GUIrival1").guiTexture.pixelInset;
        rect.width = 5 * coefH;
        GameObject.Find("GUIrival1").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIrival1").guiTexture.pixelInset;
        rect.height = 12 * coefV;
        GameObject.Find("GUIrival1").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIrival2").guiTexture.pixelInset;
        rect.width = 5 * coefH;
        GameObject.Find("GUIrival2").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIrival2").guiTexture.pixelInset;
        rect.height = 12 * coefV;
        GameObject.Find("GUIrival2").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
        rect.width = 5 * coefH;
        GameObject.Find("GUIrivalYo").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
        rect.height = 12 * coefV;
        GameObject.Find("GUIrivalYo").guiTexture.pixelInset = rect;
        // The accelerator and brake pads are faint touch areas (alpha 0.2) of 170 by 260 base
        // pixels; the accelerator is shifted left by its own width.
        GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
        rect = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
        rect.width = 170 * coefH;
        GameObject.Find("GUIacelerador").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
        rect.height = 260 * coefV;
        GameObject.Find("GUIacelerador").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
        rect.x = -170 * coefH;
        GameObject.Find("GUIacelerador").guiTexture.pixelInset = rect;
        GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
        rect = GameObject.Find("GUIfreno").guiTexture.pixelInset;
        rect.width = 170 * coefH;
        GameObject.Find("GUIfreno").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIfreno").guiTexture.pixelInset;
        rect.height = 260 * coefV;
        GameObject.Find("GUIfreno").guiTexture.pixelInset = rect;
        GameObject.Find("GUIexit").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
        rect = GameObject.Find("GUIexit").guiTexture.pixelInset;
        rect.width = 160 * coefH;
        GameObject.Find("GUIexit").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIexit").guiTexture.pixelInset;
        rect.height = 80 * coefV;
        GameObject.Find("GUIexit").guiTexture.pixelInset = rect;
        GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
        rect = GameObject.Find("GUIreset").guiTexture.pixelInset;
        rect.width = 100 * coefH;
        GameObject.Find("GUIreset").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIreset").guiTexture.pixelInset;
        rect.height = 100 * coefV;
        GameObject.Find("GUIreset").guiTexture.pixelInset = rect;
        GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
        rect = GameObject.Find("GUIcamara").guiTexture.pixelInset;
        rect.width = 100 * coefH;
        GameObject.Find("GUIcamara").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIcamara").guiTexture.pixelInset;
        rect.height = 100 * coefV;
        GameObject.Find("GUIcamara").guiTexture.pixelInset = rect;
        GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        rect = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
        rect.width = 100 * coefH;
        GameObject.Find("GUIfantasma").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
        rect.height = 100 * coefV;
        GameObject.Find("GUIfantasma").guiTexture.pixelInset = rect;
        // The camera button appears only for car 1, matching the other coche == 1 checks that
        // enable and disable it.
        if (global.coche == 1)
        {
            GameObject.Find("GUIcamara").SetActive(true);
        }
        else
        {
            GameObject.Find("GUIcamara").SetActive(false);
        }
        rect = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
        rect.width = 200 * coefH;
        GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
        rect.height = 200 * coefV;
        GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
        rect.x = -100 * coefH;
        GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
        rect.y = -200 * coefV;
        GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
        rect.width = 256 * coefH;
        GameObject.Find("GUImarcador1").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
        rect.height = 64 * coefV;
        GameObject.Find("GUImarcador1").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
        rect.width = 256 * coefH;
        GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
        rect.height = 16 * coefV;
        GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIplaca").guiTexture.pixelInset;
        rect.width = 512 * coefH;
        GameObject.Find("GUIplaca").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIplaca").guiTexture.pixelInset;
        rect.height = 200 * coefV;
        GameObject.Find("GUIplaca").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIplaca").guiTexture.pixelInset;
        // Uses coefV for x. After proporcionesPantalla coefH equals coefV, so this matches the
        // width scale: at 1.5, -384 centers a plate 768 pixels wide.
        rect.x = -256 * coefV;
        GameObject.Find("GUIplaca").guiTexture.pixelInset = rect;
        rect = GameObject.Find("GUIplaca").guiTexture.pixelInset;
        rect.y = -100 * coefV;
        GameObject.Find("GUIplaca").guiTexture.pixelInset = rect;
        GameObject.Find("GUIplaca").guiTexture.enabled = false;
        // Font sizes are rounded up: at coefH 0.8, 48 gives 38.4, which becomes 39.
        fSize = Mathf.CeilToInt(48 * coefH);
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
        // Puts the GUIrivalYo marker at x = 0.83 for waypoint 1. Each later waypoint moves it
        // right by 0.0026785715 in viewport units.
        mipunto = 1;
        float posX = 0.83f + (mipunto - 1) * 0.0026785715f;
        Vector3 vv = GameObject.Find("GUIrivalYo").transform.position;
        vv.x = posX;
        GameObject.Find("GUIrivalYo").transform.position = vv;
    }

    /// <summary>
    /// Draws one rival number and keeps it only if it differs from both slots and from the player's
    /// car. Random.Range with floats returns 2 to 5.9 and the int cast truncates, so the result is
    /// 2 to 5. Empty slots hold 0, which no draw can match.
    /// </summary>
    public virtual void azar()
    {
        int x = (int)UnityEngine.Random.Range(2f, 5.9f);
        if (x != coches[0] && x != coches[1] && x != global.coche)
        {
            coches[iC] = x;
            iC++;
        }
    }

    /// <summary>
    /// Maps rival numbers 2 to 5 to Rival01 to Rival04. The rival in slot 0 goes to gizmoRival01
    /// and the one in slot 1 to gizmoRival02, both with motion cleared, and every Rival whose
    /// number was not drawn is destroyed. For example, coches = {4, 2} places Rival03 and Rival01
    /// and destroys Rival02 and Rival04.
    /// </summary>
    public virtual void actualizaRivales()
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
        if (coches[1] == 2)
        {
            GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival02").transform.position;
            GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
            GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
            GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
        }
        if (coches[1] == 3)
        {
            GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival02").transform.position;
            GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
            GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
            GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
        }
        if (coches[1] == 4)
        {
            GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival02").transform.position;
            GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
            GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
            GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
        }
        if (coches[1] == 5)
        {
            GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival02").transform.position;
            GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
            GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
            GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
        }
        if (coches[0] != 2 && coches[1] != 2)
        {
            UnityEngine.Object.Destroy(GameObject.Find("Rival01"));
        }
        if (coches[0] != 3 && coches[1] != 3)
        {
            UnityEngine.Object.Destroy(GameObject.Find("Rival02"));
        }
        if (coches[0] != 4 && coches[1] != 4)
        {
            UnityEngine.Object.Destroy(GameObject.Find("Rival03"));
        }
        if (coches[0] != 5 && coches[1] != 5)
        {
            UnityEngine.Object.Destroy(GameObject.Find("Rival04"));
        }
    }

    /// <summary>
    /// Draws the speedometer needle with immediate-mode GUI and, while in play, moves the time bar
    /// and writes the clock text.
    /// </summary>
    public virtual void OnGUI()
    {
        // The needle pivots on the center of a scaled 200 by 200 square near the right edge. Its
        // angle is forward speed over velocidadMaxima times 180, so 25 out of 50 gives 90 degrees.
        float x = Screen.width * 0.91f - 100 * coefH;
        float y = 0;
        float z = Mathf.Abs(Car05.miVelocidadRelativa / velocidadMaxima * 180f);
        GUIUtility.RotateAroundPivot(z, new Vector2(x + 100 * coefH, y + 100 * coefV));
        GUI.DrawTexture(new Rect(x, y, 200 * coefH, 200 * coefV), puntero);
        if (Car05.juego)
        {
            // Bar x goes from -0.2 at clock 0 to 0 at cronoNivel and stays at 0 after that; at
            // 67.5 s of 135 it is -0.1.
            float barra = -0.2f + (@global.crono / cronoNivel * 0.2f);
            if (!(barra <= 0))
            {
                barra = 0;
            }
            Vector3 vv = GameObject.Find("GUIbarraTiempo").guiTexture.transform.position;
            vv.x = barra;
            GameObject.Find("GUIbarraTiempo").guiTexture.transform.position = vv;
            string tiempo = @global.crono.ToString();
            // Keeps at most five characters of the clock's default float text, so 12.3456 shows as
            // 12.34.
            GameObject.Find("GUIcrono").guiText.text = tiempo.Substring(0, Mathf.Min(5, tiempo.Length));
        }
    }

    public virtual void Update()
    {
        float angulo;
        // Camera tilt mode. Roll between 0 and 180 can only raise inclinaCam, by 0.5 per frame
        // while the roll exceeds it. Roll between 180 and 360 is shifted to negative and can only
        // lower it. Both directions are capped at 10 degrees, and the camera gets the opposite
        // roll.
        if (Car05.flipCam == -1)
        {
            angulo = this.transform.rotation.eulerAngles.z;
            if (!(angulo <= 0) && !(angulo >= 180))
            {
                if (!(angulo <= Car05.inclinaCam))
                {
                    Car05.inclinaCam += 0.5f;
                }
                if (!(Car05.inclinaCam <= 10))
                {
                    Car05.inclinaCam = 10;
                }
            }
            if (!(angulo >= 360) && !(angulo <= 180))
            {
                angulo -= 360;
                if (!(angulo >= Car05.inclinaCam))
                {
                    Car05.inclinaCam -= 0.5f;
                }
                if (!(Car05.inclinaCam >= -10))
                {
                    Car05.inclinaCam = -10;
                }
            }
            float z = -Car05.inclinaCam;
            Quaternion localRotation = this.cam2.transform.localRotation;
            Vector3 eulerAngles = localRotation.eulerAngles;
            eulerAngles.z = z;
            localRotation.eulerAngles = eulerAngles;
            this.cam2.transform.localRotation = localRotation;
            // The camera pulls back with forward speed: speed 0 gives z = -0.4 and speed 30 gives
            // -0.6.
            float distancia = -0.4f - (0.2f * (relativeVelocity.z / 30));
            Vector3 vv = this.cam2.transform.localPosition;
            vv.z = distancia;
            this.cam2.transform.localPosition = vv;
        }
        // Slow motion ends once 0.5 s of scaled time has passed, which is about 2.5 real seconds
        // at time scale 0.2. The controls return and the physics step goes back to 0.03 s.
        if (Car05.controlCLenta)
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
                // The physics step is tied to the time scale, so the number of physics steps per
                // real second is the same in and out of slow motion.
                Time.fixedDeltaTime = 0.03f * Time.timeScale;
                Car05.controlCLenta = false;
                GameObject.Find("mascaraMenu").guiTexture.enabled = false;
            }
        }
        if (Car05.juego)
        {
            if (Car05.cronoFunciona)
            {
                if (!Car05.controlCLenta)
                {
                    @global.crono += Time.deltaTime;
                }
                else
                {
                    // In slow motion the clock gains only a fifth of the frame time.
                    @global.crono += Time.deltaTime / 5;
                }
                // Once per clock second after the limit, krono drops. With cronoNivel 135: past
                // 136 it becomes -1 and a short beep plays, then -2, -3 and -4. At -5 the long
                // beep plays, the clock is set to 600, play stops and finalizaJuego starts.
                if (!(@global.crono <= cronoAnterior + 1f))
                {
                    krono--;
                    cronoAnterior = @global.crono;
                    if (krono < 0)
                    {
                        if (krono == -5)
                        {
                            this.audio.PlayOneShot(biplong);
                            @global.crono = 600;
                            Car05.juego = false;
                            Car05.cronoFunciona = false;
                            StartCoroutine(finalizaJuego());
                        }
                        else
                        {
                            this.audio.PlayOneShot(bip);
                        }
                    }
                }
            }
            // Roll-over recovery is paused during slow motion.
            if (!Car05.controlCLenta)
            {
                VerificaVolcado();
            }
            // Also refreshes the current and previous forward speeds that the drop check below
            // reads.
            CambioDeMarchas();
        }
        ActualizaModeloRuedas();
        if (!Car05.controlCLenta)
        {
            // A loss of more than 20 in forward speed between frames, such as 35 to 12, counts as
            // a crash and starts slow motion.
            float caida = rmiVelocidadRelativa - Car05.miVelocidadRelativa;
            if (!(caida <= 20))
            {
                disparaCamaraLenta();
            }
        }
        // Keeps the Nieve object 2 units above gizmoNieve every frame.
        GameObject.Find("Nieve").transform.position = GameObject.Find("gizmoNieve").transform.position + Vector3.up * 2;
    }

    public virtual void FixedUpdate()
    {
        // Recording runs only while the clock runs, on every second physics step.
        if (Car05.cronoFunciona)
        {
            flip *= -1;
            // mientras quepan la muestra y los 30 valores que el fantasma guarda de más (global.cadenaRecorrido)
            if (flip == 1 && salvadoInd + 36 < salvadoValores.Length)
            {
                actualizaYo();
            }
        }
        if (Car05.juego)
        {
            // Velocity must be converted to local space first, because the grounding check, drag
            // and engine code all read relativeVelocity.
            relativeVelocity = this.transform.InverseTransformDirection(this.rigidbody.velocity);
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
            relativeVelocity = this.transform.InverseTransformDirection(this.rigidbody.velocity);
            UpdateDrag();
        }
    }

    /// <summary>
    /// Writes one six-float pose sample at salvadoInd and advances it by 6. The caller's bounds
    /// check keeps these writes inside the array.
    /// </summary>
    public virtual void actualizaYo()
    {
        salvadoValores[Car05.salvadoInd] = this.transform.position.x;
        salvadoValores[Car05.salvadoInd + 1] = this.transform.position.y;
        salvadoValores[Car05.salvadoInd + 2] = this.transform.position.z;
        salvadoValores[Car05.salvadoInd + 3] = this.transform.eulerAngles.x;
        salvadoValores[Car05.salvadoInd + 4] = this.transform.eulerAngles.y;
        salvadoValores[Car05.salvadoInd + 5] = this.transform.eulerAngles.z;
        Car05.salvadoInd += 6;
    }

    public virtual void OnTriggerEnter(Collider disparador)
    {
        string str = null;
        str = disparador.gameObject.name;
        // The start trigger is destroyed so it fires only once. The clock restarts at 0, and
        // cronoAnterior is set to the limit so the countdown cannot begin early.
        if (str == "triggerSalida")
        {
            UnityEngine.Object.Destroy(GameObject.Find("triggerSalida"));
            Car05.cronoFunciona = true;
            cronoAnterior = cronoNivel;
            @global.crono = 0;
        }
        // The finish counts as arrival only while still in play, but finalizaJuego starts either
        // way.
        if (str == "triggerLlegada")
        {
            UnityEngine.Object.Destroy(GameObject.Find("triggerLlegada"));
            if (Car05.juego)
            {
                this.audio.PlayOneShot(espectadores);
                Car05.cronoFunciona = false;
                Car05.juego = false;
                hallegado = true;
            }
            StartCoroutine(finalizaJuego());
        }
        // Trigger names are split into a three-letter prefix and a two-digit suffix. For way07 the
        // marker moves to 0.83 + 6 * 0.0026785715.
        string prefijo = str.Substring(0, 3);
        string sufijo = str.Substring(3, 2);
        if (prefijo == "way")
        {
            Car05.mipunto = int.Parse(sufijo);
            float posX = 0.83f + (Car05.mipunto - 1) * 0.0026785715f;
            Vector3 vv = GameObject.Find("GUIrivalYo").transform.position;
            vv.x = posX;
            GameObject.Find("GUIrivalYo").transform.position = vv;
        }
        // Checkpoints paso01 to paso08 count only in order. A gate is destroyed, the arch sound
        // plays and the next number is shown only when it is the expected one, so touching paso03
        // before paso02 does nothing.
        if (str == "paso01")
        {
            if (siguiente == 1)
            {
                UnityEngine.Object.Destroy(GameObject.Find("paso01"));
                siguiente = 2;
                this.audio.PlayOneShot(arco);
                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
            }
        }
        else if (str == "paso02")
        {
            if (siguiente == 2)
            {
                UnityEngine.Object.Destroy(GameObject.Find("paso02"));
                siguiente = 3;
                this.audio.PlayOneShot(arco);
                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
            }
        }
        else if (str == "paso03")
        {
            if (siguiente == 3)
            {
                UnityEngine.Object.Destroy(GameObject.Find("paso03"));
                siguiente = 4;
                this.audio.PlayOneShot(arco);
                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
            }
        }
        else if (str == "paso04")
        {
            if (siguiente == 4)
            {
                UnityEngine.Object.Destroy(GameObject.Find("paso04"));
                siguiente = 5;
                this.audio.PlayOneShot(arco);
                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
            }
        }
        else if (str == "paso05")
        {
            if (siguiente == 5)
            {
                UnityEngine.Object.Destroy(GameObject.Find("paso05"));
                siguiente = 6;
                this.audio.PlayOneShot(arco);
                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
            }
        }
        else if (str == "paso06")
        {
            if (siguiente == 6)
            {
                UnityEngine.Object.Destroy(GameObject.Find("paso06"));
                siguiente = 7;
                this.audio.PlayOneShot(arco);
                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
            }
        }
        else if (str == "paso07")
        {
            if (siguiente == 7)
            {
                UnityEngine.Object.Destroy(GameObject.Find("paso07"));
                siguiente = 8;
                this.audio.PlayOneShot(arco);
                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
            }
        }
        else if (str == "paso08")
        {
            if (siguiente == 8)
            {
                UnityEngine.Object.Destroy(GameObject.Find("paso08"));
                siguiente = 9;
                this.audio.PlayOneShot(arco);
                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
            }
        }
    }

    /// <summary>
    /// Hitting an object whose name starts with Riv at a relative speed above 30 starts slow
    /// motion.
    /// </summary>
    public virtual void OnCollisionEnter(Collision colisionador)
    {
        string str = colisionador.gameObject.name.Substring(0, 3);
        if (!(colisionador.relativeVelocity.magnitude <= 30f) && str == "Riv")
        {
            disparaCamaraLenta();
        }
    }

    /// <summary>
    /// Starts slow motion: hides the touch controls, stops the skid sound, plays the explosion
    /// clip, sets time scale 0.2 with a physics step of 0.006 s, and shows the mascaraMenu overlay.
    /// Update ends it after 0.5 s of scaled time.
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
        sound.Skid(false, 0);
        this.audio.PlayOneShot(explosion);
        Time.timeScale = 0.2f;
        Time.fixedDeltaTime = 0.03f * Time.timeScale;
        camaraLenta = 0;
        Car05.controlCLenta = true;
        GameObject.Find("mascaraMenu").guiTexture.enabled = true;
    }

    /// <summary>
    /// Local roll strictly between 70 and 290 degrees counts as rolled over, and the timer resets
    /// whenever the car returns outside that band. After more than 2 s the car is turned to face
    /// its current forward with world up, lifted 1 unit, stopped, and its engine power cleared.
    /// </summary>
    public virtual void VerificaVolcado()
    {
        if (!(this.transform.localEulerAngles.z <= 70) && !(this.transform.localEulerAngles.z >= 290))
        {
            resetTimer += Time.deltaTime;
        }
        else
        {
            resetTimer = 0;
        }
        if (!(resetTimer <= 2f))
        {
            this.transform.rotation = Quaternion.LookRotation(this.transform.forward);
            this.transform.position = this.transform.position + Vector3.up;
            this.rigidbody.velocity = Vector3.zero;
            this.rigidbody.angularVelocity = Vector3.zero;
            resetTimer = 0;
            currentEnginePower = 0;
        }
    }

    /// <summary>
    /// Each frame it steers and spins the visible wheels. Then for each of the four gizmos it casts
    /// a ray down, clamps the suspension offset and positions the wheel mesh, and, while in play
    /// and not in slow motion, passes the contact to that wheel's huellas method.
    /// </summary>
    public virtual void ActualizaModeloRuedas()
    {
        bloqueo = false;
        anguloDireccion = GameObject.Find("gizmoRueda0").transform.localEulerAngles;
        // Steering shrinks with speed: angle = posVolante * (anguloGiroBajaVel - speed /
        // velocidadMaxima * anguloGiroBajaVel). With 25 degrees, full lock, speed 25 and maximum
        // 50, the angle is 12.5 degrees.
        anguloDireccion.y = posVolante * (anguloGiroBajaVel - Car05.miVelocidadRelativa / velocidadMaxima * anguloGiroBajaVel);
        Rueda0.transform.localEulerAngles = anguloDireccion;
        Rueda1.transform.localEulerAngles = anguloDireccion;
        // The steering wheel model turns four times the road wheel angle.
        float giroVolante = anguloDireccion.y * 4;
        Vector3 volante = this.transform.FindChild("volantePlano").transform.localEulerAngles;
        volante.z = giroVolante;
        this.transform.FindChild("volantePlano").transform.localEulerAngles = volante;
        Vector3 rotation = default(Vector3);
        // Spin per frame in degrees is forward speed times 1.9 times frame time, converted from
        // radians with 57.29578. At speed 10 and 1/30 s that is about 36 degrees.
        rotation = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
        GameObject.Find("WheelFL.2").transform.Rotate(rotation);
        GameObject.Find("WheelFR.2").transform.Rotate(rotation);
        // Braking (pedal -1) above forward speed 5 locks the rear wheels: they stop spinning, and
        // bloqueo makes the rear huellas methods lay marks.
        if (!(relativeVelocity.z <= 5) && global::Car05.posAcelerador == -1)
        {
            bloqueo = true;
        }
        else
        {
            GameObject.Find("WheelRL.2").transform.Rotate(rotation);
            GameObject.Find("WheelRR.2").transform.Rotate(rotation);
        }
        float suspension = 0;
        RaycastHit hitInfo = default(RaycastHit);
        wheel = (WheelCollider)GameObject.Find("gizmoRueda0").GetComponent(typeof(WheelCollider));
        // Suspension is hit distance minus the radius, clamped to plus or minus desplaza. With
        // radius 0.4 and travel 0.1, a hit at 0.45 gives 0.05, a hit at 0.25 gives -0.15 clamped
        // to -0.1, and no hit means full extension at 0.1.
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
            wheelVelo = this.rigidbody.GetPointVelocity(hitInfo.point);
            groundSpeed = GameObject.Find("WheelFL.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hitInfo.point;
            if (Car05.juego)
            {
                if (!Car05.controlCLenta)
                {
                    huellas0(hitInfo);
                }
            }
        }
        else
        {
            // Losing ground ends this wheel's mark chain, so the next mark does not join across
            // the gap.
            if (lastSkidmark0 != -1)
            {
                lastSkidmark0 = -1;
            }
            suspension = desplaza;
        }
        // Only the front-left wheel moves the camera: its height is 1.16 plus a fifth of that
        // wheel's suspension.
        if (global.coche == 1 && global::Car05.flipCam == -1)
        {
            float alturaCamara = 1.16f + (suspension / 5f);
            Vector3 vv = cam2.transform.localPosition;
            vv.y = alturaCamara;
            cam2.transform.localPosition = vv;
        }
        // The wheel mesh sits below the gizmo by the suspension amount and moves outward by 0.3 of
        // the difference from full travel. Left wheels subtract transform.right and right wheels
        // add it; at suspension -0.1 with travel 0.1 the shift is 0.06.
        GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension - wheel.transform.right * ((desplaza - suspension) * 0.3f);
        wheel = (WheelCollider)GameObject.Find("gizmoRueda1").GetComponent(typeof(WheelCollider));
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
            wheelVelo = this.rigidbody.GetPointVelocity(hitInfo.point);
            groundSpeed = GameObject.Find("WheelFR.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hitInfo.point;
            if (Car05.juego)
            {
                if (!Car05.controlCLenta)
                {
                    huellas1(hitInfo);
                }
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
        wheel = (WheelCollider)GameObject.Find("gizmoRueda2").GetComponent(typeof(WheelCollider));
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
            wheelVelo = this.rigidbody.GetPointVelocity(hitInfo.point);
            groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hitInfo.point;
            // The rear wheels also set the surface type. The rear-right check runs after this one,
            // so its result is the one kept.
            if (!(hitInfo.transform.gameObject.name != "Terreno"))
            {
                derrapeTipo = 1;
            }
            else
            {
                derrapeTipo = 2;
            }
            if (Car05.juego)
            {
                if (!Car05.controlCLenta)
                {
                    huellas2(hitInfo);
                }
            }
        }
        else
        {
            // Unlike the front wheels, a rear wheel leaving the ground also stops the skid sound.
            if (lastSkidmark2 != -1)
            {
                lastSkidmark2 = -1;
                sound.Skid(false, 0);
            }
            suspension = desplaza;
        }
        GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension - wheel.transform.right * ((desplaza - suspension) * 0.3f);
        wheel = (WheelCollider)GameObject.Find("gizmoRueda3").GetComponent(typeof(WheelCollider));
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
            wheelVelo = this.rigidbody.GetPointVelocity(hitInfo.point);
            groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
            contactoSuelo = hitInfo.point;
            if (!(hitInfo.transform.gameObject.name != "Terreno"))
            {
                derrapeTipo = 1;
            }
            else
            {
                derrapeTipo = 2;
            }
            if (Car05.juego)
            {
                if (!Car05.controlCLenta)
                {
                    huellas3(hitInfo);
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
            suspension = desplaza;
        }
        GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension + wheel.transform.right * ((desplaza - suspension) * 0.3f);
    }

    /// <summary>
    /// Front-left marks. While a mark is in progress, the check runs only after the wheel's timer
    /// passes 0.02 s. Sideways speed above minimoDerrape then adds a segment joined to the previous
    /// one; anything lower ends the chain with -1.
    /// </summary>
    public virtual void huellas0(RaycastHit hit)
    {
        if (!(skidmarkTime[0] >= 0.02f) && lastSkidmark0 != -1)
        {
            skidmarkTime[0] = skidmarkTime[0] + Time.deltaTime;
        }
        else
        {
            skidmarkTime[0] = 0;
            velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
            if (!(velocidadDerrapeLateral <= minimoDerrape))
            {
                lastSkidmark0 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark0);
            }
            else
            {
                lastSkidmark0 = -1;
            }
        }
    }

    /// <summary>
    /// Same as huellas0 for the front-right wheel, reading the groundSpeed and contactoSuelo that
    /// ActualizaModeloRuedas has just set for it.
    /// </summary>
    public virtual void huellas1(RaycastHit hit)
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
            }
            else
            {
                lastSkidmark1 = -1;
            }
        }
    }

    /// <summary>
    /// Rear-left wheel: the front-wheel logic plus forced skids, smoke and skid sound.
    /// </summary>
    public virtual void huellas2(RaycastHit hit)
    {
        if (!(skidmarkTime[2] >= 0.02f) && lastSkidmark2 != -1)
        {
            skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;
        }
        else
        {
            skidmarkTime[2] = 0;
            velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
            // Full throttle below forward speed 5 counts as wheelspin. Skid speed is forced to
            // 0.8, above the 0.55 threshold, and the wheel mesh gets an extra 50 degree spin.
            if (global::Car05.posAcelerador == 1 && !(relativeVelocity.z >= 5))
            {
                velocidadDerrapeLateral = 0.8f;
                GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
            }
            // Locked rear wheels while braking also force a skid at 0.8.
            if (bloqueo)
            {
                velocidadDerrapeLateral = 0.8f;
            }
            if (!(velocidadDerrapeLateral <= minimoDerrape))
            {
                Vector3 velocidadHumo = this.transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
                // When continuing a mark, smoke is spread along the path since the last emission.
                // With emission 20, last time 10.00 and now 10.12, inicio is 200 and fin is 202.4;
                // cantidad = 203 - 200 = 3, so four particles are emitted at t of 0, about 0.42,
                // about 0.83, and 1 (InverseLerp clamps the last).
                if (lastSkidmark2 != -1)
                {
                    float emision = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
                    float inicio = lastEmitTime2 * emision;
                    float fin = Time.time * emision;
                    int cantidad = Mathf.CeilToInt(fin) - Mathf.CeilToInt(inicio);
                    int primera = Mathf.CeilToInt(inicio);
                    for (int i = 0; i <= cantidad; i++)
                    {
                        float t = Mathf.InverseLerp(inicio, fin, primera + i);
                        // Particle size is scaled by skid speed times 0.1, clamped to 0.5 to 1, so
                        // any skid below 5 gives half size; trail puffs use alpha 0.2.
                        skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
                    }
                }
                else
                {
                    // A new mark starts with a single, more opaque puff at the contact point.
                    skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
                }
                lastEmitPosition2 = contactoSuelo;
                lastEmitTime2 = Time.time;
                lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
                // Skid volume is skid speed times 0.3, capped at 1, so a forced skid of 0.8 gives
                // 0.24.
                sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
            }
            else
            {
                // Below the threshold the mark chain ends and the skid sound is switched off.
                lastSkidmark2 = -1;
                sound.Skid(false, 0);
            }
        }
    }

    /// <summary>
    /// Same as huellas2 for the rear-right wheel. It runs after huellas2 in each frame, so its
    /// sound call is the later one.
    /// </summary>
    public virtual void huellas3(RaycastHit hit)
    {
        if (!(skidmarkTime[3] >= 0.02f) && lastSkidmark3 != -1)
        {
            skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
        }
        else
        {
            skidmarkTime[3] = 0;
            velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
            if (global::Car05.posAcelerador == 1 && !(relativeVelocity.z >= 5))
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
                Vector3 velocidadHumo = this.transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
                if (lastSkidmark3 != -1)
                {
                    float emision = UnityEngine.Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
                    float inicio = lastEmitTime3 * emision;
                    float fin = Time.time * emision;
                    int cantidad = Mathf.CeilToInt(fin) - Mathf.CeilToInt(inicio);
                    int primera = Mathf.CeilToInt(inicio);
                    for (int i = 0; i <= cantidad; i++)
                    {
                        float t = Mathf.InverseLerp(inicio, fin, primera + i);
                        skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, t) + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
                    }
                }
                else
                {
                    skidSmoke.Emit(contactoSuelo + new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f)), velocidadHumo + wheelVelo * 0.05f, UnityEngine.Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), UnityEngine.Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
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

    /// <summary>
    /// The gear is the number of the first five shift speeds that forward speed exceeds. At 28 it
    /// passes 11.25, 19.69 and 26.01, giving gear 3; reversing or going below 11.25 gives gear 0.
    /// </summary>
    public virtual void CambioDeMarchas()
    {
        // The previous speed is saved before the new one is stored, for Update's sudden-drop
        // check.
        rmiVelocidadRelativa = Car05.miVelocidadRelativa;
        Car05.miVelocidadRelativa = relativeVelocity.z;
        marchaActual = 0;
        for (int i = 0; i < numeroDeCambios - 1; i++)
        {
            if (!(relativeVelocity.z <= velocidadesCambio[i]))
            {
                marchaActual = i + 1;
            }
        }
    }

    /// <summary>
    /// Drag opposes each local velocity component with its square (v * abs(v) keeps the sign),
    /// scaled by dragMultiplier. The sideways part is also multiplied by velocidadMaxima over total
    /// speed, so it grows as the car slows. Below 5 sideways it becomes linear: x = 2 with factor
    /// 1.5 gives -3. The result is scaled by mass and frame time and applied in world space.
    /// </summary>
    public virtual void UpdateDrag()
    {
        Vector3 arrastre = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
        Vector3 fuerza = Vector3.Scale(dragMultiplier, arrastre);
        fuerza.x *= velocidadMaxima / relativeVelocity.magnitude;
        if (!(Mathf.Abs(relativeVelocity.x) >= 5))
        {
            fuerza.x = -relativeVelocity.x * dragMultiplier.x;
        }
        this.rigidbody.AddForce(this.transform.TransformDirection(fuerza) * this.rigidbody.mass * Time.deltaTime);
    }

    /// <summary>
    /// Power falls 100 per second with no pedal. It rises while the pedal matches the direction of
    /// motion; Mathf.Sign counts 0 as positive, so pressing forward from standstill matches. It
    /// falls 300 per second when the pedal opposes motion.
    /// </summary>
    public virtual void CalculateEnginePower()
    {
        if (posAcelerador == 0)
        {
            currentEnginePower -= Time.deltaTime * 100;
        }
        else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(global::Car05.posAcelerador))
        {
            // Power is normalized against the top gear limit of 1630, and the rise rate is 150
            // times EvaluateNormPower. At power 815 the normalized value is 0.5 and the rate is
            // 825 per second.
            normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 1;
            currentEnginePower += Time.deltaTime * 150 * EvaluateNormPower(normPower);
        }
        else
        {
            currentEnginePower -= Time.deltaTime * 300;
        }
        // Power is kept inside the current gear's band: 0 to 330 in gear 0, 890 to 1170 in gear 3.
        // An upshift therefore lifts power at once to the new gear's floor.
        if (marchaActual == 0)
        {
            currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]);
        }
        else
        {
            currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
        }
        // Coasting forward with no pedal overrides the clamp with -10 times forward speed, for
        // example -200 at speed 20, which AplicaEmpuje turns into a slowing force.
        if (posAcelerador == 0 && !(relativeVelocity.z <= 0))
        {
            currentEnginePower = -10f * relativeVelocity.z;
        }
    }

    /// <summary>
    /// Checks the four wheels in turn; any grounded front wheel enables both flags, and a grounded
    /// rear wheel enables only driving.
    /// </summary>
    public virtual void DeterminaConduccionGiro()
    {
        puedoConducir = false;
        puedoGirar = false;
        WheelCollider wheelCollider = (WheelCollider)Rueda0.collider;
        if (wheelCollider.isGrounded)
        {
            puedoGirar = true;
            puedoConducir = true;
        }
        wheelCollider = (WheelCollider)Rueda1.collider;
        if (wheelCollider.isGrounded)
        {
            puedoGirar = true;
            puedoConducir = true;
        }
        wheelCollider = (WheelCollider)Rueda2.collider;
        if (wheelCollider.isGrounded)
        {
            puedoConducir = true;
        }
        wheelCollider = (WheelCollider)Rueda3.collider;
        if (wheelCollider.isGrounded)
        {
            puedoConducir = true;
        }
    }

    /// <summary>
    /// If the pedal sign matches the motion sign, the driving force is sign * power * mass;
    /// otherwise a braking force of first-gear 330 * mass acts in the pedal's direction. With no
    /// pedal, Mathf.Sign(0) is 1, so forward coasting takes the driving branch with the negative
    /// coasting power. The sum is pushed along forward, scaled by frame time and global.cvMotor.
    /// </summary>
    public virtual void AplicaEmpuje()
    {
        FuerzaAceleracion = 0;
        FuerzaFrenada = 0;
        if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(global::Car05.posAcelerador))
        {
            FuerzaAceleracion = Mathf.Sign(global::Car05.posAcelerador) * currentEnginePower * this.rigidbody.mass;
        }
        else
        {
            FuerzaFrenada = Mathf.Sign(global::Car05.posAcelerador) * engineForceValues[0] * this.rigidbody.mass;
        }
        this.rigidbody.AddForce(this.transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada) * global::@global.cvMotor);
    }

    /// <summary>
    /// Loads six shift speeds and six power limits. Both tables must stay six long to match
    /// numeroDeCambios, since CambioDeMarchas and CalculateEnginePower index them up to 5.
    /// </summary>
    public virtual void SetupCajaCambios()
    {
        engineForceValues = new float[numeroDeCambios];
        velocidadesCambio = new float[numeroDeCambios];
        velocidadesCambio = new float[]
		{
			11.25f,
			19.69f,
			26.01f,
			30.76f,
			34.32f,
			36.9f
		};
        engineForceValues = new float[]
		{
			330f,
			610f,
			890f,
			1170f,
			1450f,
			1630f
		};
    }

    /// <summary>
    /// Finds the Skidmarks object and its particle emitter, only logging a message when none
    /// exists. It also clears the four per-wheel timers.
    /// </summary>
    public virtual void SetUpSkidmarks()
    {
        if ((bool)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)))
        {
            skidmarks = (Skidmarks)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
            skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
        }
        else
        {
            Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
        }
        skidmarkTime = new float[4];
        for (int i = 0; i < skidmarkTime.Length; i++)
        {
            skidmarkTime[i] = 0;
        }
    }

    /// <summary>
    /// Puts the rival cars' rigidbodies and the named track props to sleep so they rest until
    /// something touches them. Every listed name must exist, because each Find result is used
    /// directly.
    /// </summary>
    public virtual void durmientes()
    {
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
        GameObject.Find("cartel05").rigidbody.Sleep();
        GameObject.Find("cartel06").rigidbody.Sleep();
        GameObject.Find("cartel07").rigidbody.Sleep();
        GameObject.Find("cartel08").rigidbody.Sleep();
        GameObject.Find("cartel09").rigidbody.Sleep();
        GameObject.Find("cartel10").rigidbody.Sleep();
        GameObject.Find("cartel13").rigidbody.Sleep();
        GameObject.Find("cartel14").rigidbody.Sleep();
        GameObject.Find("cartel15").rigidbody.Sleep();
        GameObject.Find("cartel16").rigidbody.Sleep();
        GameObject.Find("cartelPata01").rigidbody.Sleep();
        GameObject.Find("cartelPata02").rigidbody.Sleep();
        GameObject.Find("cartelPata05").rigidbody.Sleep();
        GameObject.Find("cartelPata06").rigidbody.Sleep();
        GameObject.Find("cartelPata07").rigidbody.Sleep();
        GameObject.Find("cartelPata08").rigidbody.Sleep();
        GameObject.Find("cartelPata09").rigidbody.Sleep();
        GameObject.Find("cartelPata10").rigidbody.Sleep();
        GameObject.Find("cartelPata13").rigidbody.Sleep();
        GameObject.Find("cartelPata14").rigidbody.Sleep();
        GameObject.Find("cartelPata15").rigidbody.Sleep();
        GameObject.Find("cartelPata16").rigidbody.Sleep();
    }

    /// <summary>
    /// Keeps only the body that matches global.coche (1 buggyMilitar, 2 buggyDeportivo, 3
    /// buggySubaru, 4 buggyFuego, 5 buggyPorche) and destroys the other four.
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
    /// Rise-rate multiplier. Below 1 it falls from 10 at zero power to 1 at full power, with 0.5
    /// giving 5.5. From 1 upward it is 1.9 - 0.9n, which is 1 at n = 1 and reaches 0 at about 2.1.
    /// </summary>
    public virtual float EvaluateNormPower(float normPower)
    {
        if (!(normPower >= 1))
        {
            return 10 - (normPower * 9);
        }
        return 1.9f - (normPower * 0.9f);
    }

    /// <summary>
    /// Sets coefH to width / 1280 and coefV to height / 720, since 1 + (x - 1280) / 1280 equals x /
    /// 1280. The mascaraMenu overlay is sized with the raw factors so it fills the screen. The
    /// factors are then rounded to two decimals and both set to the smaller, so 1024 by 768 turns
    /// 0.8 and about 1.07 into 0.8 for both.
    /// </summary>
    public virtual void proporcionesPantalla()
    {
        float x = Screen.width * 1f;
        float y = Screen.height * 1f;
        coefH = 1 + (x - 1280f) / 1280f;
        coefV = 1 + (y - 720f) / 720f;
        Rect rect = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
        rect.width = 1280 * coefH;
        GameObject.Find("mascaraMenu").guiTexture.pixelInset = rect;
        rect = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
        rect.height = 720 * coefV;
        GameObject.Find("mascaraMenu").guiTexture.pixelInset = rect;
        GameObject.Find("mascaraMenu").guiTexture.enabled = false;
        coefH = Mathf.Round(coefH * 100f) / 100f;
        coefV = Mathf.Round(coefV * 100f) / 100f;
        if (!(coefH >= coefV))
        {
            coefV = coefH;
        }
        else
        {
            coefH = coefV;
        }
        // The checkpoint number font is 70 times the factor, rounded up: 56 at 0.8.
        fSize = Mathf.CeilToInt(70 * coefH);
        GameObject.Find("siguiente").guiText.fontSize = fSize;
    }

    /// <summary>
    /// Fetches this object's SoundController05 into sound, which the skid and slow-motion code
    /// call.
    /// </summary>
    public virtual void Main()
    {
        sound = (SoundController05)this.transform.GetComponent(typeof(SoundController05));
    }

    // el final de la carrera: resultado, mejor tiempo, progreso y vuelta al menú
    public virtual IEnumerator finalizaJuego ()
    {
        // Passes level 5, whether the finish was reached in play, whether all eight checkpoints
        // were passed (siguiente reached 9), and the pose buffer with its next free index.
        return @global.finCarrera(5, hallegado, siguiente == 9, salvadoValores, salvadoInd);
    }
}
