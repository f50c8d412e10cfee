/*
 * Runs the touch menu's car and level screens. Start finds the wheel gizmos and the car's start
 * position, turns the chosen car into a menu slot and opens screen 2. GetPc3 reads input on screen
 * 3, where touches step through levels and load an unlocked one. reponeIconitos places the level
 * strip and the lock icons for the current level.
 */
using UnityEngine;

public partial class capturaDatosTactil
{
	public virtual void Start()
	{
		proporcionesPantalla();
		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		estadoInicial = GameObject.Find("Car").transform.position;
		topeCoche = 5;
		// Turns global.coche into the menu slot: 2 gives 1, 4 gives 2, 3 gives 3, 5 gives 4 and 1
		// gives 5, and any other value keeps cocheSelect as it was.
		switch (global.coche)
		{
		case 2:
			cocheSelect = 1;
			break;
		case 4:
			cocheSelect = 2;
			break;
		case 3:
			cocheSelect = 3;
			break;
		case 5:
			cocheSelect = 4;
			break;
		case 1:
			cocheSelect = 5;
			break;
		}
		cambiaCoche();
		visualizaPantalla2();
	}
	
	public virtual void GetPc3()
	{
		// While a slide runs (negative to the left, positive to the right), no input is read.
		if (animacion < 0)
		{
			animaIzq();
			return;
		}
		if (animacion > 0)
		{
			animaDer();
			return;
		}
		if (Input.GetKey("escape"))
		{
			visualizaPantalla2();
			return;
		}
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			Vector2 toque = Input.GetTouch(0).position;
			// The level stays within 1 to 12. A step forward starts the left slide and a step back
			// starts the right one.
			if (GameObject.Find("GUIcambioMas").guiTexture.HitTest(toque) && global.nivel < 12)
			{
				global.nivel++;
				animacion = -1;
			}
			if (GameObject.Find("GUIcambioMenos").guiTexture.HitTest(toque) && global.nivel > 1)
			{
				global.nivel--;
				animacion = 1;
			}
			if (GameObject.Find("GUIprior3").guiTexture.HitTest(toque))
			{
				visualizaPantalla2();
			}
			// The character at index nivel of nivelesVisibles must be 1 for the scene to load, for
			// example level 7 loads escena07.
			if (GameObject.Find("GUInext3").guiTexture.HitTest(toque) && global.nivelesVisibles.Substring(global.nivel, 1) == "1")
			{
				Application.LoadLevel("escena" + global.nivel.ToString("00"));
			}
		}
	}
	
	public virtual void reponeIconitos()
	{
		Vector3 position = GameObject.Find("CONTENEDOR").transform.position;
		// Level 1 puts the strip at x 0.69 and each later level moves it 0.4 further left, so
		// level 3 gives -0.11.
		position.x = 0.69f - (global.nivel - 1) * 0.4f;
		GameObject.Find("CONTENEDOR").transform.position = position;
		bool abierto = global.nivelesVisibles.Substring(global.nivel, 1) == "1";
		GameObject.Find("bloqueoNo").guiTexture.enabled = abierto;
		GameObject.Find("bloqueoSi").guiTexture.enabled = !abierto;
		resetColores();
	}
	
	// pantalla 2 (elección del coche): vuelve lo que oculta eliminaPantalla2; la pantalla 3 se oculta
	public virtual void visualizaPantalla2()
	{
		eliminaPantalla3();
		ocultaTextos();
		GameObject.Find("GUIselectCar").guiTexture.enabled = true;
		GameObject.Find("GUInext2").guiTexture.enabled = true;
		GameObject.Find("GUIplaca").guiTexture.enabled = true;
		GameObject.Find("GUImensaje1a").guiText.enabled = true;
		GameObject.Find("GUImensaje1b").guiText.enabled = true;
		GameObject.Find("GUImensaje2a").guiText.enabled = true;
		GameObject.Find("GUImensaje2b").guiText.enabled = true;
		GameObject.Find("GUIacelera").guiTexture.enabled = true;
		GameObject.Find("GUIprior2").guiTexture.enabled = true;
		pantalla = 2;
		retraso = 0;
	}
}
