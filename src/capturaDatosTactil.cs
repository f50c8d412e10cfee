/*
 * Drives two touch-screen menu pages of a Unity scene: a car picker (page 2) and a level picker
 * with a leaderboard panel (page 3). Update runs every frame, adds frame time to a shared timer
 * and, once 0.6 s have passed since the page was entered, sends input to that page's handler; page
 * 2 also re-seats the wheel meshes each frame. Choosing a car writes its type and power into the
 * shared global state, and leaving page 2 hides its widgets and rebuilds page 3 from global.nivel.
 * The leaderboard is parsed from '|'-separated strings into the top buffer and then written into
 * ten GUIText rows. Sizes come from coefH and coefV, which proporcionesPantalla derives from the
 * screen resolution.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public partial class capturaDatosTactil : MonoBehaviour
{
	/// <summary>
	/// Horizontal scale against a 1280-pixel-wide layout, set by proporcionesPantalla and used for
	/// font sizes and widget widths; it stays 0 until that method runs.
	/// </summary>
	private float coefH;
	
	/// <summary>
	/// Vertical scale against a 720-pixel-high layout; proporcionesPantalla makes it equal to coefH
	/// once the banner has been sized.
	/// </summary>
	private float coefV;
	
	private float fSize;
	
	/// <summary>
	/// Current menu page; Update acts only on 2 and 3.
	/// </summary>
	private int pantalla;
	
	/// <summary>
	/// Seconds since the current page was entered; it only grows, so after the 0.6 s gate it stays
	/// open until reiniciaPantalla3 sets it back to 0.
	/// </summary>
	private float retraso;
	
	private WheelCollider wheel;
	
	private GameObject Rueda0;
	
	private GameObject Rueda1;
	
	private GameObject Rueda2;
	
	private GameObject Rueda3;
	
	/// <summary>
	/// Wheel radius in world units, used both for the raycast length and to turn hit distance into
	/// suspension drop.
	/// </summary>
	private float ruedaRadio = 0.38f;
	
	/// <summary>
	/// Position the object named "Car" is moved back to each time the selected car changes.
	/// </summary>
	private Vector3 estadoInicial;
	
	private Vector3 trasCamara;
	
	/// <summary>
	/// Point where the last successful wheel raycast hit; each wheel overwrites it, so after
	/// suspension it holds the last wheel that touched ground.
	/// </summary>
	private Vector3 contactoSuelo;
	
	private int tipocoche = 1;
	
	private bool leidoInternet;
	
	private string mensaje;
	
	private string mensajeEs;
	
	private string mensajePo;
	
	private string mensajeFr;
	
	/// <summary>
	/// Step counter for the level-strip slide, counting toward -9 or +9 and then reset to 0.
	/// </summary>
	private int animacion;
	
	private string campo1;
	
	private string campo2;
	
	private string campo3;
	
	/// <summary>
	/// Row buffer for the leaderboard; cargaTabla reads entries 1 to 10, and entry 0 is never
	/// displayed.
	/// </summary>
	private UnityScript.Lang.Array top = new UnityScript.Lang.Array(new string[]{string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty});
	
	/// <summary>
	/// Highest value cocheSelect may take before the car picker wraps back to 1.
	/// </summary>
	private int topeCoche;
	
	/// <summary>
	/// One-based position in the car picker, turned into a car type by cambiaCoche.
	/// </summary>
	private int cocheSelect;
	
	public capturaDatosTactil() {}

	private void Awake()
	{
		AudioListener.volume = 1;
	}

	
	public virtual void Update()
	{
		// The timer is advanced before the page checks so that input handling resumes on the first
		// frame past 0.6 s; touches that end inside that window are ignored.
		retraso = retraso + Time.deltaTime;
		if (pantalla == 2)
		{
			if (!(retraso <= 0.6f))
			{
				GetPc2();
				// Wheel meshes are repositioned only while page 2 is past its start delay,
				// together with its input handling.
				suspension();
			}
		}
		if (pantalla == 3)
		{
			if (!(retraso <= 0.6f))
			{
				GetPc3();
			}
		}
	}
	
	/// <summary>
	/// Handles page-2 input: Escape quits, and a touch acts only on the frame its first finger
	/// lifts. The button tests are separate ifs, so a touch inside overlapping buttons fires each
	/// of them.
	/// </summary>
	public virtual void GetPc2()
	{
		if (Input.GetKey("escape"))
		{
			Application.Quit();
		}
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if (GameObject.Find("GUIcambioMas").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					// Steps forward with wrap-around; with topeCoche 5, moving past 5 gives 6,
					// which becomes 1.
					cocheSelect++;
					if (cocheSelect > topeCoche)
					{
						cocheSelect = 1;
					}
					// The car is put back at its start position before the model swap so the new
					// model appears there.
					GameObject.Find("Car").transform.position = estadoInicial;
					cambiaCoche();
				}
				if (GameObject.Find("GUIcambioMenos").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					cocheSelect--;
					// Stepping back from 1 gives 0, which wraps to topeCoche, for example 5.
					if (cocheSelect == 0)
					{
						cocheSelect = topeCoche;
					}
					GameObject.Find("Car").transform.position = estadoInicial;
					cambiaCoche();
				}
				if (GameObject.Find("GUIprior2").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Application.Quit();
				}
				if (GameObject.Find("GUInext2").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					// The page-2 widgets are hidden first, then page 3 is built; reiniciaPantalla3
					// also sets pantalla to 3 and restarts the 0.6 s delay.
					eliminaPantalla2();
					reiniciaPantalla3();
				}
			}
		}
	}
	
	/// <summary>
	/// Moves the level strip 0.05 left per call; the ninth call (animacion reaching -9) ends the
	/// slide after 0.45 units, resets the counter, refreshes the icons and, when online, the
	/// leaderboard.
	/// </summary>
	public virtual void animaIzq()
	{
		Vector3 position = GameObject.Find("CONTENEDOR").transform.position;
		position.x = GameObject.Find("CONTENEDOR").transform.position.x - 0.05f;
		GameObject.Find("CONTENEDOR").transform.position = position;
		animacion--;
		if (animacion <= -9)
		{
			animacion = 0;
			reponeIconitos();
			if (global.internet)
			{
				visualizaTopten();
			}
		}
	}
	
	/// <summary>
	/// Mirror of animaIzq: 0.05 to the right per call, finishing on the ninth call at +9 after 0.45
	/// units.
	/// </summary>
	public virtual void animaDer()
	{
		Vector3 position = GameObject.Find("CONTENEDOR").transform.position;
		position.x = GameObject.Find("CONTENEDOR").transform.position.x + 0.05f;
		GameObject.Find("CONTENEDOR").transform.position = position;
		animacion++;
		if (animacion >= 9)
		{
			animacion = 0;
			reponeIconitos();
			if (global.internet)
			{
				visualizaTopten();
			}
		}
	}
	
	/// <summary>
	/// Switches on every MeshRenderer found by GetComponentsInChildren, which includes the object's
	/// own renderer; the object stays active and only its drawing changes.
	/// </summary>
	public virtual void visualiza(GameObject objeto)
	{
		foreach (Renderer renderer in objeto.GetComponentsInChildren(typeof(MeshRenderer)))
		{
			renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Counterpart of visualiza: hides the meshes but leaves the object and its other components
	/// running.
	/// </summary>
	public virtual void oculta(GameObject objeto)
	{
		foreach (Renderer renderer in objeto.GetComponentsInChildren(typeof(MeshRenderer)))
		{
			renderer.enabled = false;
		}
	}
	
	/// <summary>
	/// Places each of the four visible wheel meshes by casting a ray down from its RuedaN object,
	/// reach ruedaRadio + recorrido = 0.44. Drop = hit distance - 0.38, or the full 0.06 travel on
	/// a miss. The mesh sits that far below its gizmo's WheelCollider transform and moves sideways
	/// by (0.06 - drop) * 0.3: left wheels along -right, right wheels along +right. Example: a hit
	/// at 0.40 gives drop 0.02 and a 0.012 sideways offset; a hit at 0.30 gives drop -0.08, lifting
	/// the wheel, and a 0.042 offset.
	/// </summary>
	public virtual void suspension()
	{
		// Suspension travel; a missed ray uses the full value as drop, which makes the sideways
		// term zero.
		float recorrido = 0.06f;
		float caida = 0;
		RaycastHit raycastHit;
		// Only the collider's transform is used, as the base point and axes for placing the mesh.
		wheel = (WheelCollider)GameObject.Find("gizmoRueda0").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out raycastHit, ruedaRadio + recorrido))
		{
			caida = raycastHit.distance - ruedaRadio;
			contactoSuelo = raycastHit.point;
		}
		else
		{
			caida = recorrido;
		}
		// Left wheel, so the sideways term is subtracted.
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * caida - wheel.transform.right * ((recorrido - caida) * 0.3f);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda1").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out raycastHit, ruedaRadio + recorrido))
		{
			caida = raycastHit.distance - ruedaRadio;
			contactoSuelo = raycastHit.point;
		}
		else
		{
			caida = recorrido;
		}
		// Right wheel, so the sideways term is added; this makes a compressed pair spread outward
		// on both sides.
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * caida + wheel.transform.right * ((recorrido - caida) * 0.3f);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda2").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out raycastHit, ruedaRadio + recorrido))
		{
			caida = raycastHit.distance - ruedaRadio;
			contactoSuelo = raycastHit.point;
		}
		else
		{
			caida = recorrido;
		}
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * caida - wheel.transform.right * ((recorrido - caida) * 0.3f);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda3").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out raycastHit, ruedaRadio + recorrido))
		{
			caida = raycastHit.distance - ruedaRadio;
			contactoSuelo = raycastHit.point;
		}
		else
		{
			caida = recorrido;
		}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * caida + wheel.transform.right * ((recorrido - caida) * 0.3f);
	}
	
	/// <summary>
	/// Builds the leaderboard panel: it resets the row buffer, sizes and shows the eleven text
	/// objects with placeholder rows, then fills them for global.nivel. Levels 1 to 9 parse their
	/// stored string through descompone and cargaTabla; levels 10 to 12 show the last-entry panel
	/// from cargaTabla2.
	/// </summary>
	public virtual void visualizaTopten()
	{
		string vacia = "999.99                         ";
		string blanca = "                              ";
		// Twelve entries: indices 0 to 8 get the "999.99" filler and 9 to 11 get all spaces, so
		// the rows descompone does not fill keep these defaults.
		top = new UnityScript.Lang.Array(new string[]{vacia, vacia, vacia, vacia, vacia, vacia, vacia, vacia, vacia, blanca, blanca, blanca});
		// Font size scales with the screen; for example coefH 0.75 gives ceil(18) = 18 and coefH
		// 1.33 gives ceil(31.92) = 32.
		int val = Mathf.CeilToInt(24 * coefH);
		GameObject.Find("salida1").guiText.fontSize = val;
		GameObject.Find("salida2").guiText.fontSize = val;
		GameObject.Find("salida3").guiText.fontSize = val;
		GameObject.Find("salida4").guiText.fontSize = val;
		GameObject.Find("salida5").guiText.fontSize = val;
		GameObject.Find("salida6").guiText.fontSize = val;
		GameObject.Find("salida7").guiText.fontSize = val;
		GameObject.Find("salida8").guiText.fontSize = val;
		GameObject.Find("salida9").guiText.fontSize = val;
		GameObject.Find("salidaA").guiText.fontSize = val;
		GameObject.Find("elimina").guiText.fontSize = val;
		GameObject.Find("salida1").guiText.enabled = true;
		GameObject.Find("salida2").guiText.enabled = true;
		GameObject.Find("salida3").guiText.enabled = true;
		GameObject.Find("salida4").guiText.enabled = true;
		GameObject.Find("salida5").guiText.enabled = true;
		GameObject.Find("salida6").guiText.enabled = true;
		GameObject.Find("salida7").guiText.enabled = true;
		GameObject.Find("salida8").guiText.enabled = true;
		GameObject.Find("salida9").guiText.enabled = true;
		GameObject.Find("salidaA").guiText.enabled = true;
		GameObject.Find("elimina").guiText.enabled = true;
		GameObject.Find("salida1").guiText.text = " 1) 999.99 ------------   --------";
		GameObject.Find("salida2").guiText.text = " 2) 999.99 ------------   --------";
		GameObject.Find("salida3").guiText.text = " 3) 999.99 ------------   --------";
		GameObject.Find("salida4").guiText.text = " 4) 999.99 ------------   --------";
		GameObject.Find("salida5").guiText.text = " 5) 999.99 ------------   --------";
		GameObject.Find("salida6").guiText.text = " 6) 999.99 ------------   --------";
		GameObject.Find("salida7").guiText.text = " 7) 999.99 ------------   --------";
		GameObject.Find("salida8").guiText.text = " 8) 999.99 ------------   --------";
		GameObject.Find("salida9").guiText.text = " 9) 999.99 ------------   --------";
		GameObject.Find("salidaA").guiText.text = "10) 999.99 ------------   --------";
		GameObject.Find("elimina").guiText.text = global.mensaje12;
		switch (global.nivel)
		{
		case 1:
			descompone(global.topten01);
			cargaTabla();
			break;
		case 2:
			descompone(global.topten02);
			cargaTabla();
			break;
		case 3:
			descompone(global.topten03);
			cargaTabla();
			break;
		case 4:
			descompone(global.topten04);
			cargaTabla();
			break;
		case 5:
			descompone(global.topten05);
			cargaTabla();
			break;
		case 6:
			descompone(global.topten06);
			cargaTabla();
			break;
		case 7:
			descompone(global.topten07);
			cargaTabla();
			break;
		case 8:
			descompone(global.topten08);
			cargaTabla();
			break;
		case 9:
			descompone(global.topten09);
			cargaTabla();
			break;
		case 10:
			cargaTabla2();
			break;
		case 11:
			cargaTabla2();
			break;
		case 12:
			cargaTabla2();
			break;
		}
		// The tenth row's first six characters become the time to beat. If the source string did
		// not fill top[10], that entry still holds the all-space filler, and float.Parse throws a
		// FormatException. The invariant culture makes '.' the decimal separator whatever the
		// device locale.
		if (global.nivel < 10)
		{
			global.tiempoABatir = float.Parse(((string)top[10]).Substring(0, 6), System.Globalization.CultureInfo.InvariantCulture);
		}
	}
	
	/// <summary>
	/// Writes buffer entries 1 to 10 into the ten rows with a right-aligned rank prefix; it relies
	/// on descompone having run first.
	/// </summary>
	public virtual void cargaTabla()
	{
		GameObject.Find("salida1").guiText.text = " 1) " + top[1];
		GameObject.Find("salida2").guiText.text = " 2) " + top[2];
		GameObject.Find("salida3").guiText.text = " 3) " + top[3];
		GameObject.Find("salida4").guiText.text = " 4) " + top[4];
		GameObject.Find("salida5").guiText.text = " 5) " + top[5];
		GameObject.Find("salida6").guiText.text = " 6) " + top[6];
		GameObject.Find("salida7").guiText.text = " 7) " + top[7];
		GameObject.Find("salida8").guiText.text = " 8) " + top[8];
		GameObject.Find("salida9").guiText.text = " 9) " + top[9];
		GameObject.Find("salidaA").guiText.text = "10) " + top[10];
	}
	
	/// <summary>
	/// Last-entry panel for levels 10 to 12: it blanks the even rows and rows 1 and 10, then puts
	/// nick, country, time and date on rows 3, 5, 7 and 9, each after its global message prefix.
	/// </summary>
	public virtual void cargaTabla2()
	{
		GameObject.Find("salida1").guiText.text = "   ";
		GameObject.Find("salida2").guiText.text = "   ";
		GameObject.Find("salida4").guiText.text = "   ";
		GameObject.Find("salida6").guiText.text = "   ";
		GameObject.Find("salida8").guiText.text = "   ";
		GameObject.Find("salidaA").guiText.text = "   ";
		string mes = null;
		string fecha = null;
		switch (global.nivel)
		{
		case 10:
			GameObject.Find("salida3").guiText.text = global.mensaje16 + global.lastNick10;
			GameObject.Find("salida5").guiText.text = global.mensaje17 + global.lastPais10;
			GameObject.Find("salida7").guiText.text = global.mensaje18 + global.lastTiempo10.ToString();
			// The first two characters pick the month name; for example a value starting "07-15"
			// shows global.mes07 + ", 15". Any other prefix leaves fecha null, and the
			// concatenation below then shows only the prefix. A value shorter than five characters
			// makes Substring throw.
			mes = global.lastFecha10.Substring(0, 2);
			switch (mes)
			{
			case "01":
				fecha = global.mes01 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "02":
				fecha = global.mes02 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "03":
				fecha = global.mes03 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "04":
				fecha = global.mes04 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "05":
				fecha = global.mes05 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "06":
				fecha = global.mes06 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "07":
				fecha = global.mes07 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "08":
				fecha = global.mes08 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "09":
				fecha = global.mes09 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "10":
				fecha = global.mes10 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "11":
				fecha = global.mes11 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			case "12":
				fecha = global.mes12 + ", " + global.lastFecha10.Substring(3, 2);
				break;
			}
			GameObject.Find("salida9").guiText.text = global.mensaje19 + fecha;
			break;
		case 11:
			GameObject.Find("salida3").guiText.text = global.mensaje16 + global.lastNick11;
			GameObject.Find("salida5").guiText.text = global.mensaje17 + global.lastPais11;
			GameObject.Find("salida7").guiText.text = global.mensaje18 + global.lastTiempo11.ToString();
			mes = global.lastFecha11.Substring(0, 2);
			switch (mes)
			{
			case "01":
				fecha = global.mes01 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "02":
				fecha = global.mes02 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "03":
				fecha = global.mes03 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "04":
				fecha = global.mes04 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "05":
				fecha = global.mes05 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "06":
				fecha = global.mes06 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "07":
				fecha = global.mes07 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "08":
				fecha = global.mes08 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "09":
				fecha = global.mes09 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "10":
				fecha = global.mes10 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "11":
				fecha = global.mes11 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			case "12":
				fecha = global.mes12 + ", " + global.lastFecha11.Substring(3, 2);
				break;
			}
			GameObject.Find("salida9").guiText.text = global.mensaje19 + fecha;
			break;
		case 12:
			GameObject.Find("salida3").guiText.text = global.mensaje16 + global.lastNick12;
			GameObject.Find("salida5").guiText.text = global.mensaje17 + global.lastPais12;
			GameObject.Find("salida7").guiText.text = global.mensaje18 + global.lastTiempo12.ToString();
			mes = global.lastFecha12.Substring(0, 2);
			switch (mes)
			{
			case "01":
				fecha = global.mes01 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "02":
				fecha = global.mes02 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "03":
				fecha = global.mes03 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "04":
				fecha = global.mes04 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "05":
				fecha = global.mes05 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "06":
				fecha = global.mes06 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "07":
				fecha = global.mes07 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "08":
				fecha = global.mes08 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "09":
				fecha = global.mes09 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "10":
				fecha = global.mes10 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "11":
				fecha = global.mes11 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			case "12":
				fecha = global.mes12 + ", " + global.lastFecha12.Substring(3, 2);
				break;
			}
			GameObject.Find("salida9").guiText.text = global.mensaje19 + fecha;
			break;
		}
	}
	
	/// <summary>
	/// Shows the offline notice on rows 3 to 6 at ceil(20 * coefH) points and hides every other row
	/// and "elimina". The English text is written first and then replaced when global.idioma
	/// matches one of the listed languages, so an unmatched language keeps English.
	/// </summary>
	public virtual void novisualizaNada()
	{
		int val = Mathf.CeilToInt(20 * coefH);
		GameObject.Find("salida1").guiText.fontSize = val;
		GameObject.Find("salida2").guiText.fontSize = val;
		GameObject.Find("salida3").guiText.fontSize = val;
		GameObject.Find("salida4").guiText.fontSize = val;
		GameObject.Find("salida5").guiText.fontSize = val;
		GameObject.Find("salida6").guiText.fontSize = val;
		GameObject.Find("salida7").guiText.fontSize = val;
		GameObject.Find("salida8").guiText.fontSize = val;
		GameObject.Find("salida9").guiText.fontSize = val;
		GameObject.Find("salidaA").guiText.fontSize = val;
		GameObject.Find("salida1").guiText.enabled = false;
		GameObject.Find("salida2").guiText.enabled = false;
		GameObject.Find("salida3").guiText.enabled = true;
		GameObject.Find("salida4").guiText.enabled = true;
		GameObject.Find("salida5").guiText.enabled = true;
		GameObject.Find("salida6").guiText.enabled = true;
		GameObject.Find("salida7").guiText.enabled = false;
		GameObject.Find("salida8").guiText.enabled = false;
		GameObject.Find("salida9").guiText.enabled = false;
		GameObject.Find("salidaA").guiText.enabled = false;
		GameObject.Find("elimina").guiText.enabled = false;
		GameObject.Find("salida3").guiText.text = "  NO INTERNET CONNECTION DETECTED!";
		GameObject.Find("salida4").guiText.text = "  If you have an Internet connection,";
		GameObject.Find("salida5").guiText.text = "  you can share your score with";
		GameObject.Find("salida6").guiText.text = "  other players";
		if (global.idioma == "Spanish")
		{
			GameObject.Find("salida3").guiText.text = "  ¡CONEXIÓN CON INTERNET NO DETECTADA!";
			GameObject.Find("salida4").guiText.text = "  Si tienes conexión con Internet,";
			GameObject.Find("salida5").guiText.text = "  puedes compartir tu puntuación";
			GameObject.Find("salida6").guiText.text = "  con otros jugadores";
		}
		if (global.idioma == "Portuguese")
		{
			GameObject.Find("salida3").guiText.text = "  LIGAÇÃO À INTERNET NÃO DETECTADO!";
			GameObject.Find("salida4").guiText.text = "  Se você tiver uma conexão à Internet";
			GameObject.Find("salida5").guiText.text = "  você pode compartilhar a sua pontuação";
			GameObject.Find("salida6").guiText.text = "  com outros jogadores";
		}
		if (global.idioma == "French")
		{
			GameObject.Find("salida3").guiText.text = "  AUCUNE CONNEXION INTERNET DETECTE!";
			GameObject.Find("salida4").guiText.text = "  Si vous disposez d'une connexion Internet,";
			GameObject.Find("salida5").guiText.text = "  vous pouvez partager votre score";
			GameObject.Find("salida6").guiText.text = "  avec d'autres joueurs";
		}
		if (global.idioma == "German")
		{
			GameObject.Find("salida3").guiText.text = "  KEINE INTERNETVERBINDUNG ERKANNT!";
			GameObject.Find("salida4").guiText.text = "  Wenn Sie eine Internetverbindung  haben,";
			GameObject.Find("salida5").guiText.text = "  können Sie Ihre Gäste mit";
			GameObject.Find("salida6").guiText.text = "  anderen Spielern teilen";
		}
		if (global.idioma == "Russian")
		{
			GameObject.Find("salida3").guiText.text = "  НЕТ ИНТЕРНЕТ не ОБНАРУЖЕНО!";
			GameObject.Find("salida4").guiText.text = "  Если у вас есть подключение к Интернету,";
			GameObject.Find("salida5").guiText.text = "  вы можете поделиться своим счетом";
			GameObject.Find("salida6").guiText.text = "  с другими игроками";
		}
		if (global.idioma == "Japanese")
		{
			GameObject.Find("salida3").guiText.text = "  いいえ、インターネット接続が検出されません！";
			GameObject.Find("salida4").guiText.text = "  インターネットに接続している場合、";
			GameObject.Find("salida5").guiText.text = "  あなたは他のプレイヤーとスコアを共有することができます。";
			GameObject.Find("salida6").guiText.text = "   ";
		}
	}

	
	/// <summary>
	/// Hides all ten leaderboard rows and the "elimina" text without changing their contents.
	/// </summary>
	public virtual void ocultaTextos()
	{
		GameObject.Find("salida1").guiText.enabled = false;
		GameObject.Find("salida2").guiText.enabled = false;
		GameObject.Find("salida3").guiText.enabled = false;
		GameObject.Find("salida4").guiText.enabled = false;
		GameObject.Find("salida5").guiText.enabled = false;
		GameObject.Find("salida6").guiText.enabled = false;
		GameObject.Find("salida7").guiText.enabled = false;
		GameObject.Find("salida8").guiText.enabled = false;
		GameObject.Find("salida9").guiText.enabled = false;
		GameObject.Find("salidaA").guiText.enabled = false;
		GameObject.Find("elimina").guiText.enabled = false;
	}
	
	/// <summary>
	/// Splits a '|'-separated string into buffer rows. Text before the first '|' is dropped, and
	/// the segment between the k-th and (k+1)-th '|' goes to top[k]. Text after the last '|' is
	/// never stored, so ten rows need eleven separators. Each stored segment must be at least 30
	/// characters, or Substring throws; it is reformatted as chars 0-5, a space, chars 6-19, a
	/// space, chars 20-29.
	/// </summary>
	public virtual void descompone(string cadenaIn)
	{
		string fila = string.Empty;
		int numeroFila = 0;
		campo1 = string.Empty;
		campo2 = string.Empty;
		campo3 = string.Empty;
		for (int i = 0; i < cadenaIn.Length; i++)
		{
			string letra = cadenaIn.Substring(i, 1);
			// Characters are collected one at a time until a separator closes the current segment.
			if (letra != "|")
			{
				fila = fila + letra;
			}
			else
			{
				// numeroFila is still 0 at the first separator, so the leading segment is skipped.
				if (numeroFila > 0)
				{
					top[numeroFila] = fila.Substring(0, 6) + " " + fila.Substring(6, 14) + " " + fila.Substring(20, 10);
				}
				fila = string.Empty;
				numeroFila++;
			}
		}
	}

	
	/// <summary>
	/// Enters page 3: it sets pantalla, restarts the 0.6 s input delay and the slide counter, shows
	/// the leaderboard or the offline notice, and switches the page-2 and page-3 widgets. It then
	/// centres the level strip on global.nivel and marks it.
	/// </summary>
	public virtual void reiniciaPantalla3()
	{
		pantalla = 3;
		retraso = 0;
		animacion = 0;
		if (global.internet)
		{
			visualizaTopten();
		}
		// The offline notice is drawn only while global.visibleNada is set, and the flag is
		// cleared, so later entries skip it until the flag is raised again.
		if (!global.internet && global.visibleNada)
		{
			novisualizaNada();
			global.visibleNada = false;
		}
		GameObject.Find("mini3").guiTexture.enabled = false;
		GameObject.Find("mini4").guiTexture.enabled = false;
		GameObject.Find("mini5").guiTexture.enabled = false;
		GameObject.Find("GUIbandanegra").guiTexture.enabled = true;
		GameObject.Find("GUIselectLevel").guiTexture.enabled = true;
		GameObject.Find("GUIcambioMas").guiTexture.enabled = true;
		GameObject.Find("GUIcambioMenos").guiTexture.enabled = true;
		GameObject.Find("GUInext2").guiTexture.enabled = false;
		GameObject.Find("GUInext3").guiTexture.enabled = true;
		GameObject.Find("GUIprior3").guiTexture.enabled = true;
		Vector3 position = GameObject.Find("CONTENEDOR").transform.position;
		// Strip offset of 0.4 per level from 0.69; level 1 gives 0.69, level 3 gives -0.11 and
		// level 12 gives -3.71.
		position.x = 0.69f - (global.nivel - 1) * 0.4f;
		GameObject.Find("CONTENEDOR").transform.position = position;
		// resetColores reads global.nivel, so the level must already be set when this page is
		// entered.
		resetColores();
		reponeIconitos();
	}
	
	/// <summary>
	/// Hides all twelve level highlights, then shows the one for global.nivel; levels 10, 11 and 12
	/// use the suffixes A, B and C, and a level outside 1 to 12 leaves all of them hidden.
	/// </summary>
	public virtual void resetColores()
	{
		GameObject.Find("GUInivel1").guiTexture.enabled = false;
		GameObject.Find("GUInivel2").guiTexture.enabled = false;
		GameObject.Find("GUInivel3").guiTexture.enabled = false;
		GameObject.Find("GUInivel4").guiTexture.enabled = false;
		GameObject.Find("GUInivel5").guiTexture.enabled = false;
		GameObject.Find("GUInivel6").guiTexture.enabled = false;
		GameObject.Find("GUInivel7").guiTexture.enabled = false;
		GameObject.Find("GUInivel8").guiTexture.enabled = false;
		GameObject.Find("GUInivel9").guiTexture.enabled = false;
		GameObject.Find("GUInivelA").guiTexture.enabled = false;
		GameObject.Find("GUInivelB").guiTexture.enabled = false;
		GameObject.Find("GUInivelC").guiTexture.enabled = false;
		switch (global.nivel)
		{
		case 1:
			GameObject.Find("GUInivel1").guiTexture.enabled = true;
			break;
		case 2:
			GameObject.Find("GUInivel2").guiTexture.enabled = true;
			break;
		case 3:
			GameObject.Find("GUInivel3").guiTexture.enabled = true;
			break;
		case 4:
			GameObject.Find("GUInivel4").guiTexture.enabled = true;
			break;
		case 5:
			GameObject.Find("GUInivel5").guiTexture.enabled = true;
			break;
		case 6:
			GameObject.Find("GUInivel6").guiTexture.enabled = true;
			break;
		case 7:
			GameObject.Find("GUInivel7").guiTexture.enabled = true;
			break;
		case 8:
			GameObject.Find("GUInivel8").guiTexture.enabled = true;
			break;
		case 9:
			GameObject.Find("GUInivel9").guiTexture.enabled = true;
			break;
		case 10:
			GameObject.Find("GUInivelA").guiTexture.enabled = true;
			break;
		case 11:
			GameObject.Find("GUInivelB").guiTexture.enabled = true;
			break;
		case 12:
			GameObject.Find("GUInivelC").guiTexture.enabled = true;
			break;
		}
	}
	
	/// <summary>
	/// Turns the picker position into a car type (1→2, 2→4, 3→3, 4→5, 5→1); any other position
	/// leaves global.coche as it was. It then shows only that model, sets global.cvMotor, writes
	/// the spec label and resizes the power bar.
	/// </summary>
	public virtual void cambiaCoche()
	{
		switch (cocheSelect)
		{
		case 1:
			global.coche = 2;
			break;
		case 2:
			global.coche = 4;
			break;
		case 3:
			global.coche = 3;
			break;
		case 4:
			global.coche = 5;
			break;
		case 5:
			global.coche = 1;
			break;
		}
		// Stays null when global.coche is outside 1 to 5, so both label texts are set to null.
		string text = null;
		if (global.coche == 1)
		{
			visualiza(GameObject.Find("buggyMilitar"));
			oculta(GameObject.Find("buggyDeportivo"));
			oculta(GameObject.Find("buggySubaru"));
			oculta(GameObject.Find("buggyFuego"));
			oculta(GameObject.Find("buggyPorche"));
			global.cvMotor = 0.9f;
			text = "160CV / 600kg";
		}
		if (global.coche == 2)
		{
			oculta(GameObject.Find("buggyMilitar"));
			visualiza(GameObject.Find("buggyDeportivo"));
			oculta(GameObject.Find("buggySubaru"));
			oculta(GameObject.Find("buggyFuego"));
			oculta(GameObject.Find("buggyPorche"));
			global.cvMotor = 0.6f;
			text = "215CV / 1180kg";
		}
		if (global.coche == 3)
		{
			oculta(GameObject.Find("buggyDeportivo"));
			oculta(GameObject.Find("buggyMilitar"));
			visualiza(GameObject.Find("buggySubaru"));
			oculta(GameObject.Find("buggyFuego"));
			oculta(GameObject.Find("buggyPorche"));
			global.cvMotor = 0.74f;
			text = "270CV / 1230Kg";
		}
		if (global.coche == 4)
		{
			oculta(GameObject.Find("buggyDeportivo"));
			oculta(GameObject.Find("buggyMilitar"));
			oculta(GameObject.Find("buggySubaru"));
			visualiza(GameObject.Find("buggyFuego"));
			oculta(GameObject.Find("buggyPorche"));
			global.cvMotor = 0.67f;
			text = "190CV / 950kg";
		}
		if (global.coche == 5)
		{
			oculta(GameObject.Find("buggyDeportivo"));
			oculta(GameObject.Find("buggyMilitar"));
			oculta(GameObject.Find("buggySubaru"));
			oculta(GameObject.Find("buggyFuego"));
			visualiza(GameObject.Find("buggyPorche"));
			global.cvMotor = 0.82f;
			text = "300CV / 1260Kg";
		}
		GameObject.Find("GUImensaje1a").guiText.text = text;
		GameObject.Find("GUImensaje1b").guiText.text = text;
		GameObject.Find("GUImensaje2a").guiText.text = global.mensaje11;
		GameObject.Find("GUImensaje2b").guiText.text = global.mensaje11;
		// Bar width is 200 * coefH * cvMotor * 1.3; at coefH 1, type 1 (0.9) gives 234 px and type
		// 2 (0.6) gives 156 px.
		Rect pixelInset = GameObject.Find("GUIacelera").guiTexture.pixelInset;
		pixelInset.width = 200f * coefH * global.cvMotor * 1.3f;
		GameObject.Find("GUIacelera").guiTexture.pixelInset = pixelInset;
	}
	
	/// <summary>
	/// Hides every page-2 widget; reiniciaPantalla3 then brings up page 3.
	/// </summary>
	public virtual void eliminaPantalla2()
	{
		GameObject.Find("GUIselectCar").guiTexture.enabled = false;
		GameObject.Find("GUInext2").guiTexture.enabled = false;
		GameObject.Find("GUIplaca").guiTexture.enabled = false;
		GameObject.Find("GUImensaje1a").guiText.enabled = false;
		GameObject.Find("GUImensaje1b").guiText.enabled = false;
		GameObject.Find("GUImensaje2a").guiText.enabled = false;
		GameObject.Find("GUImensaje2b").guiText.enabled = false;
		GameObject.Find("GUIacelera").guiTexture.enabled = false;
		GameObject.Find("GUIprior2").guiTexture.enabled = false;
	}
	
	/// <summary>
	/// Hides the page-3 navigation, the lock icons, the title and all twelve level highlights.
	/// </summary>
	public virtual void eliminaPantalla3()
	{
		GameObject.Find("GUInext3").guiTexture.enabled = false;
		GameObject.Find("GUIprior3").guiTexture.enabled = false;
		GameObject.Find("bloqueoNo").guiTexture.enabled = false;
		GameObject.Find("bloqueoSi").guiTexture.enabled = false;
		GameObject.Find("GUIselectLevel").guiTexture.enabled = false;
		GameObject.Find("GUInivel1").guiTexture.enabled = false;
		GameObject.Find("GUInivel2").guiTexture.enabled = false;
		GameObject.Find("GUInivel3").guiTexture.enabled = false;
		GameObject.Find("GUInivel4").guiTexture.enabled = false;
		GameObject.Find("GUInivel5").guiTexture.enabled = false;
		GameObject.Find("GUInivel6").guiTexture.enabled = false;
		GameObject.Find("GUInivel7").guiTexture.enabled = false;
		GameObject.Find("GUInivel8").guiTexture.enabled = false;
		GameObject.Find("GUInivel9").guiTexture.enabled = false;
		GameObject.Find("GUInivelA").guiTexture.enabled = false;
		GameObject.Find("GUInivelB").guiTexture.enabled = false;
		GameObject.Find("GUInivelC").guiTexture.enabled = false;
	}

	
	/// <summary>
	/// Derives the layout scale from the screen, where 1 + (w - 1280) / 1280 equals w / 1280. The
	/// black banner is sized with the raw, separate factors so it covers the full screen. Both
	/// factors are then rounded to two decimals and set to the smaller one, so scaled elements keep
	/// their proportions and fit. Example: 1024×600 gives 0.8 and 0.8333→0.83, so the banner is
	/// 1024×600 and both factors become 0.8.
	/// </summary>
	public virtual void proporcionesPantalla()
	{
		coefH = 1f + (Screen.width - 1280f) / 1280f;
		coefV = 1f + (Screen.height - 720f) / 720f;
		Rect pixelInset = GameObject.Find("GUIbandanegra").guiTexture.pixelInset;
		pixelInset.width = 1280f * coefH;
		pixelInset.height = 720f * coefV;
		GameObject.Find("GUIbandanegra").guiTexture.pixelInset = pixelInset;
		coefH = Mathf.Round(coefH * 100f) / 100f;
		coefV = Mathf.Round(coefV * 100f) / 100f;
		if (coefH != coefV)
		{
			if (coefH < coefV)
			{
				coefV = coefH;
			}
			else
			{
				coefH = coefV;
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
