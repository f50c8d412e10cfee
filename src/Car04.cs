using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public partial class Car04 : MonoBehaviour
{

	[NonSerialized]
	public static int mipunto;

	private float ruedaRadio = 0.4f;

	private bool humo;

	[NonSerialized]
	public static bool cronoFunciona;

	[NonSerialized]
	public static int derrapeTipo;

	// cronómetro nivel 0
	private float cronoNivel;

	// contador para iniciar cada punto de control a cronar
	private int krono;

	// contador de veces que se pulsa reset
	private int reintento;

	private float velAnterior;

	private GameObject Rueda0;

	private GameObject Rueda1;

	private GameObject Rueda2;

	private GameObject Rueda3;

	// camara lenta al producirse un choque
	private float camaraLenta;

	[NonSerialized]
	public static bool controlCLenta;

	private bool aCampeonato;

	[NonSerialized]
	public static float posAcelerador;

	[NonSerialized]
	public static float posVolante;

	public Vector3 dragMultiplier = new Vector3(1.5f, 1.5f, 1f);

	private float initialDragMultiplierX = 10f;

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

	private SoundController04 sound;

	public AudioClip explosion;

	public AudioClip espectadores;

	public AudioClip bip;

	public AudioClip biplong;

	public AudioClip arco;

	private bool puedoGirar;

	private bool puedoConducir;

	private int flipDerrape = 1;

	public Vector3 relativeVelocity = Vector3.zero;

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

	private Vector3 wheelVelo;

	private Vector3 groundSpeed;

	public Vector3 contactoSuelo;

	private float rinclinacion;

	private Transform posOriginal;

	private float inc;

	// desplazamiento suelo
	private float desplaza;

	// array listado de coches rivales
	private UnityScript.Lang.Array coches;

	// contador listado coches rivales
	private int iC;

	// camara2 en interior coche
	public GameObject cam2;

	[NonSerialized]
	public static float inclinaCam;

	[NonSerialized]
	public static float alejaCam;

	[NonSerialized]
	public static int flipCam;

	private int alturaCam;

	private float cronoAnterior;

	// indicador del punto a pasar
	private int siguiente = 1;

	private bool hallegado;

	[NonSerialized]
	public static bool juego = true;

	public virtual void Awake()
	{
		coches = new int[3];
		iC = 0;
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

	public virtual void Start()
	{
		cronoNivel = 125;
		Application.targetFrameRate = 30;
		defineNivel();
		juego = true;
		cronoFunciona = false;
		flipDerrape = 1;
		derrapeTipo = 1;
		siguiente = 1;
		hallegado = false;
		GameObject.Find("siguiente").guiText.text = siguiente.ToString();
		// desplazamiento de la rueda sobre el suelo
		// un relieve demasiado bajo perjudica en el tema de deformar las huellas
		// y si es demasiado alto impide fluidez
		if (@global.coche == 1)
		{
			desplaza = .1f;
		}
		else
		{
			desplaza = .08f;
			// ocultar piloto y casco
			transform.FindChild("conductor").renderer.enabled = false;
			transform.FindChild("casco").renderer.enabled = false;
			// ocultar volante
			transform.FindChild("volantePlano").renderer.enabled = false;
		}
		// controles initactivos al principio
		inclinaCam = 0;
		alejaCam = 0;
		alturaCam = 0;
		controlCLenta = false;
		proporcionesPantalla();
		// cronómetro a cero
		@global.crono = 0;
		// tiempo de aceleración inicializado a posición de salida
		accelerationTimer = Time.time;
		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		// centro de masas del coche
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		SetupCajaCambios();
		SetUpSkidmarks();
		// velocidad máxima de drift en drag (?)
		initialDragMultiplierX = dragMultiplier.x;
		// dormir objetos para restar recursos
		durmientes();
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		// apagar luz reflexiva de los frenos
		GameObject.Find("luzFrenosA").renderer.enabled = false;
		GameObject.Find("luzFrenosB").renderer.enabled = false;

		// EL RESTO ES PURO DISEÑO
		Rect inset;
		inset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		inset.width = 5 * coefH;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		inset.height = 12 * coefV;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = inset;

		GameObject.Find("GUIacelerador").guiTexture.color = new Color(.5f, .5f, .5f, .2f);
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.width = 170 * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.height = 260 * coefV;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.x = -170 * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;

		GameObject.Find("GUIfreno").guiTexture.color = new Color(.5f, .5f, .5f, .2f);
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.width = 170 * coefH;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.height = 260 * coefV;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;

		GameObject.Find("GUIexit").guiTexture.color = new Color(.5f, .5f, .5f, .25f);
		inset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		inset.width = 160 * coefH;
		GameObject.Find("GUIexit").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		inset.height = 80 * coefV;
		GameObject.Find("GUIexit").guiTexture.pixelInset = inset;

		GameObject.Find("GUIreset").guiTexture.color = new Color(.5f, .5f, .5f, .2f);
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.width = 100 * coefH;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.height = 100 * coefV;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;

		GameObject.Find("GUIcamara").guiTexture.color = new Color(.5f, .5f, .5f, .2f);
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.width = 100 * coefH;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.height = 100 * coefV;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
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

		// PLACA: muestra mensaje proporcionado por array "var mensaje"
		// desplazando la imagen hacia afuera de la pantalla, hacia la izquierda
		// LO DESPLAZO AUN MEDIO CUERPO MÁS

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
		// tamaño de letra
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

		mipunto = 1;
		var posX = 0.83f + (mipunto - 1) * 0.002631579f;
		var posYo = GameObject.Find("GUIrivalYo").transform.position;
		posYo.x = posX;
		GameObject.Find("GUIrivalYo").transform.position = posYo;
	}

	// calcular rival no repetido
	public virtual void azar()
	{
		// int azar entre 2 y 5 (hay 5 coches, incluido el del usuario)
		int x = (int)Random.Range(2f, 5.9f);
		// para evitar repetición
		if (!x.Equals(coches[0]) && !x.Equals(coches[1]) && x != @global.coche)
		{
			// añadir coche en la primera posición libre del array "coches"
			coches[iC] = x;
			// incremento el índice del array
			iC++;
		}
	}

	// determina posición inicial de los rivales
	public virtual void actualizaRivales()
	{
		// rivales en posicón del way06
		if (object.Equals(coches[0], 2))
		{
			GameObject.Find("Rival01").transform.position = GameObject.Find("way06").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("way06").transform.rotation;
			// el "rotate" nativo para girar invirtiéndose 180º sobre el centro
			GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[0], 3))
		{
			GameObject.Find("Rival02").transform.position = GameObject.Find("way06").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("way06").transform.rotation;
			// el "rotate" nativo para girar invirtiéndose 180º sobre el centro
			GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[0], 4))
		{
			GameObject.Find("Rival03").transform.position = GameObject.Find("way06").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("way06").transform.rotation;
			// el "rotate" nativo para girar invirtiéndose 180º sobre el centro
			GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[0], 5))
		{
			GameObject.Find("Rival04").transform.position = GameObject.Find("way06").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("way06").transform.rotation;
			// el "rotate" nativo para girar invirtiéndose 180º sobre el centro
			GameObject.Find("Rival04").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 2))
		{
			GameObject.Find("Rival01").transform.position = GameObject.Find("way12").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("way12").transform.rotation;
			GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 3))
		{
			GameObject.Find("Rival02").transform.position = GameObject.Find("way12").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("way12").transform.rotation;
			GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 4))
		{
			GameObject.Find("Rival03").transform.position = GameObject.Find("way12").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("way12").transform.rotation;
			GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[1], 5))
		{
			GameObject.Find("Rival04").transform.position = GameObject.Find("way12").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("way12").transform.rotation;
			GameObject.Find("Rival04").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 2))
		{
			GameObject.Find("Rival01").transform.position = GameObject.Find("way18").transform.position;
			GameObject.Find("Rival01").transform.rotation = GameObject.Find("way18").transform.rotation;
			GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 3))
		{
			GameObject.Find("Rival02").transform.position = GameObject.Find("way18").transform.position;
			GameObject.Find("Rival02").transform.rotation = GameObject.Find("way18").transform.rotation;
			GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 4))
		{
			GameObject.Find("Rival03").transform.position = GameObject.Find("way18").transform.position;
			GameObject.Find("Rival03").transform.rotation = GameObject.Find("way18").transform.rotation;
			GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (object.Equals(coches[2], 5))
		{
			GameObject.Find("Rival04").transform.position = GameObject.Find("way18").transform.position;
			GameObject.Find("Rival04").transform.rotation = GameObject.Find("way18").transform.rotation;
			GameObject.Find("Rival04").transform.Rotate(Vector3.up * 180, Space.Self);
			GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
			GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		// destruir gameObject sólo si no ha aparecido antes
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

	public virtual void OnGUI()
	{
		float x = Screen.width * 0.91f - 100 * coefH;
		float y = 0;
		// velocímetro
		var angle = Mathf.Abs(miVelocidadRelativa / velocidadMaxima * 180f);
		GUIUtility.RotateAroundPivot(angle, new Vector2(x + 100 * coefH, y + 100 * coefV));
		GUI.DrawTexture(new Rect(x, y, 200 * coefH, 200 * coefV), puntero);
		if (juego)
		{
			// sigue funcionando al aumentar Time.timeScale <---
			// mueve la barra de progreso del cronÃ³metro
			// la barra NO completa el recorrido, acaba antes del final exacto
			// se puede elegir mejor acortando el valor cero, o alargando el lÃ­mite
			var barra = -0.2f + (@global.crono / cronoNivel) * 0.2f;
			if (!(barra <= 0))
			{
				barra = 0;
			}
			var posBarra = GameObject.Find("GUIbarraTiempo").guiTexture.transform.position;
			posBarra.x = barra;
			GameObject.Find("GUIbarraTiempo").guiTexture.transform.position = posBarra;
			// cronÃ³metro principal
			string textoCrono = @global.crono.ToString();
			GameObject.Find("GUIcrono").guiText.text = textoCrono.Length > 5 ? textoCrono.Substring(0, 5) : textoCrono;
		}
	}

	public virtual void Update()
	{
		// INCLINA CAMARA SEGÚN EJE FÍSICO, YA QUE LA CAMARA INTERIOR NO SE INCLINA POR ESTAR CONTROLADA CON SMOOTH
		// TAMBIÉN RECUPERA LA POSICION ORIGINAL SEGÚN FLIP
		if (flipCam == -1)
		{
			float angulo;
			if (!(transform.rotation.eulerAngles.z <= 0) && !(transform.rotation.eulerAngles.z >= 180))
			{
				if (!(transform.rotation.eulerAngles.z <= inclinaCam))
				{
					inclinaCam += 0.5f;
				}
				if (!(inclinaCam <= 10))
				{
					inclinaCam = 10;
				}
			}
			if (!(transform.rotation.eulerAngles.z >= 360) && !(transform.rotation.eulerAngles.z <= 180))
			{
				angulo = transform.rotation.eulerAngles.z - 360;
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
			var rotacionCam = cam2.transform.localRotation;
			var angulosCam = rotacionCam.eulerAngles;
			angulosCam.z = inclinacion;
			rotacionCam.eulerAngles = angulosCam;
			cam2.transform.localRotation = rotacionCam;
			// ACERCAR CAMARA INTERIOR SEGÚN VELOCIDAD
			float distancia = -0.4f - 0.2f * (relativeVelocity.z / 30);
			var posicionCam = cam2.transform.localPosition;
			posicionCam.z = distancia;
			cam2.transform.localPosition = posicionCam;
		}
		// ESTO ES PREGUNTAR SI ES VERDADERO, DESDE EL PRINCIPIO ESTÁ PUESTO A FALSO
		if (controlCLenta)
		{
			camaraLenta += Time.deltaTime;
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
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 0.03f * Time.timeScale;
				controlCLenta = false;
				GameObject.Find("mascaraMenu").guiTexture.enabled = false;
			}
		}
		// control principal del motor-conductor
		if (juego)
		{
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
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
			relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
			UpdateDrag();
		}
		if (juego)
		{
			// ACTIVA, REINICIA Y PARA EL CRONOMETRO
			if (cronoFunciona)
			{
				if (!controlCLenta)
				{
					@global.crono += Time.deltaTime;
				}
				else
				{
					@global.crono += Time.deltaTime / 5;
				}
				if (!(@global.crono <= cronoAnterior + 1f))
				{
					krono--;
					cronoAnterior = @global.crono;
					if (krono < 0)
					{
						if (krono == -5)
						{
							audio.PlayOneShot(biplong);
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
			// A CONTINUACIÓN DE CONDUCCIÓN PREGUNTO SI EL COCHE SE VUELCA PARA FORZAR EL RESET
			if (!controlCLenta)
			{
				VerificaVolcado();
			}
			CambioDeMarchas();
		}
		// CONTROL POSIÓN DE RUEDA CONTRA EL SUELO Y ROTACION DE LAS RUEDAS: DIRECCION, TRACCION, HUELLAS EN SUELO
		ActualizaModeloRuedas();
		// PREGUNTA CONTROL CAMARA LENTA
		if (!controlCLenta)
		{
			// frenado brusco detectado mediante comparación del descenso de la velocidad
			// y solo lo hace a partir de los 72.8 kms (20 m/s)
			float diferencia = default(float);
			diferencia = rmiVelocidadRelativa - miVelocidadRelativa;
			if (!(diferencia <= 20))
			{
				disparaCamaraLenta();
			}
		}
		// MOVIMIENTO NIEVE
		GameObject.Find("Nieve").transform.position = GameObject.Find("gizmoNieve").transform.position + Vector3.up * 2;
	}

	public virtual void OnTriggerEnter(Collider disparador)
	{
		// controla los eventos relacionados con el cronómetro
		string nombre = disparador.gameObject.name;
		// si la posición inicial, empezar a cronometrar y destruir el obstáculo de la salida
		if (nombre == "triggerSalida")
		{
			UnityEngine.Object.Destroy(GameObject.Find("triggerSalida"));
			cronoFunciona = true;
			cronoAnterior = cronoNivel;
			@global.crono = 0;
		}
		// si se llega a la meta
		if (nombre == "triggerLlegada")
		{
			UnityEngine.Object.Destroy(GameObject.Find("triggerLlegada"));
			if (juego)
			{
				audio.PlayOneShot(espectadores);
				cronoFunciona = false;
				juego = false;
				hallegado = true;
			}
			StartCoroutine_Auto(finalizaJuego());
		}
		// controla los puntos a pasar
		var prefijo = nombre.Substring(0, 3);
		var sufijo = nombre.Substring(3, 2);
		if (prefijo == "way")
		{
			mipunto = int.Parse(sufijo);
			var posX = 0.83f + (mipunto - 1) * 0.002631579f;
			var posYo = GameObject.Find("GUIrivalYo").transform.position;
			posYo.x = posX;
			GameObject.Find("GUIrivalYo").transform.position = posYo;
		}
		// tipo SWITCH
		if (nombre == "paso01")
		{
			if (siguiente == (1))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso01"));
				siguiente = (2);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso02")
		{
			if (siguiente == (2))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso02"));
				siguiente = (3);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso03")
		{
			if (siguiente == (3))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso03"));
				siguiente = (4);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso04")
		{
			if (siguiente == (4))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso04"));
				siguiente = (5);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso05")
		{
			if (siguiente == (5))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso05"));
				siguiente = (6);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso06")
		{
			if (siguiente == (6))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso06"));
				siguiente = (7);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso07")
		{
			if (siguiente == (7))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso07"));
				siguiente = (8);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso08")
		{
			if (siguiente == (8))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso08"));
				siguiente = (9);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso09")
		{
			if (siguiente == (9))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso09"));
				siguiente = (10);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso10")
		{
			if (siguiente == (10))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso10"));
				siguiente = (11);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso11")
		{
			if (siguiente == (11))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso11"));
				siguiente = (12);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso12")
		{
			if (siguiente == (12))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso12"));
				siguiente = (13);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso13")
		{
			if (siguiente == (13))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso13"));
				siguiente = (14);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso14")
		{
			if (siguiente == (14))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso14"));
				siguiente = (15);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso15")
		{
			if (siguiente == (15))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso15"));
				siguiente = (16);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
		else if (nombre == "paso16")
		{
			if (siguiente == (16))
			{
				UnityEngine.Object.Destroy(GameObject.Find("paso16"));
				siguiente = (17);
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
			}
		}
	}

	public virtual void OnCollisionEnter(Collision colisionador)
	{
		// evento para disparar la cámara lenta por impacto
		var nombre = colisionador.gameObject.name.Substring(0, 3);
		// disparo cámara lenta si la fuerza del impacto proviene de otro coche y es de más de 30 m/s
		if (!(colisionador.relativeVelocity.magnitude <= 30f) && nombre == "Riv")
		{
			disparaCamaraLenta();
		}
	}

	public virtual void disparaCamaraLenta()
	{
		// preparo el gui
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIexit").guiTexture.enabled = false;
		if (@global.coche == 1)
		{
			GameObject.Find("GUIcamara").guiTexture.enabled = false;
		}
		// silenciar sonido derrape
		sound.Skid(false, 0);
		// sonido choque
		audio.PlayOneShot(explosion);
		// activar cámara lenta
		Time.timeScale = 0.2f;
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		// contador de cámara lenta a cero
		camaraLenta = 0;
		controlCLenta = true;
		// gráfico animado para ocultar gui activo
		GameObject.Find("mascaraMenu").guiTexture.enabled = true;
	}

	// verifica si el coche se ha zipizapeado
	public virtual void VerificaVolcado()
	{
		// las ruedas del buggy deben de estar tocando el estar dentro del arco de 
		// 180º +/- 70 haciendo referencia a su eje de rotación vertical (eje z)
		if (!(transform.localEulerAngles.z <= 70) && !(transform.localEulerAngles.z >= 290))
		{
			resetTimer += Time.deltaTime;
		}
		else
		{
			// de lo contrario, reseteo
			resetTimer = 0;
		}
		// si han pasado más de 2 segundos, es que está volcado y reseteo
		if (!(resetTimer <= 2f))
		{
			// rotar y desplazar el buggy para dejarlo en posición normal
			transform.rotation = Quaternion.LookRotation(transform.forward);
			// también coloco el buggy 1 metro por encima del lugar para evitar bloqueos
			transform.position = transform.position + Vector3.up;
			// parar coche
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			// reinicio el contador de volcado
			resetTimer = 0;
			// paro el motor
			currentEnginePower = 0;
		}
	}

	// rutina de control de la rotación de las ruedas
	public virtual void ActualizaModeloRuedas()
	{
		// simulación hacia dónde mira el volante
		// el anguloGiroBajaVel tiene que estar perfectamente ajustado (25º) para evitar 
		// que te vuelques en giros cerrados a toda velocidad; si vas deprisa, giras menos
		// las ruedas delanteras -la del King Kong especialmente- tienen un giro proporcional
		// a la velocidad con que se circula
		bloqueo = false;
		// giro de las ruedas delanteras 0 y 1
		anguloDireccion = GameObject.Find("gizmoRueda0").transform.localEulerAngles;
		// situo en el eje y
		anguloDireccion.y = posVolante * (anguloGiroBajaVel - (miVelocidadRelativa / velocidadMaxima) * anguloGiroBajaVel);
		// las ruedas delanteras miran a donde se dirige el desplazamiento normal
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		// y situo el volante en la misma posición, aunque el giro de éste es el doble
		var anguloVolante = anguloDireccion.y * 4f;
		// el volante se sitúa girado x posiciones en Z
		// volante común (fibra)
		var angulosVolante = transform.FindChild("volantePlano").transform.localEulerAngles;
		angulosVolante.z = anguloVolante;
		transform.FindChild("volantePlano").transform.localEulerAngles = angulosVolante;
		// la velocidad de avance indica el ángulo rotación en las ruedas comunes
		// invierto la dirección de la rotación, pues sino gira al revés
		var giroRueda = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
		GameObject.Find("WheelFL.2").transform.Rotate(giroRueda);
		GameObject.Find("WheelFR.2").transform.Rotate(giroRueda);
		// pero si ando hacia delante y circulo marcha atrás, resulta patético ver este giro
		// de rueda en reverso y como máximo tendrá un giro mientras no supere 5 km/h
		if (!(relativeVelocity.z <= 5) && posAcelerador == -1)
		{
			// bloqueo el tema huellas traseras (es el mismo giro hacia delante)
			bloqueo = true;
		}
		else
		{
			GameObject.Find("WheelRL.2").transform.Rotate(giroRueda);
			GameObject.Find("WheelRR.2").transform.Rotate(giroRueda);
		}
		// variable desplazamiento ruedas
		var suspension = 0f;
		var hit = default(RaycastHit);
		// RUEDA FRONTERA IZQUIERDA
		wheel = (WheelCollider)GameObject.Find("gizmoRueda0").GetComponent(typeof(WheelCollider));
		// raycasting ruedas para buscar suelo en un rango limitado
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hit, ruedaRadio + desplaza))
		{
			suspension = hit.distance - ruedaRadio;
			if (!(suspension <= (desplaza)))
			{
				suspension = (desplaza);
			}
			if (!(suspension >= -(desplaza)))
			{
				suspension = -(desplaza);
			}
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelFL.2").transform.InverseTransformDirection(wheelVelo);
			// guardo en último contacto
			contactoSuelo = hit.point;
			// dibuja la huella
			if (juego && !controlCLenta)
			{
				huellas0(hit);
			}
		}
		else
		{
			// si no toca suelo, reiniciar huella
			if (lastSkidmark0 != -1)
			{
				lastSkidmark0 = -1;
			}
			// y desplazar desde la posición actual a la posición central habitual
			suspension = desplaza;
		}
		// hago que la camara 1 siga la altura de las ruedas respecto a que toquen el suelo o no
		if (@global.coche == 1 && flipCam == -1)
		{
			var altura = 1.16f + (suspension / 5);
			var posicionCam = cam2.transform.localPosition;
			posicionCam.y = altura;
			cam2.transform.localPosition = posicionCam;
		}
		// rotación eje x + la parte del desplazamiento fijado en suspension + movimiento hacia el centro de rueda
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + (-wheel.transform.up * suspension) - (wheel.transform.right * ((desplaza - suspension) * 0.3f));
		// RUEDA FRONTERA DERECHA
		wheel = (WheelCollider)GameObject.Find("gizmoRueda1").GetComponent(typeof(WheelCollider));
		// raycasting ruedas para buscar suelo en un rango limitado
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hit, ruedaRadio + desplaza))
		{
			suspension = hit.distance - ruedaRadio;
			if (!(suspension <= desplaza))
			{
				suspension = desplaza;
			}
			if (!(suspension >= -desplaza))
			{
				suspension = -desplaza;
			}
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelFR.2").transform.InverseTransformDirection(wheelVelo);
			// guardo en último contacto
			contactoSuelo = hit.point;
			// dibuja la huella
			if (juego && !controlCLenta)
			{
				huellas1(hit);
			}
		}
		else
		{
			// si no toca suelo, reiniciar huella
			if (lastSkidmark1 != -1)
			{
				lastSkidmark1 = -1;
			}
			// y desplazar desde la posición actual a la posición central habitual
			suspension = desplaza;
		}
		// rotación eje x + la parte del desplazamiento fijado en suspension
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + (-wheel.transform.up * suspension) + (wheel.transform.right * ((desplaza - suspension) * 0.3f));
		// RUEDA TRASERA IZQUIERDA
		wheel = (WheelCollider)GameObject.Find("gizmoRueda2").GetComponent(typeof(WheelCollider));
		// raycasting ruedas para buscar suelo en un rango limitado
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hit, ruedaRadio + desplaza))
		{
			suspension = hit.distance - ruedaRadio;
			if (!(suspension <= desplaza))
			{
				suspension = desplaza;
			}
			if (!(suspension >= -desplaza))
			{
				suspension = -desplaza;
			}
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
			// guardo en último contacto
			contactoSuelo = hit.point;
			// identifica el tipo de suelo
			if (hit.transform.gameObject.name == "Terreno")
			{
				derrapeTipo = 1;
			}
			else
			{
				derrapeTipo = 2;
			}
			// dibuja la huella
			if (juego && !controlCLenta)
			{
				huellas2(hit);
			}
		}
		else
		{
			// si no toca suelo, reiniciar huella
			if (lastSkidmark2 != -1)
			{
				lastSkidmark2 = -1;
				// silenciar sonido derrape
				sound.Skid(false, 0);
			}
			// y desplazar desde la posición actual a la posición central habitual
			suspension = desplaza;
		}
		// rotación eje x + la parte del desplazamiento fijado en suspension + movimiento hacia el centro de rueda
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + (-wheel.transform.up * suspension) - (wheel.transform.right * ((desplaza - suspension) * 0.3f));
		// RUEDA TRASERA DERECHA
		wheel = (WheelCollider)GameObject.Find("gizmoRueda3").GetComponent(typeof(WheelCollider));
		// raycasting ruedas para buscar suelo en un rango limitado
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hit, ruedaRadio + desplaza))
		{
			suspension = hit.distance - ruedaRadio;
			if (!(suspension <= desplaza))
			{
				suspension = desplaza;
			}
			if (!(suspension >= -desplaza))
			{
				suspension = -desplaza;
			}
			wheelVelo = rigidbody.GetPointVelocity(hit.point);
			groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
			// guardo en último contacto
			contactoSuelo = hit.point;
			// identifica el tipo de suelo
			if (hit.transform.gameObject.name == "Terreno")
			{
				derrapeTipo = 1;
			}
			else
			{
				derrapeTipo = 2;
			}
			// dibuja la huella
			if (juego && !controlCLenta)
			{
				huellas3(hit);
			}
		}
		else
		{
			// si no toca suelo, reiniciar huella
			if (lastSkidmark3 != -1)
			{
				lastSkidmark3 = -1;
				// silenciar sonido derrape
				sound.Skid(false, 0);
			}
			// y desplazar desde la posición actual a la posición central habitual
			suspension = desplaza;
		}
		// rotación eje x + la parte del desplazamiento fijado en suspension
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + (-wheel.transform.up * suspension) + (wheel.transform.right * ((desplaza - suspension) * .3f));
	}

	public virtual void huellas0(RaycastHit hit)
	{
		if (!(skidmarkTime[0] >= .02f) && lastSkidmark0 != -1)
		{
			skidmarkTime[0] = skidmarkTime[0] + Time.deltaTime;
		}
		else
		{
			skidmarkTime[0] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (!(velocidadDerrapeLateral <= minimoDerrape))
			{
				lastSkidmark0 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, .01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark0);
			}
			else
			{
				lastSkidmark0 = -1;
			}
		}
	}

	public virtual void huellas1(RaycastHit hit)
	{
		if (!(skidmarkTime[1] >= .02f) && lastSkidmark1 != -1)
		{
			skidmarkTime[1] = skidmarkTime[1] + Time.deltaTime;
		}
		else
		{
			skidmarkTime[1] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			if (!(velocidadDerrapeLateral <= minimoDerrape))
			{
				lastSkidmark1 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, .01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark1);
			}
			else
			{
				lastSkidmark1 = -1;
			}
		}
	}

	public virtual void huellas2(RaycastHit hit)
	{
		if (!(skidmarkTime[2] >= .02f) && lastSkidmark2 != -1)
		{
			skidmarkTime[2] = skidmarkTime[2] + Time.deltaTime;
		}
		else
		{
			skidmarkTime[2] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			// si aceleras a baja velocidad, aseguras la huella trasera para simular el derrape
			// además fuerzo el giro de las ruedas
			if (posAcelerador == 1 && !(relativeVelocity.z >= 5))
			{
				velocidadDerrapeLateral = .8f;
				GameObject.Find("WheelRL.2").transform.Rotate(Vector3.right * 50);
			}
			// si bloqueas la marcha adelante, aseguras la huella trasera para simular el derrape
			if (bloqueo)
			{
				velocidadDerrapeLateral = .8f;
			}
			if (!(velocidadDerrapeLateral <= minimoDerrape))
			{
				// HUMO: la suma del calculo de vector de salida + la velocidad de la rueda
				// el calculo de vector de salida sólo depende de rotar el emisor del humo
				// el vector de la rueda hace una salida del humo a ras de suelo
				Vector3 effectVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				if (lastSkidmark2 != -1)
				{
					// sistema de pseudo-interpolación para producir humo a lo largo del recorrido de emisión
					float accum = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					float anterior = lastEmitTime2 * accum;
					float actual = Time.time * accum;
					int cuenta1 = Mathf.CeilToInt(actual) - Mathf.CeilToInt(anterior);
					int cuenta2 = Mathf.CeilToInt(anterior);
					for (int j = 0; j <= cuenta1; j++)
					{
						float mix = Mathf.InverseLerp(anterior, actual, (float)(cuenta2 + j));
						skidSmoke.Emit(
							Vector3.Lerp(lastEmitPosition2, contactoSuelo, mix) 
							+ new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), Random.Range(-.1f, .1f)),
							effectVelocity + wheelVelo * 0.05f,
							Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * .1f, .5f, 1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				}
				else
				{
					// visualiza una nueva emisión, en la posición actual
					skidSmoke.Emit(contactoSuelo +
						new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), Random.Range(-.1f, .1f)),
						effectVelocity + wheelVelo * 0.05f,
						Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * .1f, .5f, 1),
						Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
						new Color(0.5f, 0.5f, 0.5f, .5f));
				}
				// fin humo
				lastEmitPosition2 = contactoSuelo; // actualizo la posición de la emisión
				lastEmitTime2 = Time.time; // actualizo la hora de la emisión
				lastSkidmark2 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, .01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark2);
				// activar y graduar el sonido del derrape
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * .3f));
			}
			else
			{
				lastSkidmark2 = -1;
				// silenciar sonido derrape
				sound.Skid(false, 0);
			}
		}
	}

	public virtual void huellas3(RaycastHit hit)
	{
		if (!(skidmarkTime[3] >= .02f) && lastSkidmark3 != -1)
		{
			skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
		}
		else
		{
			skidmarkTime[3] = 0;
			velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
			// si aceleras a baja velocidad, aseguras la huella trasera para simular el derrape
			// además fuerzo el giro de las ruedas
			if (posAcelerador == 1 && !(relativeVelocity.z >= 5))
			{
				velocidadDerrapeLateral = .8f;
				GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
			}
			// si bloqueas la marcha adelante, aseguras la huella trasera para simular el derrape
			if (bloqueo)
			{
				velocidadDerrapeLateral = .8f;
			}
			// genero la señal derrape para la rueda respectiva
			if (!(velocidadDerrapeLateral <= minimoDerrape))
			{
				// HUMO: la suma del calculo de vector de salida + la velocidad de la rueda
				// el calculo de vector de salida sólo depende de rotar el emisor del humo
				// el vector de la rueda hace una salida del humo a ras de suelo
				Vector3 effectVelocity = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
				if (lastSkidmark3 != -1)
				{
					// sistema de pseudo-interpolación para producir humo a lo largo del recorrido de emisión
					float accum = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
					float anterior = lastEmitTime3 * accum;
					float actual = Time.time * accum;
					int cuenta1 = Mathf.CeilToInt(actual) - Mathf.CeilToInt(anterior);
					int cuenta2 = Mathf.CeilToInt(anterior);
					for (int j = 0; j <= cuenta1; j++)
					{
						float mix = Mathf.InverseLerp(anterior, actual, (float)(cuenta2 + j));
						skidSmoke.Emit(
							Vector3.Lerp(lastEmitPosition3, contactoSuelo, mix) 
							+ new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), Random.Range(-.1f, .1f)),
							effectVelocity + wheelVelo * 0.05f,
							Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * .1f, .5f, 1),
							Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
							new Color(0.5f, 0.5f, 0.5f, 0.2f));
					}
				}
				else
				{
					// visualiza una nueva emisión, en la posición actual
					skidSmoke.Emit(contactoSuelo +
						new Vector3(Random.Range(-.1f, .1f), Random.Range(-.1f, .1f), Random.Range(-.1f, .1f)),
						effectVelocity + wheelVelo * 0.05f,
						Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * .1f, .5f, 1),
						Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy),
						new Color(0.5f, 0.5f, 0.5f, .5f));
				}
				// fin humo
				lastEmitPosition3 = contactoSuelo; // actualizo la posición de la emisión
				lastEmitTime3 = Time.time; // actualizo la hora de la emisión
				lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, .01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
				// activar y graduar el sonido del derrape
				sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * .3f));
			}
			else
			{
				lastSkidmark3 = -1;
				// silenciar sonido derrape
				sound.Skid(false, 0);
			}
		}
	}

	public virtual void CambioDeMarchas()
	{
		// velocidad relativa
		rmiVelocidadRelativa = miVelocidadRelativa;
		miVelocidadRelativa = relativeVelocity.z;
		// las posiciones de velocidad donde varía la marcha se indican en el array "velocidadesCambio"
		marchaActual = 0;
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
		Vector3 dragValue = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x),
		-relativeVelocity.y * Mathf.Abs(relativeVelocity.y),
		-relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		// multiplicación de vector al multiplicar parámetro a parámetro
		Vector3 drag = Vector3.Scale(dragMultiplier, dragValue);
		drag.x = drag.x * (velocidadMaxima / relativeVelocity.magnitude);
		// drag.x es el drift lateral del coche
		// esta pregunta evita el derrape si la velocidad a la que se circula de lado
		// es inferior a 5 m/s. El caso es que cuando se aminora la velocidad lateral,
		// el coche se frena femeninamente y parece que no patina sobre el asfalto.
		// así te quitas tema derrape en velocidades lentas
		if (!(Mathf.Abs(relativeVelocity.x) >= 5))
		{
			drag.x = -relativeVelocity.x * dragMultiplier.x;
		}
		rigidbody.AddForce(transform.TransformDirection(drag) * rigidbody.mass * Time.deltaTime);
	}

	public virtual void CalculateEnginePower()
	{
		if (posAcelerador == 0)
		{
			currentEnginePower = currentEnginePower - Time.deltaTime * 200;
		}
		else
		{
			if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador))
			{
				// potencia normalizada (value between 0 and 2)
				normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 2;
				currentEnginePower = currentEnginePower + Time.deltaTime * 200 * EvaluateNormPower(normPower);
			}
			else
			{
				currentEnginePower = currentEnginePower - Time.deltaTime * 300;
			}
		}
		// control velocidad máxima de cada marcha
		if (marchaActual == 0)
		{
			currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]);
		}
		else
		{
			currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
		}
		// si el coche avanza despacio, o retrocede, o no avanza, freno siempre la potencia
		// sin aditivos
		if (posAcelerador == 0 && !(relativeVelocity.z <= 0))
		{
			currentEnginePower = -20 * relativeVelocity.z;
		}
	}

	public virtual void DeterminaConduccionGiro()
	{
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider wheel = (WheelCollider)(Rueda0.collider);
		if (wheel.isGrounded)
		{
			puedoGirar = true;
			puedoConducir = true;
		}
		wheel = (WheelCollider)(Rueda1.collider);
		if (wheel.isGrounded)
		{
			puedoGirar = true;
			puedoConducir = true;
		}
		wheel = (WheelCollider)(Rueda2.collider);
		if (wheel.isGrounded)
		{
			puedoConducir = true;
		}
		wheel = (WheelCollider)(Rueda3.collider);
		if (wheel.isGrounded)
		{
			puedoConducir = true;
		}
	}

	public virtual void AplicaEmpuje()
	{
		// la masa sobre la que ejercen tracción las ruedas es el total del coche
		float forceMultiplier = 1.3f;
		// preparo los empujes
		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		// el empuje es prioritario si se circula hacia adelante, el empuje atrás es exclusivo para frenar
		// pues da igual que marches atrás
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador))
		{
			FuerzaAceleracion = Mathf.Sign(posAcelerador) * currentEnginePower * rigidbody.mass * forceMultiplier;
		}
		else
		{
			FuerzaFrenada = Mathf.Sign(posAcelerador) * engineForceValues[0] * rigidbody.mass * 1.6f;
		}
		rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada) * @global.cvMotor);
	}

	public virtual void SetupCajaCambios()
	{
		engineForceValues = new float[numeroDeCambios];
		velocidadesCambio = new float[numeroDeCambios];
		velocidadesCambio = new float[] { 5.75f, 10f, 13f, 15f, 17f, 18.5f };
		engineForceValues = new float[] { 185f, 360f, 535f, 710f, 885f, 1060f };
	}

	public virtual void SetUpSkidmarks()
	{
		// Lookup script which controls gameplay skidmarks and smoke
		if (UnityEngine.Object.FindObjectOfType(typeof(Skidmarks)))
		{
			skidmarks = (Skidmarks)UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
			skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		}
		else
		{
			Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		// Initialize some variables
		skidmarkTime = new float[4];
		for (int i = 0; i < skidmarkTime.Length; i++)
		{
			skidmarkTime[i] = 0;
		}
	}

	// desactivo motores de física de objetos inmóviles que no interactúan y no requieren
	// cálculos de posibles colisiones con el buggy
	public virtual void durmientes()
	{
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

	public virtual void defineNivel()
	{
		if (@global.coche == 1)
		{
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

	public virtual float EvaluateNormPower(float normPower)
	{
		if (normPower >= 1)
		{
			return 1.9f - normPower * .9f;
		}
		else
		{
			return 10 - normPower * 9f;
		}
	}

	public virtual void proporcionesPantalla()
	{
		float ancho = Screen.width * 1f;
		float alto = Screen.height * 1f;
		coefH = 1 + (ancho - 1280f) / (1280f);
		coefV = 1 + (alto - 720f) / (720f);
		Rect inset;
		inset = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		inset.width = 1280 * coefH;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = inset;
		inset = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		inset.height = 720 * coefV;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = inset;
		GameObject.Find("mascaraMenu").guiTexture.enabled = false;
		coefH = Mathf.Round(coefH * 100f) / 100f;
		coefV = Mathf.Round(coefV * 100f) / 100f;
		if (!(coefH == coefV))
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
		fSize = Mathf.CeilToInt(70 * coefH);
		GameObject.Find("siguiente").guiText.fontSize = fSize;
	}

	public virtual void Main()
	{
		sound = (SoundController04)transform.GetComponent(typeof(SoundController04));
	}

	// el final de la carrera: resultado, mejor tiempo, progreso y vuelta al menú
	public virtual IEnumerator finalizaJuego ()
	{
		return @global.finCarrera(4, hallegado, siguiente == 17, null, 0);
	}
}
