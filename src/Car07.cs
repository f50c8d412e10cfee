/*
 * Runs the player's car in a three-lap race against rivals. It turns throttle and steering values
 * held in static fields into engine force, drag and thrust, and it animates the wheel meshes with
 * raycast suspension. It also draws skid marks and smoke and tracks gates, laps and a race clock.
 * Awake reads the stored best time and places three randomly chosen rivals. Start scales the HUD
 * to the screen and builds the gearbox and skid-mark state before the per-frame methods read them.
 * FixedUpdate applies physics and records the car's pose while the clock runs; Update advances the
 * clock, the gears, the cockpit camera and a slow-motion mode, and finalizaJuego ends the race and
 * saves the recording when the time beats the stored best.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Car07 : MonoBehaviour {

        /// <summary>
        /// Throttle value, not assigned in this class; the code treats 1 as full forward, -1 as
        /// braking or reverse and 0 as released, and compares its sign with the direction of motion
        /// to choose between drive and braking force.
        /// </summary>
        public  static float posAcelerador;
        /// <summary>
        /// Steering value, not assigned in this class; ActualizaModeloRuedas multiplies it by the
        /// speed-reduced lock angle, so its sign picks the turn direction.
        /// </summary>
        public  static float posVolante;
        /// <summary>
        /// Per-axis scale for the local-space drag in UpdateDrag; x resists sideways sliding and z
        /// resists forward motion.
        /// </summary>
        public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1);
        private float initialDragMultiplierX = 10.0f;
        private WheelCollider wheel;
        public Transform centroDeMasa;
        /// <summary>
        /// Forward speed used as a full-scale value in three places: the speedometer needle reaches
        /// 180 degrees at it, the front-wheel lock falls to zero at it, and UpdateDrag multiplies
        /// sideways drag by it over the current speed.
        /// </summary>
        public float velocidadMaxima = 50;
        /// <summary>
        /// Gear count; CambioDeMarchas compares the speed against the first numeroDeCambios - 1
        /// shift speeds.
        /// </summary>
        private int numeroDeCambios = 6;
        /// <summary>
        /// Front-wheel steering angle in degrees at standstill; it shrinks as speed rises.
        /// </summary>
        public int anguloGiroBajaVel = 25;
        /// <summary>
        /// Seconds the car has stayed rolled past 70 degrees; VerificaVolcado accumulates and
        /// clears it.
        /// </summary>
        private float resetTimer = 0.0f;
        /// <summary>
        /// Wheel radius, added to the raycast length and subtracted from the hit distance in
        /// ActualizaModeloRuedas.
        /// </summary>
        private float ruedaRadio = 0.4f;
        /// <summary>
        /// Upper engine power limit for each gear, filled by SetupCajaCambios and used as clamp
        /// bands and as the braking reference.
        /// </summary>
        private float[] engineForceValues;
        /// <summary>
        /// Forward speeds above which the next gear is selected, filled by SetupCajaCambios.
        /// </summary>
        private float[] velocidadesCambio;
        /// <summary>
        /// Engine power that CalculateEnginePower ramps within the current gear's band and
        /// AplicaEmpuje turns into force; it is negative while coasting forward.
        /// </summary>
        public float currentEnginePower = 0.0f;
        /// <summary>
        /// Gear index from 0 to 5, chosen by CambioDeMarchas from forward speed.
        /// </summary>
        private int marchaActual = 0;
        private Skidmarks skidmarks;
        private ParticleEmitter skidSmoke;
        /// <summary>
        /// Per-wheel seconds since the last skid-mark sample, indexed by wheel number 0 to 3.
        /// </summary>
        private float[] skidmarkTime;
        /// <summary>
        /// Index of the last skid-mark segment for each wheel, passed back to AddSkidMark so that
        /// consecutive marks join into one strip; -1 means no strip is open and the next mark
        /// starts a new one.
        /// </summary>
        private int lastSkidmark0 = -1;
        private int lastSkidmark1 = -1;
        private int lastSkidmark2 = -1;
        private int lastSkidmark3 = -1;
        private float velocidadDerrapeLateral = 0.0f;
        /// <summary>
        /// Sideways ground speed that a wheel must exceed before it leaves marks.
        /// </summary>
        private float minimoDerrape = 0.55f;
        /// <summary>
        /// Last smoke emission point and time per wheel; huellas2 and huellas3 write the rear pairs
        /// and use them to spread particles over the path since the previous emission.
        /// </summary>
        private Vector3 lastEmitPosition0;
        private float lastEmitTime0;
        private Vector3 lastEmitPosition1;
        private float lastEmitTime1;
        private Vector3 lastEmitPosition2;
        private float lastEmitTime2;
        private Vector3 lastEmitPosition3;
        private float lastEmitTime3;
        private SoundController07 sound;
        public AudioClip explosion, espectadores, bip, biplong, arco;
        private bool puedoGirar = false;
        private bool puedoConducir = false;
        private int flipDerrape;
        /// <summary>
        /// Rigidbody velocity in the car's own axes, refreshed every FixedUpdate; z is forward
        /// speed and x is sideways speed.
        /// </summary>
        public Vector3 relativeVelocity = Vector3.zero;
        public Texture puntero;
        /// <summary>
        /// Forward speed copied by CambioDeMarchas once per Update; because it is static, other
        /// classes can read it. rmiVelocidadRelativa keeps the value from the previous call for the
        /// deceleration test in Update.
        /// </summary>
        public  static float miVelocidadRelativa;
        private float rmiVelocidadRelativa = 0.0f;
        private float FuerzaAceleracion = 0.0f;
        private float FuerzaFrenada = 0.0f;
        private float accelerationTimer;
        private float normPower;
        public float anguloGiroAct;
        public float miRadioDeGiro;
        /// <summary>
        /// Euler angles given to both front wheel gizmos, with y replaced by the steering angle.
        /// </summary>
        public Vector3 anguloDireccion;
        /// <summary>
        /// True in a frame where braking holds the rear wheel meshes still; it makes huellas2 and
        /// huellas3 leave marks.
        /// </summary>
        public bool bloqueo;
        public bool tocaSuelo;
        public float miGiro;
        private float coefH;
        private float coefV;
        private int fSize;
        private Vector3 wheelVelo;
        private Vector3 groundSpeed;
        /// <summary>
        /// Ground contact of the wheel raycast that ran last; each huellas method reads it together
        /// with wheelVelo and groundSpeed right after its own wheel's raycast writes them.
        /// </summary>
        public Vector3 contactoSuelo;
        private float rinclinacion;
        private Transform posOriginal;
        private float inc;
        private float desplaza;
        /// <summary>
        /// True while the race is live; once it is false, FixedUpdate stops applying thrust and
        /// Update stops the clock, the gearbox and the flip check.
        /// </summary>
        public  static bool juego = true;
        private UnityScript.Lang.Array coches;
        private int iC;
        /// <summary>
        /// True from crossing triggerSalida until the race ends; it gates the clock in Update and
        /// pose recording in FixedUpdate.
        /// </summary>
        public  static bool cronoFunciona = false;
        public GameObject cam2;
        /// <summary>
        /// Camera roll in degrees, kept between -10 and 10, used by the cockpit camera when flipCam
        /// is -1.
        /// </summary>
        public  static float inclinaCam;
        public  static float alejaCam;
        /// <summary>
        /// Camera mode, not assigned in this class; -1 turns on the cockpit camera roll, the
        /// pull-back and the suspension bob.
        /// </summary>
        public  static int flipCam;
        private int alturaCam;
        /// <summary>
        /// Clock value at the last tick of the timeout countdown.
        /// </summary>
        private float cronoAnterior;
        /// <summary>
        /// Number of the next gate to pass: 1 to 12 for paso01 to paso12, and 13 once all have been
        /// passed in order. The finish trigger counts a lap only at 13.
        /// </summary>
        private int siguiente;
        /// <summary>
        /// Set when the car finishes its third lap; it lets finalizaJuego compare the time with the
        /// stored best.
        /// </summary>
        private bool hallegado;
        public  static string salvadoCadena;
        /// <summary>
        /// Next free slot in salvadoValores; it starts at 1, so slot 0 is never written, and it
        /// grows by 6 for each sample.
        /// </summary>
        public  static int salvadoInd;
        /// <summary>
        /// Recorded path: six floats per sample, holding the x, y, z position and then the x, y, z
        /// Euler angles.
        /// </summary>
        public  static float[] salvadoValores;
        /// <summary>
        /// Alternates between -1 and 1 on each FixedUpdate while the clock runs, so that only every
        /// second step records a sample.
        /// </summary>
        private int flip;
        /// <summary>
        /// Best time read from the PlayerPrefs key salvado07; it is 999.99 when no usable time is
        /// stored.
        /// </summary>
        public  static float salvado;
        /// <summary>
        /// Number parsed from the name of the last "way" trigger the car touched.
        /// </summary>
        public  static int mipunto;
        public  static int flipfantasma;
        /// <summary>
        /// Surface under the rear wheels: 1 when the last rear raycast hit the object named
        /// Terreno, 2 otherwise.
        /// </summary>
        public  static int derrapeTipo;
        /// <summary>
        /// Current lap; it reaches 4 when the race is finished.
        /// </summary>
        private int vuelta;
        /// <summary>
        /// Count of "way" triggers touched, starting at 1; it sets the horizontal position of the
        /// GUIrivalYo marker.
        /// </summary>
        private int acumulado;
        /// <summary>
        /// True only when the race ends by finishing; it selects the success path in finalizaJuego,
        /// and otherwise the scene reloads.
        /// </summary>
        private bool juegoBien;
        private bool humo;
        /// <summary>
        /// Seconds of race time before the timeout countdown begins; it is also the full length of
        /// the time bar.
        /// </summary>
        private float cronoNivel;
        /// <summary>
        /// Countdown ticks past the time limit. It is not assigned before Update decrements it, so
        /// it starts at 0, and the race times out when it reaches -5.
        /// </summary>
        private int krono;
        private int reintento;
        private float velAnterior;
        /// <summary>
        /// Wheel collider gizmos in the order front left, front right, rear left, rear right; 0 and
        /// 1 steer.
        /// </summary>
        private GameObject Rueda0, Rueda1, Rueda2, Rueda3;
        /// <summary>
        /// Scaled seconds spent in the current slow-motion period.
        /// </summary>
        private float camaraLenta;
        /// <summary>
        /// True during slow motion; static.
        /// </summary>
        public  static bool controlCLenta;
        private bool aCampeonato;

        /// <summary>
        /// Reads the stored best time. Values below 5 or above 900, which include the 0 returned
        /// for a missing key, count as no valid time: the ghost button and the enemigo object are
        /// removed and 999.99 is stored, so any finished race beats it. The method then prepares
        /// the recording buffer and picks three rival cars.
        /// </summary>
        public void Awake () {
                salvado = PlayerPrefs.GetFloat("salvado07");
                if (salvado < 5 || salvado > 900) {
                        GameObject.Find("GUIfantasma").guiTexture.enabled = false;
                        Destroy(GameObject.Find("enemigo"));
                        PlayerPrefs.SetFloat("salvado07",  999.99f);
                        salvado = 999.99f;
                }
                // 35000 floats hold up to 5828 samples of six values from index 1, because
                // actualizaYo stops once salvadoInd + 36 reaches the length. At one sample per two
                // 0.03 s physics steps, that is about 350 seconds of normal-speed driving.
                salvadoValores = new float[35000];
                salvadoInd = 1;
                flip = 1;
                flipfantasma = 1;
                coches = new int[3];
                iC = 0;
                // azar fills a slot only when the draw is new, so the loop repeats until coches
                // holds three distinct numbers. At least three of the four numbers 2 to 5 differ
                // from the player's car, so the loop ends.
                for (;;) {
                        azar();
                        if (iC >= 3) break;
                }
                // Must follow the loop, because actualizaRivales reads all three slots.
                actualizaRivales();
        }

        /// <summary>
        /// Prepares the race after Awake: it picks the car body, resets lap and gate state, scales
        /// the HUD and builds the gearbox and skid-mark state. Order matters here.
        /// proporcionesPantalla must run before any inset is scaled by coefH or coefV.
        /// SetupCajaCambios and SetUpSkidmarks must run before the first FixedUpdate or Update
        /// reads their arrays.
        /// </summary>
        public void Start () {
                cronoNivel = 345;
                // Together with a fixedDeltaTime of 0.03, this gives one physics step per frame at
                // 30 frames per second.
                Application.targetFrameRate = 30;
                defineNivel();
                juego = true;
                cronoFunciona = false;
                flipDerrape = 1;
                derrapeTipo = 1;
                siguiente = 1;
                acumulado = 1;
                vuelta = 1;
                juegoBien = false;
                hallegado = false;
                // Lap text reads mensaje05 followed by "1/3".
                GameObject.Find("tvueltas").guiText.text = @global.mensaje05 + vuelta + "/3";
                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                // Moves the finish sign 200 units down, out of view, until the last lap starts.
                Vector3 letrero = GameObject.Find("letreroFinish").transform.position;
                letrero.y = -200;
                GameObject.Find("letreroFinish").transform.position = letrero;
                // desplaza is the suspension travel limit for the wheel meshes. Car 1 keeps its
                // driver, helmet and steering-wheel meshes and gets 0.1; the other cars hide them
                // and get 0.08.
                if (@global.coche == 1) desplaza = 0.1f; else {
                        desplaza = 0.08f;
                        transform.FindChild("conductor").renderer.enabled = false;
                        transform.FindChild("casco").renderer.enabled = false;
                        transform.FindChild("volantePlano").renderer.enabled = false;
                }
                inclinaCam = 0;
                alejaCam = 0;
                alturaCam = 0;
                controlCLenta = false;
                proporcionesPantalla();
                @global.crono = 0;
                accelerationTimer = Time.time;
                Rueda0 = GameObject.Find("gizmoRueda0");
                Rueda1 = GameObject.Find("gizmoRueda1");
                Rueda2 = GameObject.Find("gizmoRueda2");
                Rueda3 = GameObject.Find("gizmoRueda3");
                // centroDeMasa is read in local space, so the child's placement sets the centre of
                // mass.
                rigidbody.centerOfMass = centroDeMasa.localPosition;
                SetupCajaCambios();
                SetUpSkidmarks();
                initialDragMultiplierX = dragMultiplier.x;
                // Puts rivals and trackside objects to sleep so the physics engine leaves them
                // still until they are disturbed.
                durmientes();
                miVelocidadRelativa = 0;
                rmiVelocidadRelativa = 0;
                GameObject.Find("luzFrenosA").renderer.enabled = false;
                GameObject.Find("luzFrenosB").renderer.enabled = false;
                // Each inset below is a size at a 1280 by 720 reference, scaled by coefH or coefV.
                // For example, on a 1920 by 1080 screen both factors are 1.5, so the accelerator
                // area becomes 255 by 390 pixels, placed 255 pixels left of its anchor.
                Rect inset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
                inset.width = 5 * coefH;
                inset.height = 12 * coefV;
                GameObject.Find("GUIrivalYo").guiTexture.pixelInset = inset;
                GameObject.Find("GUIacelerador").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
                inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
                inset.width = 170 * coefH;
                inset.height = 260 * coefV;
                inset.x = -170 * coefH;
                GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
                GameObject.Find("GUIfreno").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
                inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
                inset.width = 170 * coefH;
                inset.height = 260 * coefV;
                GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
                GameObject.Find("GUIexit").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.25f);
                inset = GameObject.Find("GUIexit").guiTexture.pixelInset;
                inset.width = 160 * coefH;
                inset.height = 80 * coefV;
                GameObject.Find("GUIexit").guiTexture.pixelInset = inset;
                GameObject.Find("GUIreset").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
                inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
                inset.width = 100 * coefH;
                inset.height = 100 * coefV;
                GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
                GameObject.Find("GUIcamara").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.2f);
                inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
                inset.width = 100 * coefH;
                inset.height = 100 * coefV;
                GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
                GameObject.Find("GUIfantasma").guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
                inset = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
                inset.width = 100 * coefH;
                inset.height = 100 * coefV;
                GameObject.Find("GUIfantasma").guiTexture.pixelInset = inset;
                // The camera button exists only for car 1, which keeps the visible cockpit.
                if (@global.coche == 1) GameObject.Find("GUIcamara").SetActive(true); else GameObject.Find("GUIcamara").SetActive(false);
                inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
                inset.width = 200 * coefH;
                inset.height = 200 * coefV;
                inset.x = -100 * coefH;
                inset.y = -200 * coefV;
                GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
                inset = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
                inset.width = 256 * coefH;
                inset.height = 64 * coefV;
                GameObject.Find("GUImarcador1").guiTexture.pixelInset = inset;
                inset = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
                inset.width = 256 * coefH;
                inset.height = 16 * coefV;
                GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = inset;
                inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
                inset.width = 512 * coefH;
                inset.height = 200 * coefV;
                inset.x = -256 * coefV;
                inset.y = -100 * coefV;
                GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
                GameObject.Find("GUIplaca").guiTexture.enabled = false;
                // Font sizes round up; for example, 48 at coefH 0.8 gives 38.4, which becomes 39.
                fSize = Mathf.CeilToInt (48 * coefH);
                GameObject.Find("GUImensaje1a").guiText.fontSize = fSize;
                GameObject.Find("GUImensaje1b").guiText.fontSize = fSize;
                GameObject.Find("GUImensaje1a").guiText.enabled = false;
                GameObject.Find("GUImensaje1b").guiText.enabled = false;
                fSize = Mathf.CeilToInt (32 * coefH);
                GameObject.Find("GUImensaje2a").guiText.fontSize = fSize;
                GameObject.Find("GUImensaje2b").guiText.fontSize = fSize;
                GameObject.Find("GUImensaje2a").guiText.enabled = false;
                GameObject.Find("GUImensaje2b").guiText.enabled = false;
                fSize = Mathf.CeilToInt (40 * coefH);
                GameObject.Find("GUIcrono").guiText.fontSize = fSize;
                mipunto = 1;
                Vector3 rivalYo = GameObject.Find("GUIrivalYo").transform.position;
                // With acumulado at 1, the marker starts at x 0.83042857, and each "way" trigger
                // in OnTriggerEnter moves it right by the same step.
                rivalYo.x = 0.83f + (acumulado * 0.00042857142f);
                GameObject.Find("GUIrivalYo").transform.position = rivalYo;
        }

        /// <summary>
        /// Draws one candidate rival number and stores it in the next free slot of coches when it
        /// differs from the first two slots and from the player's car. Casting Random.Range(2f,
        /// 5.9f) to int truncates, so candidates run from 2 to 5. Example: with the player in car
        /// 3, only 2, 4 and 5 are accepted, so coches ends as some order of those three.
        /// </summary>
        public void azar() {
                int candidato = (int)Random.Range(2f, 5.9f);
                if (!object.Equals(candidato, coches[0]) && !object.Equals(candidato, coches[1]) && candidato != @global.coche) {
                        coches[iC] = candidato;
                        iC ++;
                }
        }

        /// <summary>
        /// Places each chosen rival on the start gizmo of its slot with zero velocity, then
        /// destroys the rival that was not drawn. Numbers map 2 to Rival01, 3 to Rival02, 4 to
        /// Rival03 and 5 to Rival04; slot 0 uses gizmoRival01, slot 1 gizmoRival02 and slot 2
        /// gizmoRival03. Example: coches {4, 2, 5} puts Rival03 on gizmoRival01, Rival01 on
        /// gizmoRival02 and Rival04 on gizmoRival03, and destroys Rival02.
        /// </summary>
        public void actualizaRivales() {
                if (object.Equals(coches[0], 2)) {
                        GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival01").transform.position;
                        GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
                        GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[0], 3)) {
                        GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival01").transform.position;
                        GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
                        GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[0], 4)) {
                        GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival01").transform.position;
                        GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
                        GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[0], 5)) {
                        GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival01").transform.position;
                        GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
                        GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[1], 2)) {
                        GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival02").transform.position;
                        GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
                        GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[1], 3)) {
                        GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival02").transform.position;
                        GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
                        GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[1], 4)) {
                        GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival02").transform.position;
                        GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
                        GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[1], 5)) {
                        GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival02").transform.position;
                        GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
                        GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[2], 2)) {
                        GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival03").transform.position;
                        GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;
                        GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[2], 3)) {
                        GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival03").transform.position;
                        GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;
                        GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[2], 4)) {
                        GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival03").transform.position;
                        GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;
                        GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
                }
                if (object.Equals(coches[2], 5)) {
                        GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival03").transform.position;
                        GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival03").transform.rotation;
                        GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
                        GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
                }
                // Because coches holds three distinct values from 2 to 5, exactly one of these
                // four lines destroys its rival.
                if (!object.Equals(coches[0], 2) && !object.Equals(coches[1], 2) && !object.Equals(coches[2], 2)) Destroy(GameObject.Find("Rival01"));
                if (!object.Equals(coches[0], 3) && !object.Equals(coches[1], 3) && !object.Equals(coches[2], 3)) Destroy(GameObject.Find("Rival02"));
                if (!object.Equals(coches[0], 4) && !object.Equals(coches[1], 4) && !object.Equals(coches[2], 4)) Destroy(GameObject.Find("Rival03"));
                if (!object.Equals(coches[0], 5) && !object.Equals(coches[1], 5) && !object.Equals(coches[2], 5)) Destroy(GameObject.Find("Rival04"));
        }

        /// <summary>
        /// Draws the speedometer needle every GUI pass and, while the race is live, moves the time
        /// bar and writes the clock text.
        /// </summary>
        public void OnGUI () {
                float posX = (Screen.width * 0.91f) - (100 * coefH);
                float posY = 0;
                // The needle angle grows with forward speed: speed 25 with velocidadMaxima 50
                // gives 90 degrees. Abs makes reversing at the same speed give the same angle.
                float giroMotor = Mathf.Abs((miVelocidadRelativa/velocidadMaxima) * 180);
                // The pivot is the centre of the scaled 200 by 200 needle rectangle drawn next.
                GUIUtility.RotateAroundPivot (giroMotor, new Vector2(posX + (100 * coefH), posY + (100 * coefV)));
                GUI.DrawTexture(new Rect(posX, posY, 200 * coefH, 200 * coefV), puntero);
                if (juego) {
                        // The bar's x slides from -0.2 at clock 0 to 0 at cronoNivel; at 172.5
                        // seconds it is -0.1, and it is capped at 0 after that.
                        float run = -0.2f + ((@global.crono/cronoNivel) * 0.2f);
                        if (!(run <= 0)) run = 0;
                        Vector3 barra = GameObject.Find("GUIbarraTiempo").guiTexture.transform.position;
                        barra.x = run;
                        GameObject.Find("GUIbarraTiempo").guiTexture.transform.position = barra;
                        string cronoTexto = @global.crono.ToString();
                        // The clock shows at most five characters, so 123.4567 appears as 123.4
                        // and 7.25 appears unchanged.
                        GameObject.Find("GUIcrono").guiText.text = cronoTexto.Substring(0, Mathf.Min(5, cronoTexto.Length));
                }
        }

        /// <summary>
        /// Per-frame work: cockpit camera roll and pull-back, ending slow motion, advancing the
        /// race clock and its timeout countdown, the flip check and gear choice, wheel mesh
        /// animation, the hard-deceleration trigger for slow motion, and keeping the snow above its
        /// gizmo.
        /// </summary>
        public void Update () {
                if (flipCam == -1) {
                        // eulerAngles.z lies between 0 and 360. Values between 0 and 180 are rolls
                        // one way; values between 180 and 360 are turned into -180 to 0 in the
                        // second branch.
                        float inclinacion = transform.rotation.eulerAngles.z;
                        if (!(inclinacion <= 0 || inclinacion >= 180)) {
                                // Camera roll follows the car's roll by 0.5 degrees per frame up
                                // to 10. This branch only raises it, so it moves back only when
                                // the car rolls the other way.
                                if (!(inclinacion <= inclinaCam)) inclinaCam += 0.5f;
                                if (!(inclinaCam <= 10)) inclinaCam = 10;
                        }
                        if (!(inclinacion >= 360 || inclinacion <= 180)) {
                                inclinacion -= 360;
                                if (!(inclinacion >= inclinaCam)) inclinaCam -= 0.5f;
                                if (!(inclinaCam >= -10)) inclinaCam = -10;
                        }
                        Quaternion rotacionCam = cam2.transform.localRotation;
                        Vector3 angulosCam = rotacionCam.eulerAngles;
                        angulosCam.z = -inclinaCam;
                        rotacionCam.eulerAngles = angulosCam;
                        cam2.transform.localRotation = rotacionCam;
                        Vector3 posicionCam = cam2.transform.localPosition;
                        // The camera pulls back with forward speed: -0.4 at rest, -0.6 at speed 30
                        // and -0.7 at speed 45.
                        posicionCam.z = -0.4f + (-0.2f * (relativeVelocity.z/30));
                        cam2.transform.localPosition = posicionCam;
                }
                if (controlCLenta) {
                        // Time.deltaTime is already scaled by timeScale 0.2, so the 0.5 limit is
                        // about 2.5 seconds of real time.
                        camaraLenta += Time.deltaTime;
                        if (!(camaraLenta <= 0.5f)) {
                                GameObject.Find("GUIacelerador").guiTexture.enabled = true;
                                GameObject.Find("GUIfreno").guiTexture.enabled = true;
                                GameObject.Find("GUIreset").guiTexture.enabled = true;
                                GameObject.Find("GUIexit").guiTexture.enabled = true;
                                if (@global.coche == 1) GameObject.Find("GUIcamara").guiTexture.enabled = true;
                                Time.timeScale = 1.0f;
                                // fixedDeltaTime follows timeScale, so physics keeps one step per
                                // 0.03 real seconds: 0.03 now and 0.006 in slow motion.
                                Time.fixedDeltaTime = 0.03f * Time.timeScale;
                                controlCLenta = false;
                                GameObject.Find("mascaraMenu").guiTexture.enabled = false;
                        }
                }
                if (juego) {
                        if (cronoFunciona) {
                                // In slow motion the clock gains a fifth of the already scaled
                                // frame time, so it runs at one twenty-fifth of real speed.
                                if (!controlCLenta) @global.crono += Time.deltaTime; else @global.crono += Time.deltaTime / 5.0f;
                                // cronoAnterior is set to cronoNivel when the race starts, so the
                                // first tick comes once the clock passes 346. Each later tick
                                // comes when it passes the previous tick's value plus one.
                                if (!(@global.crono <= cronoAnterior + 1)) {
                                        krono--;
                                        cronoAnterior = @global.crono;
                                        // The else belongs to the inner if. Ticks -1 to -4 each
                                        // play bip. Tick -5 plays biplong, sets the clock to 600
                                        // and ends the race as a failure, because juegoBien stays
                                        // false.
                                        if (krono < 0) if (krono == -5) {
                                                audio.PlayOneShot(biplong);
                                                @global.crono = 600;
                                                juego = false;
                                                cronoFunciona = false;
                                                StartCoroutine(finalizaJuego());
                                        } else audio.PlayOneShot(bip);
                                }
                        }
                        // Flip recovery is paused during slow motion.
                        if (!controlCLenta) VerificaVolcado();
                        CambioDeMarchas();
                }
                // Runs even after the race ends, so the wheels keep turning and settling.
                ActualizaModeloRuedas();
                if (!controlCLenta) {
                        // Both values are set by CambioDeMarchas: rmiVelocidadRelativa is the
                        // previous frame's forward speed. A drop of more than 20 in one frame,
                        // such as from 28 to 6, starts slow motion.
                        float deceleracion = rmiVelocidadRelativa - miVelocidadRelativa;
                        if (!(deceleracion <= 20)) disparaCamaraLenta();
                }
                // The snow object is kept two units above gizmoNieve.
                GameObject.Find("Nieve").transform.position = GameObject.Find("gizmoNieve").transform.position + (Vector3.up * 2);
        }

        /// <summary>
        /// Physics step. While the clock runs, flip alternates so that actualizaYo records on every
        /// second step. During the race the method refreshes local velocity, grounding, drag and
        /// engine power, and applies thrust if any wheel touches ground. After the race only drag
        /// is applied, so the car slows down.
        /// </summary>
        public void FixedUpdate () {
                if (cronoFunciona) {
                        flip *= -1;
                        if (flip == 1) actualizaYo();
                }
                if (juego) {
                        relativeVelocity = transform.InverseTransformDirection (rigidbody.velocity);
                        // Must run before AplicaEmpuje, which is gated on the puedoConducir value
                        // set here.
                        DeterminaConduccionGiro();
                        UpdateDrag();
                        CalculateEnginePower();
                        if (puedoConducir) AplicaEmpuje();
                } else {
                        relativeVelocity = transform.InverseTransformDirection (rigidbody.velocity);
                        UpdateDrag();
                }
        }

        public void actualizaYo() {
                // la camara lenta graba mas muestras por segundo: no pasar del final (ni del relleno de cadenaRecorrido)
                if (salvadoInd + 36 >= salvadoValores.Length) return;
                salvadoValores[salvadoInd] = transform.position.x;
                salvadoValores[salvadoInd + 1] = transform.position.y;
                salvadoValores[salvadoInd + 2] = transform.position.z;
                salvadoValores[salvadoInd + 3] = transform.eulerAngles.x;
                salvadoValores[salvadoInd + 4] = transform.eulerAngles.y;
                salvadoValores[salvadoInd + 5] = transform.eulerAngles.z;
                salvadoInd += 6;
        }

        /// <summary>
        /// Handles every trigger the car enters. Every trigger name must be at least five
        /// characters long, because the first five characters of each name are split into a
        /// three-letter prefix and a two-character number, including the start and finish triggers.
        /// </summary>
        public void OnTriggerEnter (Collider disparador) {
                string paso = disparador.gameObject.name;
                print (paso);
                if (paso == "triggerSalida") {
                        // Destroying the start trigger makes the clock start only once.
                        Destroy(GameObject.Find("triggerSalida"));
                        cronoFunciona = true;
                        // Places the first timeout tick at cronoNivel + 1 seconds of race time.
                        cronoAnterior = cronoNivel;
                        @global.crono = 0;
                }
                if (paso == "triggerLlegadaX") {
                        // A lap counts only after paso01 to paso12 have been passed in order,
                        // which leaves siguiente at 13. Crossing the finish earlier only rewrites
                        // the lap text.
                        if (siguiente == 13) {
                                vuelta += 1;
                                audio.PlayOneShot(arco);
                                siguiente = 1;
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                                // Entering lap 3 raises the finish sign into view and sinks the
                                // sign placed before it.
                                if (juego && vuelta == 3) {
                                        Vector3 letrero = GameObject.Find("letreroFinish").transform.position;
                                        letrero.y = 22.18f;
                                        GameObject.Find("letreroFinish").transform.position = letrero;
                                        Vector3 preletrero = GameObject.Find("preletreroFinish").transform.position;
                                        preletrero.y = -200;
                                        GameObject.Find("preletreroFinish").transform.position = preletrero;
                                }
                                // Completing lap 3 finishes the race successfully. Setting juego
                                // to false stops the clock and thrust, and finalizaJuego then
                                // compares the time with the stored best.
                                if (juego && vuelta == 4) {
                                        audio.PlayOneShot(espectadores);
                                        cronoFunciona = false;
                                        juego = false;
                                        juegoBien = true;
                                        hallegado = true;
                                        StartCoroutine(finalizaJuego());
                                }
                        }
                        if (vuelta < 4) GameObject.Find("tvueltas").guiText.text = @global.mensaje05 + vuelta + "/3"; else GameObject.Find("tvueltas").guiText.text = "FINISH";
                }
                string prefijo = paso.Substring(0, 3);
                string numeroPunto = paso.Substring(3, 2);
                if (prefijo == "way") {
                        acumulado += 1;
                        // For a name such as way07, characters 3 and 4 give 7; int.Parse throws if
                        // those two characters are not digits.
                        mipunto = int.Parse(numeroPunto);
                        Vector3 rivalYo = GameObject.Find("GUIrivalYo").transform.position;
                        rivalYo.x = 0.83f + (acumulado * 0.00042857142f);
                        GameObject.Find("GUIrivalYo").transform.position = rivalYo;
                }
                // Each gate advances siguiente only when it is the next one expected, so gates
                // taken out of order or twice are ignored. paso02 also sinks puenteSalida every
                // time it is touched.
                switch (paso) {
                case "paso01":
                        if (siguiente == 1) {
                                siguiente = 2;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso02":
                        if (siguiente == 2) {
                                siguiente = 3;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        Vector3 puente = GameObject.Find("puenteSalida").transform.position;
                        puente.y = -200;
                        GameObject.Find("puenteSalida").transform.position = puente;
                        break;
                case "paso03":
                        if (siguiente == 3) {
                                siguiente = 4;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso04":
                        if (siguiente == 4) {
                                siguiente = 5;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso05":
                        if (siguiente == 5) {
                                siguiente = 6;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso06":
                        if (siguiente == 6) {
                                siguiente = 7;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso07":
                        if (siguiente == 7) {
                                siguiente = 8;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso08":
                        if (siguiente == 8) {
                                siguiente = 9;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso09":
                        if (siguiente == 9) {
                                siguiente = 10;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso10":
                        if (siguiente == 10) {
                                siguiente = 11;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso11":
                        if (siguiente == 11) {
                                siguiente = 12;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                case "paso12":
                        if (siguiente == 12) {
                                siguiente = 13;
                                audio.PlayOneShot(arco);
                                GameObject.Find("siguiente").guiText.text = siguiente.ToString();
                        }
                        break;
                }
        }

        /// <summary>
        /// Hitting an object whose name starts with Riv at a relative speed above 30 starts slow
        /// motion; the colliding object's name must have at least three characters.
        /// </summary>
        public void OnCollisionEnter (Collision colisionador) {
                string prefijo = colisionador.gameObject.name.Substring(0, 3);
                if (!(colisionador.relativeVelocity.magnitude <= 30 || prefijo != "Riv")) disparaCamaraLenta();
        }

        /// <summary>
        /// Starts slow motion: hides the control buttons, stops the skid sound, plays the
        /// explosion, runs time at a fifth of normal speed and shows the screen mask. Update
        /// restores all of this once camaraLenta passes 0.5. It uses sound, which is assigned only
        /// in Main.
        /// </summary>
        public void disparaCamaraLenta () {
                GameObject.Find("GUIacelerador").guiTexture.enabled = false;
                GameObject.Find("GUIfreno").guiTexture.enabled = false;
                GameObject.Find("GUIreset").guiTexture.enabled = false;
                GameObject.Find("GUIexit").guiTexture.enabled = false;
                if (@global.coche == 1) GameObject.Find("GUIcamara").guiTexture.enabled = false;
                sound.Skid(false, 0.0f);
                audio.PlayOneShot(explosion);
                Time.timeScale = 0.2f;
                Time.fixedDeltaTime = 0.03f * Time.timeScale;
                camaraLenta = 0;
                controlCLenta = true;
                GameObject.Find("mascaraMenu").guiTexture.enabled = true;
        }

        /// <summary>
        /// Resets the car after it has stayed rolled between 70 and 290 degrees of local z for more
        /// than two seconds; for example, lying at 90 degrees for 2.1 seconds triggers the reset.
        /// The car keeps its heading but is turned upright with world up, lifted one unit, and
        /// loses all velocity and engine power.
        /// </summary>
        public void VerificaVolcado () {
                if (!(transform.localEulerAngles.z <= 70) && !(transform.localEulerAngles.z >= 290)) resetTimer += Time.deltaTime; else resetTimer = 0;
                if (!(resetTimer <= 2)) {
                        transform.rotation = Quaternion.LookRotation(transform.forward);
                        transform.position = transform.position + Vector3.up;
                        rigidbody.velocity = Vector3.zero;
                        rigidbody.angularVelocity = Vector3.zero;
                        resetTimer = 0;
                        currentEnginePower = 0;
                }
        }

        /// <summary>
        /// Animates the four wheel meshes and feeds the skid-mark methods. It steers the front
        /// gizmos and the steering wheel, spins the meshes by forward speed, and then, wheel by
        /// wheel, casts a ray down to set the suspension offset and the contact data.
        /// contactoSuelo, wheelVelo and groundSpeed are overwritten for each wheel, so each huellas
        /// call must stay right after its own wheel's raycast.
        /// </summary>
        public void ActualizaModeloRuedas () {
                bloqueo = false;
                anguloDireccion = GameObject.Find("gizmoRueda0").transform.localEulerAngles;
                // The lock shrinks linearly with speed. With lock 25 and top speed 50, full
                // steering gives 25 degrees at rest, 12.5 at speed 25 and 0 at speed 50; reversing
                // raises it above 25.
                anguloDireccion.y = posVolante * (anguloGiroBajaVel - ((miVelocidadRelativa/velocidadMaxima) * anguloGiroBajaVel));
                Rueda0.transform.localEulerAngles = anguloDireccion;
                Rueda1.transform.localEulerAngles = anguloDireccion;
                Vector3 giroVolante = transform.FindChild("volantePlano").transform.localEulerAngles;
                // The steering-wheel mesh turns four times the road-wheel angle.
                giroVolante.z = anguloDireccion.y * 4;
                transform.FindChild("volantePlano").transform.localEulerAngles = giroVolante;
                // Forward speed times 1.9 per second, converted from radians to degrees by
                // 57.29578, gives this frame's wheel spin.
                Vector3 giroRueda = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
                GameObject.Find("WheelFL.2").transform.Rotate(giroRueda);
                GameObject.Find("WheelFR.2").transform.Rotate(giroRueda);
                // Braking with throttle -1 while moving forward faster than 5 locks the rear
                // meshes and sets bloqueo; otherwise the rear meshes spin like the front ones.
                if (!(relativeVelocity.z <= 5 || posAcelerador != -1)) bloqueo = true; else {
                        GameObject.Find("WheelRL.2").transform.Rotate(giroRueda);
                        GameObject.Find("WheelRR.2").transform.Rotate(giroRueda);
                }
                float suspension = 0;
                RaycastHit hit;
                wheel = GameObject.Find("gizmoRueda0").GetComponent<WheelCollider>();
                // The ray reaches ruedaRadio + desplaza, which is 0.5 for car 1. The offset is the
                // hit distance minus the radius, clamped to plus or minus desplaza, so a hit at
                // 0.45 gives 0.05. With no hit, the wheel hangs at full travel desplaza.
                if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit, ruedaRadio + desplaza)) {
                        suspension = hit.distance - ruedaRadio;
                        if (!(suspension <= desplaza)) suspension = desplaza;
                        if (!(suspension >= -desplaza)) suspension = -desplaza;
                        wheelVelo = rigidbody.GetPointVelocity(hit.point);
                        groundSpeed = GameObject.Find("WheelFL.2").transform.InverseTransformDirection(wheelVelo);
                        contactoSuelo = hit.point;
                        if (juego && !controlCLenta) huellas0(hit);
                } else {
                        // Leaving the ground closes the open skid strip, so the next mark starts a
                        // new one.
                        if (lastSkidmark0 != -1) lastSkidmark0 = -1;
                        suspension = desplaza;
                }
                if (@global.coche == 1 && flipCam == -1) {
                        Vector3 posicionCam = cam2.transform.localPosition;
                        // In cockpit view the camera bobs by a fifth of the front-left offset,
                        // giving a height of 1.17 at offset 0.05.
                        posicionCam.y = 1.16f + (suspension/5);
                        cam2.transform.localPosition = posicionCam;
                }
                // The mesh sits at the offset below the gizmo and shifts sideways by 0.3 times the
                // remaining travel. With desplaza 0.1 and offset 0.05, the shift is 0.015. Left
                // wheels move along -right and right wheels along +right.
                GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension - wheel.transform.right * ((desplaza - suspension) * 0.3f);
                wheel = GameObject.Find("gizmoRueda1").GetComponent<WheelCollider>();
                if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio + desplaza)) {
                        suspension = hit.distance - ruedaRadio;
                        if (!(suspension <= desplaza)) suspension = desplaza;
                        if (!(suspension >= -desplaza)) suspension = -desplaza;
                        wheelVelo = rigidbody.GetPointVelocity(hit.point);
                        groundSpeed = GameObject.Find("WheelFR.2").transform.InverseTransformDirection(wheelVelo);
                        contactoSuelo = hit.point;
                        if (juego && !controlCLenta) huellas1(hit);
                } else {
                        if (lastSkidmark1 != -1) lastSkidmark1 = -1;
                        suspension = desplaza;
                }
                GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension + wheel.transform.right * ((desplaza - suspension) * 0.3f);
                wheel = GameObject.Find("gizmoRueda2").GetComponent<WheelCollider>();
                if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio + desplaza)) {
                        suspension = hit.distance - ruedaRadio;
                        if (!(suspension <= desplaza)) suspension = desplaza;
                        if (!(suspension >= -desplaza)) suspension = -desplaza;
                        wheelVelo = rigidbody.GetPointVelocity(hit.point);
                        groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
                        contactoSuelo = hit.point;
                        // Rear wheels record the surface type; when both rear wheels touch ground,
                        // the rear-right result is the one kept.
                        if ((hit.transform.gameObject.name == "Terreno")) derrapeTipo = 1; else derrapeTipo = 2;
                        if (juego && !controlCLenta) huellas2(hit);
                } else {
                        if (lastSkidmark2 != -1) {
                                lastSkidmark2 = -1;
                                // Rear wheels also stop the skid sound when they leave the ground
                                // with a strip open.
                                sound.Skid(false, 0);
                        }
                        suspension = desplaza;
                }
                GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension - wheel.transform.right * ((desplaza - suspension) * 0.3f);
                wheel = GameObject.Find("gizmoRueda3").GetComponent<WheelCollider>();
                if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio + desplaza)) {
                        suspension = hit.distance - ruedaRadio;
                        if (!(suspension <= desplaza)) suspension = desplaza;
                        if (!(suspension >= -desplaza)) suspension = -desplaza;
                        wheelVelo = rigidbody.GetPointVelocity(hit.point);
                        groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
                        contactoSuelo = hit.point;
                        if ((hit.transform.gameObject.name == "Terreno")) derrapeTipo = 1; else derrapeTipo = 2;
                        if (juego && !controlCLenta) huellas3(hit);
                } else {
                        if (lastSkidmark3 != -1) {
                                lastSkidmark3 = -1;
                                sound.Skid(false, 0);
                        }
                        suspension = desplaza;
                }
                GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * suspension + wheel.transform.right * ((desplaza - suspension) * 0.3f);
        }

        /// <summary>
        /// Front-left skid marks. While a strip is open, a new sample is taken only after 0.02
        /// seconds; with no strip open, every call samples. A sample lays a mark 0.01 above the
        /// contact point and continues the strip when the wheel's sideways ground speed exceeds
        /// minimoDerrape; otherwise it closes the strip.
        /// </summary>
        public void huellas0 (RaycastHit hit) {
                if (!(skidmarkTime[0] >= 0.02f || lastSkidmark0 == -1)) skidmarkTime[0] += Time.deltaTime; else {
                        skidmarkTime[0] = 0;
                        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
                        if (!(velocidadDerrapeLateral <= minimoDerrape)) lastSkidmark0 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark0); else lastSkidmark0 = -1;
                }
        }

        /// <summary>
        /// Same as huellas0 for the front-right wheel, using slot 1 and lastSkidmark1.
        /// </summary>
        public void huellas1 (RaycastHit hit) {
                if (!(skidmarkTime[1] >= 0.02f || lastSkidmark1 == -1)) skidmarkTime[1] += Time.deltaTime; else {
                        skidmarkTime[1] = 0;
                        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
                        if (!(velocidadDerrapeLateral <= minimoDerrape)) lastSkidmark1 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark1); else lastSkidmark1 = -1;
                }
        }

        /// <summary>
        /// Rear-left skid marks, smoke and sound. Besides real sideways slip, two cases force a
        /// slip of 0.8, which is above the 0.55 threshold. The first is full throttle below forward
        /// speed 5, which also spins the mesh an extra 50 degrees. The second is locked rear wheels
        /// (bloqueo).
        /// </summary>
        public void huellas2 (RaycastHit hit) {
                if (!(skidmarkTime[2] >= 0.02f || lastSkidmark2 == -1)) skidmarkTime[2] += Time.deltaTime; else {
                        skidmarkTime[2] = 0;
                        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
                        if (posAcelerador == 1 && !(relativeVelocity.z >= 5)) {
                                velocidadDerrapeLateral = 0.8f;
                                GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
                        }
                        if (bloqueo) velocidadDerrapeLateral = 0.8f;
                        if (!(velocidadDerrapeLateral <= minimoDerrape)) {
                                // Smoke drifts with the emitter's local velocity turned into world
                                // axes, plus its world velocity and a twentieth of the wheel's
                                // ground-point velocity.
                                Vector3 smokeVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
                                if (lastSkidmark2 != -1) {
                                        // While a strip continues, particles are spread from the
                                        // last emission point to the contact point at a random
                                        // rate per second. Example: rate 10, last emission at 1.00
                                        // s and now 1.25 s give bounds 10 and 12.5 and emitTotal
                                        // 13 - 10 = 3. The loop then emits four particles at
                                        // fractions 0, 0.4, 0.8 and 1, because InverseLerp clamps
                                        // 1.2 to 1.
                                        float rate = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
                                        float lowerEmitTime = lastEmitTime2 * rate;
                                        float upperEmitTime = Time.time * rate;
                                        int emitTotal = Mathf.CeilToInt(upperEmitTime) - Mathf.CeilToInt(lowerEmitTime);
                                        int firstEmitTime = Mathf.CeilToInt(lowerEmitTime);
                                        for (int i=0; i<=emitTotal; i++) {
                                                float emitTime = Mathf.InverseLerp(lowerEmitTime, upperEmitTime, firstEmitTime + i);
                                                // Particle size is scaled by slip times 0.1, held
                                                // between 0.5 and 1, so slip 0.8 gives half size and
                                                // slip 12 gives full size.
                                                skidSmoke.Emit(Vector3.Lerp(lastEmitPosition2, contactoSuelo, emitTime) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), smokeVelocity + (wheelVelo * 0.05f), Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color (0.5f, 0.5f, 0.5f, 0.2f));
                                        }
                                } else skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), smokeVelocity + (wheelVelo * 0.05f), Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color (0.5f, 0.5f, 0.5f, 0.5f));
                                // Remembering the point and time lets the next call fill the gap
                                // since this one.
                                lastEmitPosition2 = contactoSuelo;
                                lastEmitTime2 = Time.time;
                                lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
                                // Skid volume is slip times 0.3, capped at 1, so slip 0.8 gives
                                // 0.24. huellas3 calls Skid after this in the same frame, so its
                                // value is the one that stays.
                                sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
                        } else {
                                lastSkidmark2 = -1;
                                sound.Skid(false, 0.0f);
                        }
                }
        }

        /// <summary>
        /// Same as huellas2 for the rear-right wheel, using slot 3, lastSkidmark3,
        /// lastEmitPosition3 and lastEmitTime3.
        /// </summary>
        public void huellas3 (RaycastHit hit) {
                if (!(skidmarkTime[3] >= 0.02f || lastSkidmark3 == -1)) skidmarkTime[3] += Time.deltaTime; else {
                        skidmarkTime[3] = 0;
                        velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
                        if (posAcelerador == 1 && !(relativeVelocity.z >= 5)) {
                                velocidadDerrapeLateral = 0.8f;
                                GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
                        }
                        if (bloqueo) velocidadDerrapeLateral = 0.8f;
                        if (!(velocidadDerrapeLateral <= minimoDerrape)) {
                                Vector3 smokeVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
                                if (lastSkidmark3 != -1) {
                                        float rate = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
                                        float lowerEmitTime = lastEmitTime3 * rate;
                                        float upperEmitTime = Time.time * rate;
                                        int emitTotal = Mathf.CeilToInt(upperEmitTime) - Mathf.CeilToInt(lowerEmitTime);
                                        int firstEmitTime = Mathf.CeilToInt(lowerEmitTime);
                                        for (int j=0; j<=emitTotal; j++) {
                                                float emitTime = Mathf.InverseLerp(lowerEmitTime, upperEmitTime, firstEmitTime + j);
                                                skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, emitTime) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), smokeVelocity + (wheelVelo * 0.05f), Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color (0.5f, 0.5f, 0.5f, 0.2f));
                                        }
                                } else skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), smokeVelocity + (wheelVelo * 0.05f), Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color (0.5f, 0.5f, 0.5f, 0.5f));
                                lastEmitPosition3 = contactoSuelo;
                                lastEmitTime3 = Time.time;
                                lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
                                sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
                        } else {
                                lastSkidmark3 = -1;
                                sound.Skid(false, 0.0f);
                        }
                }
        }

        /// <summary>
        /// Saves the previous forward speed for Update's deceleration test, then sets the gear to
        /// the number of the first five shift speeds that the forward speed exceeds. Example: speed
        /// 14 exceeds 5.75, 10 and 13, giving gear 3. Any speed at or below 5.75, including
        /// reversing, gives gear 0.
        /// </summary>
        public void CambioDeMarchas () {
                rmiVelocidadRelativa = miVelocidadRelativa;
                miVelocidadRelativa = relativeVelocity.z;
                marchaActual = 0;
                for (int q = 0; q < numeroDeCambios - 1; q++) if (!(relativeVelocity.z <= velocidadesCambio[q])) marchaActual = q + 1;
        }

        /// <summary>
        /// Applies drag in the car's own axes. Each axis grows with the square of its speed and is
        /// scaled by dragMultiplier, then the result is turned to world space and scaled by mass
        /// and frame time. Sideways drag is also multiplied by velocidadMaxima over total speed,
        /// and below a sideways speed of 5 it becomes linear. Example: sideways speed 10 at total
        /// speed 25 with multiplier 1.5 gives -150 times 2, or -300; sideways speed 2 gives -3.
        /// </summary>
        public void UpdateDrag () {
                Vector3 nuevoDrag = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
                nuevoDrag = Vector3.Scale(dragMultiplier, nuevoDrag);
                nuevoDrag.x *= (velocidadMaxima/relativeVelocity.magnitude);
                if (!(Mathf.Abs(relativeVelocity.x) >= 5)) nuevoDrag.x = -relativeVelocity.x * dragMultiplier.x;
                rigidbody.AddForce(transform.TransformDirection(nuevoDrag) * rigidbody.mass * Time.deltaTime);
        }

        /// <summary>
        /// Ramps currentEnginePower and then clamps it to the current gear's band. Released
        /// throttle loses 100 per second and throttle against the motion loses 300 per second.
        /// Throttle with the motion gains 150 times EvaluateNormPower of the power as a fraction of
        /// the top value 1060. Mathf.Sign(0) is 1, so pressing forward from a standstill counts as
        /// throttle with the motion.
        /// </summary>
        public void CalculateEnginePower () {
                if (posAcelerador == 0) currentEnginePower -= Time.deltaTime * 100; else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador)) {
                        // Example: power 530 gives 0.5, a multiplier of 5.5 and a gain of 825 per
                        // second.
                        normPower = currentEnginePower/engineForceValues[engineForceValues.Length - 1] * 1;
                        currentEnginePower += Time.deltaTime * 150 * EvaluateNormPower(normPower);
                } else currentEnginePower -= Time.deltaTime * 300;
                // Gear 0 allows 0 to 185, and gear k allows engineForceValues[k-1] to
                // engineForceValues[k], for instance 535 to 710 in gear 3. A shift up therefore
                // lifts the power to at least the new gear's floor.
                if (marchaActual == 0) currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]); else currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
                // Coasting forward replaces the clamped value with a negative one, for example
                // -120 at speed 12, which AplicaEmpuje turns into a rearward force.
                if (posAcelerador == 0 && !(relativeVelocity.z <= 0)) currentEnginePower = -10 * relativeVelocity.z;
        }

        /// <summary>
        /// Any grounded wheel allows thrust; only the front wheels allow steering. Each gizmo's
        /// collider is read as a WheelCollider.
        /// </summary>
        public void DeterminaConduccionGiro () {
                puedoConducir = false;
                puedoGirar = false;
                WheelCollider wc = (WheelCollider)Rueda0.collider;
                if (wc.isGrounded) {
                        puedoGirar = true;
                        puedoConducir = true;
                }
                wc = (WheelCollider)Rueda1.collider;
                if (wc.isGrounded) {
                        puedoGirar = true;
                        puedoConducir = true;
                }
                wc = (WheelCollider)Rueda2.collider;
                if (wc.isGrounded) puedoConducir = true;
                wc = (WheelCollider)Rueda3.collider;
                if (wc.isGrounded) puedoConducir = true;
        }

        public void AplicaEmpuje () {
                float factorChapuza = 1.3f;
                FuerzaAceleracion = 0;
                FuerzaFrenada = 0;
                if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador)) FuerzaAceleracion = Mathf.Sign(posAcelerador) * currentEnginePower * rigidbody.mass * factorChapuza; else FuerzaFrenada = Mathf.Sign(posAcelerador) * engineForceValues[0] * rigidbody.mass * 1.6f;
                rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada) * @global.cvMotor * 0.88f);
        }

        /// <summary>
        /// Six shift speeds and six power limits, rising in steps of 175 from 185 to 1060; their
        /// indexes match marchaActual.
        /// </summary>
        public void SetupCajaCambios () {
                engineForceValues = new float[numeroDeCambios];
                velocidadesCambio = new float[numeroDeCambios];
                velocidadesCambio = new float[] {5.75f, 10, 13, 15, 17, 18.5f};
                engineForceValues = new float[] {185, 360, 535, 710, 885, 1060};
        }

        /// <summary>
        /// Looks up the scene's Skidmarks object and the particle emitter under it that is used for
        /// smoke. Without such an object it prints a message and skidmarks stays null. skidmarkTime
        /// gets one slot per wheel.
        /// </summary>
        public void SetUpSkidmarks () {
                if (FindObjectOfType(typeof(Skidmarks))) {
                        skidmarks = FindObjectOfType(typeof(Skidmarks)) as Skidmarks;
                        skidSmoke = skidmarks.GetComponentInChildren<ParticleEmitter>();
                } else print("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
                skidmarkTime = new float[4];
                for (int q = 0; q < skidmarkTime.Length; q++) skidmarkTime[q] = 0;
        }

        /// <summary>
        /// Ends the race. A finished race with a time below the stored best saves the recording.
        /// The method stops engine and skid sounds and grows the end texts by 0.025 every 0.02
        /// seconds until GUIpensarFinish reaches scale 1, which takes 40 steps when starting from
        /// 0. It then either counts down and reloads the level or shows the result.
        /// </summary>
        public IEnumerator finalizaJuego () {
                int c;
                if (hallegado) {
                        salvado = PlayerPrefs.GetFloat("salvado07");
                        // Lower times are better; with no valid stored time, the 999.99 set in
                        // Awake is beaten by any finished race.
                        if (salvado > @global.crono) {
                                salvadoRecorrido();
                                audio.clip = espectadores;
                                audio.loop = false;
                                audio.Play();
                        }
                }
                sound.Skid(false, 0);
                sound.motorIdle.Stop();
                sound.motorDrive.Stop();
                audio.PlayOneShot(bip);
                // The growth loop also stops if juego turns true again.
                while (juego == false && GameObject.Find("GUIpensarFinish").guiText.transform.localScale.x < 1) {
                        GameObject.Find("GUIenFinish").guiText.transform.localScale += new Vector3(0.025f, 0.025f);
                        GameObject.Find("GUIpensarFinish").guiText.transform.localScale += new Vector3(0.025f, 0.025f);
                        GameObject.Find("GUI_finBonito").guiText.transform.localScale += new Vector3(0.025f, 0.025f);
                        GameObject.Find("GUI_finFeo").guiText.transform.localScale += new Vector3(0.025f, 0.025f);
                        GameObject.Find("GUIreintento").guiText.transform.localScale += new Vector3(0.025f, 0.025f);
                        GameObject.Find("GUIvolverMenu").guiText.transform.localScale += new Vector3(0.025f, 0.025f);
                        yield return new WaitForSeconds(0.02f);
                }
                audio.PlayOneShot(bip);
                // Failure path: shows the failure text with mensaje23 and a 3, 2, 1 countdown of
                // 0.8 seconds per step, then reloads escena07.
                if (!juegoBien) {
                        GameObject.Find("GUI_finFeo").guiText.transform.localScale = new Vector3(1, 1, 1);
                        yield return new WaitForSeconds(0.2f);
                        for (c=3; c>0; c--) {
                                GameObject.Find("GUI_finFeo").guiText.text = @global.mensaje23 + " " + c;
                                yield return new WaitForSeconds(0.8f);
                        }
                        GameObject.Find("GUI_finFeo").guiText.transform.localScale = new Vector3(0, 0, 0);
                        Application.LoadLevel("escena07");
                } else {
                        // Success path: the text depends on @global.superaNivel(7). Then come the
                        // fireworks, the final lap text and an enlarged clock, and for cars other
                        // than 1 the retry prompt blinks every second.
                        GameObject.Find("GUI_finBonito").guiText.text = @global.superaNivel(7) ? @global.mensaje06 : @global.mensaje01;
                        GameObject.Find("GUI_finBonito").guiText.transform.localScale = new Vector3(1, 1, 1);
                        GameObject.Find("emitirFinalFuegos").particleEmitter.emit = true;
                        yield return new WaitForSeconds(0.5f);
                        if (vuelta < 4) GameObject.Find("tvueltas").guiText.text = @global.mensaje05 + reintento + "/3"; else GameObject.Find("tvueltas").guiText.text = "FINISH";
                        if (vuelta > 3) vuelta = 3;
                        audio.PlayOneShot(bip);
                        yield return new WaitForSeconds(1);
                        GameObject.Find("GUIcrono").guiText.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                        audio.PlayOneShot(bip);
                        // A clock value of 599 or more means the timeout value 600 set in Update,
                        // which is shown as ∞.
                        if (@global.crono >= 599) GameObject.Find("GUIcrono").guiText.text = "∞";
                        yield return new WaitForSeconds(1.5f);
                        // This loop has no exit, so the coroutine stays alive until the object is
                        // destroyed or the scene changes.
                        if (@global.coche != 1) while (true) {
                                audio.PlayOneShot(bip);
                                GameObject.Find("GUIreintento").guiText.transform.localScale = new Vector3(1, 1, 1);
                                GameObject.Find("GUIvolverMenu").guiText.transform.localScale = new Vector3(1, 1, 1);
                                yield return new WaitForSeconds(1);
                                audio.PlayOneShot(bip);
                                GameObject.Find("GUIreintento").guiText.transform.localScale = new Vector3(0, 0, 0);
                                yield return new WaitForSeconds(1);
                        }
                }
        }

        public void salvadoRecorrido() {
                salvadoCadena = @global.cadenaRecorrido(salvadoValores, salvadoInd);
                PlayerPrefs.SetString("lastSalvadoCadena07", salvadoCadena);
                PlayerPrefs.SetFloat("salvado07", @global.crono);
                PlayerPrefs.Save();
        }

        /// <summary>
        /// Calls Sleep on the rigidbodies of the four rivals and each listed scene object, so they
        /// stay still until something hits or pushes them.
        /// </summary>
        public void durmientes() {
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

        public void defineNivel() {
                if (@global.coche == 1) {
                        Destroy(GameObject.Find("buggyDeportivo"));
                        Destroy(GameObject.Find("buggySubaru"));
                        Destroy(GameObject.Find("buggyFuego"));
                        Destroy(GameObject.Find("buggyPorche"));
                }
                if (@global.coche == 2) {
                        Destroy(GameObject.Find("buggyMilitar"));
                        Destroy(GameObject.Find("buggySubaru"));
                        Destroy(GameObject.Find("buggyFuego"));
                        Destroy(GameObject.Find("buggyPorche"));
                }
                if (@global.coche == 3) {
                        Destroy(GameObject.Find("buggyMilitar"));
                        Destroy(GameObject.Find("buggyDeportivo"));
                        Destroy(GameObject.Find("buggyFuego"));
                        Destroy(GameObject.Find("buggyPorche"));
                }
                if (@global.coche == 4) {
                        Destroy(GameObject.Find("buggyMilitar"));
                        Destroy(GameObject.Find("buggyDeportivo"));
                        Destroy(GameObject.Find("buggySubaru"));
                        Destroy(GameObject.Find("buggyPorche"));
                }
                if (@global.coche == 5) {
                        Destroy(GameObject.Find("buggyMilitar"));
                        Destroy(GameObject.Find("buggyDeportivo"));
                        Destroy(GameObject.Find("buggySubaru"));
                        Destroy(GameObject.Find("buggyFuego"));
                }
        }

        /// <summary>
        /// Scales the engine power gain. Up to n = 1 it is 10 - 9n, falling from 10 at zero power
        /// to 1 at the top limit. Beyond n = 1 it is 1.9 - 0.9n, which also gives 1 at n = 1, so
        /// the curve has no jump.
        /// </summary>
        public float EvaluateNormPower (float normPower) {
                if (!(normPower <= 1)) return 1.9f - (normPower * 0.9f); else return 10 - (normPower * 9);
        }

        /// <summary>
        /// Sets coefH and coefV to screen width over 1280 and height over 720, then sizes the
        /// full-screen mask with these raw values. It then rounds both to two decimals and sets
        /// both to the smaller one, so HUD elements keep their proportions. Example: 1024 by 768
        /// gives 0.8 and 1.0667, the mask becomes 1024 by 768, and both factors end at 0.8.
        /// </summary>
        public void proporcionesPantalla() {
                float ancho = Screen.width;
                float alto = Screen.height;
                coefH = 1 + ((ancho - 1280) / 1280);
                coefV = 1 + ((alto - 720) / 720);
                Rect mascara = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
                mascara.width = 1280 * coefH;
                mascara.height = 720 * coefV;
                GameObject.Find("mascaraMenu").guiTexture.pixelInset = mascara;
                GameObject.Find("mascaraMenu").guiTexture.enabled = false;
                coefH = Mathf.Round(coefH * 100.0f) / 100.0f;
                coefV = Mathf.Round(coefV * 100.0f) / 100.0f;
                if (coefH != coefV) {
                        if (coefH >= coefV) coefH = coefV; else coefV = coefH;
                }
                // Gate number font 70 and lap font 40 at the reference size become 56 and 32 at
                // factor 0.8.
                fSize = Mathf.CeilToInt (70 * coefH);
                GameObject.Find("siguiente").guiText.fontSize = fSize;
                fSize = Mathf.CeilToInt (40 * coefH);
                GameObject.Find("tvueltas").guiText.fontSize = fSize;
        }

        /// <summary>
        /// Assigns the sound controller. disparaCamaraLenta, ActualizaModeloRuedas, the rear
        /// huellas methods and finalizaJuego all call sound, so it must be set before any of them
        /// run.
        /// </summary>
        public void Main () {
                sound = transform.GetComponent<SoundController07>();
        }
}
