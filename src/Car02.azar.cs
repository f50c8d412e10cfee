/*
 * Draws an id from 2 to 5 and stores it when it is not yet chosen and is not the player's car.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void azar()
	{
		int valor = (int)Random.Range(2, 5.9f);
		if (valor != coches[0] && valor != coches[1] && valor != @global.coche)
		{
		coches[iC] = valor;
		iC++;
		}
	}
}
