/*
 * Reacts to trigger volumes by object name. The start trigger starts the timer, the finish trigger
 * ends the race, waypoint triggers move the player's progress marker, and gate triggers count only
 * in numbered order.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider disparador)
	{
		string nombre;
		nombre = default(string);
		nombre = disparador.gameObject.name;
		if (nombre == "triggerSalida")
		{
		// Destroying the trigger means the start can fire only once.
		Object.Destroy(GameObject.Find("triggerSalida"));
		cronoFunciona = true;
		cronoAnterior = cronoNivel;
		@global.crono = 0;
		}
		if (nombre == "triggerLlegada")
		{
		Object.Destroy(GameObject.Find("triggerLlegada"));
		if (juego)
		{
		audio.PlayOneShot(espectadores);
		cronoFunciona = false;
		juego = false;
		hallegado = true;
		}
		StartCoroutine(finalizaJuego());
		}
		// Every trigger name must have at least five characters, or Substring throws before any of
		// the checks below run.
		string f2 = nombre.Substring(0, 3);
		string f2num = nombre.Substring(3, 2);
		if (f2 == "way")
		{
		mipunto = int.Parse(f2num);
		// The marker x rises 0.005357143 per waypoint from 0.83 at waypoint 13, so "way20" gives
		// about 0.8675.
		float escalaPos = 0.83f + (mipunto - 13) * 0.005357143f;
		Vector3 posicionYo = GameObject.Find("GUIrivalYo").transform.position;
		posicionYo.x = escalaPos;
		GameObject.Find("GUIrivalYo").transform.position = posicionYo;
		}
		// These checks ignore the prefix, so any name whose fourth and fifth characters are 22 or
		// 29 switches derrapeTipo.
		if (f2num == "22")
		{
		derrapeTipo = 2;
		}
		if (f2num == "29")
		{
		derrapeTipo = 1;
		}
		switch (nombre)
		{
			case "paso01":
				// A gate counts only when it is the expected next one; an out-of-order gate stays
				// in place.
				if (siguiente == 1)
				{
				Object.Destroy(GameObject.Find("paso01"));
				siguiente = 2;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
				break;
			case "paso02":
				if (siguiente == 2)
				{
				Object.Destroy(GameObject.Find("paso02"));
				siguiente = 3;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
				break;
			case "paso03":
				if (siguiente == 3)
				{
				Object.Destroy(GameObject.Find("paso03"));
				siguiente = 4;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
				break;
			case "paso04":
				if (siguiente == 4)
				{
				Object.Destroy(GameObject.Find("paso04"));
				siguiente = 5;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
				break;
			case "paso05":
				if (siguiente == 5)
				{
				Object.Destroy(GameObject.Find("paso05"));
				siguiente = 6;
				audio.PlayOneShot(arco);
				GameObject.Find("siguiente").guiText.text = siguiente.ToString();
				}
				break;
		}
	}
}
