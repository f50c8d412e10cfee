using System.Collections;
using UnityEngine;

// Nivel 10: el coche del nivel 8 contra el fantasma en línea (enemigo10, del servidor o de su copia
// en PlayerPrefs). Si el fantasma llega antes (enemigoLlego), la carrera se pierde con mensaje14.
[System.Serializable]
public class Car10 : Car08
{
	public static bool enemigoLlego;

	public virtual int nivel ()
	{
		return 10;
	}

	public override bool fantasmaEnLinea ()
	{
		return true;
	}

	public override void Start ()
	{
		enemigoLlego = false;
		base.Start();
	}

	public override void Update ()
	{
		base.Update();
		if (enemigoLlego && juego) {
			juego = false;
			cronoFunciona = false;
			StartCoroutine(finalizaJuego());
		}
	}

	public override IEnumerator finalizaJuego ()
	{
		return @global.finCarrera(nivel(), hallegado, siguiente == 9, null, 0, enemigoLlego ? @global.mensaje14 : null);
	}
}
