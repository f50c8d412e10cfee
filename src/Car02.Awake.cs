/*
 * Loads the saved best time and drops the ghost when it lies outside 5 to 900. Then it sizes the
 * ghost buffer and places two distinct random rivals.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void Awake()
	{
		salvado = PlayerPrefs.GetFloat("salvado02");
		if (salvado < 5f || !(salvado <= 900f))
		{
		GameObject.Find("GUIfantasma").guiTexture.enabled = false;
		Object.Destroy(GameObject.Find("enemigo"));
		PlayerPrefs.SetFloat("salvado02", 999.99f);
		salvado = 999.99f;
		}
		salvadoValores = new float[7500];
		salvadoInd = 1;
		flip = 1;
		flipfantasma = 1;
		coches = new int[3];
		iC = 0;
		while (iC < 2)
		{
		azar();
		}
		actualizaRivales();
	}
}
