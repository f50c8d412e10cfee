/*
 * Keeps only the buggy chosen by global.coche and destroys the other four by scene name. Values 1
 * to 5 keep buggyMilitar, buggyDeportivo, buggySubaru, buggyFuego and buggyPorche in that order.
 * Any other value destroys nothing.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void defineNivel()
	{
		if (@global.coche == 1)
		{
		// Object.Destroy removes these objects at the end of the current frame, not at once.
		Object.Destroy(GameObject.Find("buggyDeportivo"));
		Object.Destroy(GameObject.Find("buggySubaru"));
		Object.Destroy(GameObject.Find("buggyFuego"));
		Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (@global.coche == 2)
		{
		Object.Destroy(GameObject.Find("buggyMilitar"));
		Object.Destroy(GameObject.Find("buggySubaru"));
		Object.Destroy(GameObject.Find("buggyFuego"));
		Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (@global.coche == 3)
		{
		Object.Destroy(GameObject.Find("buggyMilitar"));
		Object.Destroy(GameObject.Find("buggyDeportivo"));
		Object.Destroy(GameObject.Find("buggyFuego"));
		Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (@global.coche == 4)
		{
		Object.Destroy(GameObject.Find("buggyMilitar"));
		Object.Destroy(GameObject.Find("buggyDeportivo"));
		Object.Destroy(GameObject.Find("buggySubaru"));
		Object.Destroy(GameObject.Find("buggyPorche"));
		}
		if (@global.coche == 5)
		{
		Object.Destroy(GameObject.Find("buggyMilitar"));
		Object.Destroy(GameObject.Find("buggyDeportivo"));
		Object.Destroy(GameObject.Find("buggySubaru"));
		Object.Destroy(GameObject.Find("buggyFuego"));
		}
	}
}
