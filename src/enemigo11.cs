/*
 * Replays a recorded ghost car along with the player's run. Start decodes a comma-separated
 * recording into the static salvadoValores array. It takes that recording from the web when the
 * downloaded header differs from the cached one, and otherwise from PlayerPrefs. FixedUpdate,
 * while Car11.cronoFunciona is true, alternates between two steps: actualizaEnemigo snaps the car
 * to the next six-float pose (position, then Euler angles), and the other step moves it by half
 * the gap to the following position. Update spins the wheels according to distance travelled,
 * OnGUI shows the distance to "Car", and Car11.enemigoLlego is raised when the recording runs out.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemigo11 : MonoBehaviour {
	private float coefH = 0.0f;
	private float coefV = 0.0f;
	private int fSize = 0;
	private string salvadoCadena;
	[System.NonSerialized]
	public static int salvadoInd = 0;
	[System.NonSerialized]
	public static float[] salvadoValores;
	private bool moviendose = false;
	private int flip = 0;
	private int indiceFinal = 0;
	private float deltaX = 0.0f;
	private float deltaY = 0.0f;
	private float deltaZ = 0.0f;
	private Vector3 estadoInicio;
	private Vector3 estadoFinal;
	private float nrotacionVol = 0.0f;
	private float rrotacionVol = 0.0f;
	private float anguloRot = 0.0f;
	private string nNick;
	private string nPais;
	private float nTiempo = 0.0f;
	private string nFecha;
	public GameObject yo = null;

	// Use this for initialization
	public virtual IEnumerator Start () {
		int nuevo = 0;
		Vector3 v;
		proporcionesPantalla();
		// Example: on a 1920x1080 screen coefH is 1.5, so the distance labels get a font size of
		// 45.
		fSize = Mathf.CeilToInt(30 * coefH);
		GameObject.Find("tdistancia1").guiText.fontSize = fSize;
		GameObject.Find("tdistancia2").guiText.fontSize = fSize;
		nrotacionVol = transform.rotation.eulerAngles.y;
		rrotacionVol = nrotacionVol;
		anguloRot = 0;
		moviendose = false;
		flip = 1;
		// 18000 floats hold 3000 six-value poses; descompone2 stops filling once this length is
		// reached.
		salvadoValores = new float[18000];			// ATENCION: aqui se dimensiona el array de salvado/cargado
		if (global.internet==true) {
			WWW web1 = new WWW("http://www.ghostdata.example/carCrash/array11Data.txt");
			yield return web1;
			// If the header download fails, nuevo stays 0 and the cached recording is used
			// instead.
			if (web1.error==null) {
				salvadoCadena = web1.text;
				descompone1 ();
				nuevo = 0;
				// The full recording is downloaded only when any header field differs from the
				// values cached in global.
				if (nNick!=global.lastNick11) nuevo = 1;
				if (nPais!=global.lastPais11) nuevo = 1;
				if (nFecha!=global.lastFecha11) nuevo = 1;
				if (nTiempo!=global.lastTiempo11) nuevo = 1;		
			}
			if (nuevo==1) {
				WWW web2 = new WWW("http://www.ghostdata.example/carCrash/array11Datos.txt");
				yield return web2;
				if (web2.error==null) {
					salvadoCadena = web2.text;
					// The recording and its header are stored so later runs without internet can
					// replay this ghost.
					PlayerPrefs.SetString("lastSalvadoCadena11",salvadoCadena);
					PlayerPrefs.SetString("nick11",nNick);
					PlayerPrefs.SetString("pais11",nPais);
					PlayerPrefs.SetString("fecha11",nFecha);
					PlayerPrefs.SetFloat("tiempo11",nTiempo);
					PlayerPrefs.Save();
					global.lastNick11 = nNick;
					global.lastPais11 = nPais;
					global.lastFecha11 = nFecha;
					global.lastTiempo11 = nTiempo;
				}
				else nuevo = 0;
			}
			if (nuevo==0) salvadoCadena = PlayerPrefs.GetString("lastSalvadoCadena11");
		}
		if (global.internet==false) {
			salvadoCadena = PlayerPrefs.GetString("lastSalvadoCadena11");
			// With no internet and no cached recording, an error message shows for 4 seconds
			// before escena00 is loaded.
			if (salvadoCadena==string.Empty) {
				GameObject.Find("msgerror").guiText.text = global.mensaje15;
				GameObject.Find("msgerror").guiText.enabled = true;
				yield return new WaitForSeconds (4);
				Application.LoadLevel ("escena00");
			}
		}
		descompone2 ();
		nNick = global.lastNick11;
		nPais = global.lastPais11;
		// descompone2 leaves index 0 unused, so the first pose sits at indices 1 to 6 and playback
		// continues from 7.
		salvadoInd = 1;
		v = transform.position;
		v.x = salvadoValores[salvadoInd];
		transform.position = v;
		v = transform.position;
		v.y = salvadoValores[salvadoInd+1];
		transform.position = v;
		v = transform.position;
		v.z = salvadoValores[salvadoInd+2];
		transform.position = v;
		v = transform.eulerAngles;
		v.x = salvadoValores[salvadoInd+3];
		transform.eulerAngles = v;
		v = transform.eulerAngles;
		v.y = salvadoValores[salvadoInd+4];
		transform.eulerAngles = v;
		v = transform.eulerAngles;
		v.z = salvadoValores[salvadoInd+5];
		transform.eulerAngles = v;
		salvadoInd += 6;
		GameObject.Find("tdistancia1").guiText.text = global.mensaje13;
		((TextMesh)GameObject.Find("nombre").GetComponent(typeof(TextMesh))).text = global.lastNick11+"\n("+global.lastPais11+")";
	}
	
	public virtual void OnGUI  () {
		int contador = 0;
		if (Car11.cronoFunciona==true) {
			contador = 0;
			// The distance is truncated to whole units. It stays 0 while the clock is stopped, so
			// the name label stays visible then.
			contador = (int)Vector3.Distance (transform.position, GameObject.Find("Car").transform.position);
			GameObject.Find("tdistancia2").guiText.text = contador.ToString();
		}
		else
			GameObject.Find("tdistancia2").guiText.text = "---";
		// The ghost's name label is hidden when the player is more than 30 units away.
		if (contador > 30.0f)
			transform.FindChild("nombre").renderer.enabled = false;
		else
			transform.FindChild("nombre").renderer.enabled = true;
	}
	
	// Update is called once per fixed framerate frame
	public virtual void FixedUpdate  () {
		float t0;
		Vector3 v;
		if (Car11.cronoFunciona==true) {
			// flip starts at 1, so the first running step interpolates, with zero deltas. After
			// that, each recorded pose spans two fixed steps.
			flip *= -1;
			if (flip==1) actualizaEnemigo ();
			else {
				// Adds half the gap to the next recorded position, which places the car midway
				// between two poses.
				t0 = transform.position.x+deltaX;
				v = transform.position;
				v.x = t0;
				transform.position = v;
				t0 = transform.position.y+deltaY;
				v = transform.position;
				v.y = t0;
				transform.position = v;
				t0 = transform.position.z+deltaZ;
				v = transform.position;
				v.z = t0;
				transform.position = v;
			}
		}
	}
	
	// Update is called once per frame
	public virtual void Update  () {
		
		// The engine sound starts once, on the first frame the clock runs.
		if (Car11.cronoFunciona==true && moviendose==false) {
			moviendose = true;
			audio.Play();
		}
		if (moviendose==true) {			// EFECTO RUEDAS
			Vector3 nvueltaVector;
			nvueltaVector = new Vector3 (0f, 0f, 0f);
			float distanciaRecorrida;
			distanciaRecorrida = 0;
			estadoFinal = transform.position;													// posicion en cada frame
			distanciaRecorrida = Vector3.Distance(estadoInicio,estadoFinal);	// calcular distancia recorrida
			// This turns distance into degrees as a wheel of radius 0.5 would roll. Example: 0.1
			// units gives about 11.46 degrees about the local x axis.
			nvueltaVector = Vector3.right * (2 * distanciaRecorrida * 180f / Mathf.PI);														// distancia recorrida a giro de rueda
			(transform.Find("rued1")).transform.Rotate(nvueltaVector);
			(transform.Find("rued2")).transform.Rotate(nvueltaVector);
			(transform.Find("rued3")).transform.Rotate(nvueltaVector);
			(transform.Find("rued4")).transform.Rotate(nvueltaVector);
		}
		estadoInicio = estadoFinal;
		rrotacionVol = nrotacionVol;
	}
	
	// FUNCION: actualiza posicion y orientacion auxiliar
	public virtual void  actualizaEnemigo () {
		Vector3 v;
		// Nine floats are needed: the current pose plus the next pose's position, which is used
		// for the deltas.
		if (salvadoInd < 0 || salvadoInd + 8 >= salvadoValores.Length) {
			Car11.enemigoLlego = true;
			return;
		}
		v = transform.position;
		v.x = salvadoValores[salvadoInd];
		transform.position = v;
		v = transform.position;
		v.y = salvadoValores[salvadoInd+1];
		transform.position = v;
		v = transform.position;
		v.z = salvadoValores[salvadoInd+2];
		transform.position = v;
		v = transform.eulerAngles;
		v.x = salvadoValores[salvadoInd+3];
		transform.eulerAngles = v;
		v = transform.eulerAngles;
		v.y = salvadoValores[salvadoInd+4];
		transform.eulerAngles = v;
		v = transform.eulerAngles;
		v.z = salvadoValores[salvadoInd+5];
		transform.eulerAngles = v;
		// Example: x is 10 now and 12 in the next pose, so deltaX is 1 and the interpolation step
		// puts x at 11.
		deltaX = (salvadoValores[salvadoInd+6] - salvadoValores[salvadoInd]) / 2.0f;
		deltaY = (salvadoValores[salvadoInd+7] - salvadoValores[salvadoInd+1]) / 2.0f;
		deltaZ = (salvadoValores[salvadoInd+8] - salvadoValores[salvadoInd+2]) / 2.0f;
		// The pose just consumed is overwritten with the pose of yo, so the static array ends up
		// holding yo's path over the replayed part.
		salvadoValores[salvadoInd] = yo.transform.position.x;
		salvadoValores[salvadoInd+1] = yo.transform.position.y;
		salvadoValores[salvadoInd+2] = yo.transform.position.z;
		salvadoValores[salvadoInd+3] = yo.transform.eulerAngles.x;
		salvadoValores[salvadoInd+4] = yo.transform.eulerAngles.y;
		salvadoValores[salvadoInd+5] = yo.transform.eulerAngles.z;
		salvadoInd += 6;
		// indiceFinal comes from the recording's first token, clamped in descompone2.
		if (salvadoInd>indiceFinal) Car11.enemigoLlego = true;
	}
	
	// FUNCION: descompone la cadena de salvado/carga en sus componentes
	public virtual void  descompone1 () {
		string smallStr;
		string quepuntos = default(string);
		int cont4 = 0;
		float t0;
		t0 = 0;
		smallStr = string.Empty;

		cont4 = 1;
		for (int i = 0; i < salvadoCadena.Length; i++) {
			quepuntos = salvadoCadena.Substring(i, 1);
			if (quepuntos != ",")
				smallStr += quepuntos;
			else {
				switch (cont4) {
				case 1:
					nNick = smallStr;
					smallStr = string.Empty;
					cont4++;
					break;
				case 2:
					nPais = smallStr;
					smallStr = string.Empty;
					cont4++;
					break;
				case 3:
					nTiempo = float.Parse(smallStr, System.Globalization.CultureInfo.InvariantCulture);
					smallStr = string.Empty;
					cont4++;
					break;
				case 4:
					nFecha = smallStr;
					smallStr = string.Empty;
					cont4++;
					break;
				}
			}
		}
	}

	// FUNCION: obtiene los valores de las posiciones y rotaciones en estado salvado/cargado
	public virtual void  descompone2 () {
		float t0;
		string smallStr;
		string quepuntos;
		t0 = 0;
		smallStr = string.Empty;
		salvadoInd = 0;
		// The first token becomes indiceFinal. Every later token is divided by 1000 and stored
		// from index 1 onward. The last 20 characters are never scanned, and parsing stops when
		// the array is full.
		for (int i = 0; i < salvadoCadena.Length-20 && salvadoInd < salvadoValores.Length; i++) {
			quepuntos = salvadoCadena.Substring(i, 1);
			if (quepuntos != ",")
				smallStr += quepuntos;
			else if (salvadoInd==0) {
				indiceFinal = UnityScript.Lang.UnityBuiltins.parseInt(smallStr);		// lee y guarda indice final del array de posiciones
				salvadoInd++;
				smallStr = string.Empty;
			}
			else {
				t0 = float.Parse (smallStr, System.Globalization.CultureInfo.InvariantCulture) / 1000f;
				salvadoValores [salvadoInd] = t0;
				salvadoInd++;
				smallStr = string.Empty;
			}
		}
		// From index 7 on, stored values are offsets from the same component six slots earlier,
		// and this prefix sum makes them absolute. Example: if [1] is 5 and [7] is 0.25, [7]
		// becomes 5.25, and [13] is then added to 5.25.
		for (int i = 7; i < salvadoInd; i++)
			salvadoValores [i] = salvadoValores [i] + salvadoValores [i - 6];
		// The clamp keeps actualizaEnemigo's reads up to salvadoInd+8 inside the array.
		if (indiceFinal > salvadoValores.Length - 9) indiceFinal = salvadoValores.Length - 9;
		salvadoInd = 1;

	}

	// PROCEDIMIENTO: recalcula elementos de pantalla para adaptarlos al tamaño de pantalla del dispositivo
	public virtual void  proporcionesPantalla () {
		float horizonte = Screen.width*1.0f;
		float vertical = Screen.height*1.0f;
		// Coefficients are relative to 1280x720 and rounded to two decimals, and the smaller one
		// is used for both. Example: 1280x800 gives 1.0 and 1.11, so both become 1.0.
		coefH = 1 + ((horizonte - 1280.0f) / 1280.0f);
		coefV = 1 + ((vertical - 720.0f) / 720.0f);
		coefH = Mathf.Round(coefH*100.0f)/100.0f;
		coefV = Mathf.Round(coefV*100.0f)/100.0f;
		if (coefH == coefV) {}
		else if (coefH < coefV)		// se adapta la resolucion
			coefV = coefH;			// al que este mas proximo a 1
		else 
			coefH = coefV;
		fSize = Mathf.CeilToInt(70 * coefH);				//	cambia el tamaño de fuente segun el size
		GameObject.Find("siguiente").guiText.fontSize = fSize;
		fSize = Mathf.CeilToInt(50 * coefH);				//	cambia el tamaño de fuente segun el size
		GameObject.Find("msgerror").guiText.fontSize = fSize;
		// The error text stays hidden until Start needs it.
		GameObject.Find("msgerror").guiText.enabled = false;
	}
}
