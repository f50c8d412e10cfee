/*
 * Sets the gear to one past the last gear-change speed that forward speed exceeds, after moving
 * the stored speed to its previous slot.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void CambioDeMarchas()
	{
		rmiVelocidadRelativa = miVelocidadRelativa;
		miVelocidadRelativa = relativeVelocity.z;
		marchaActual = 0;
		for (int i = 0; i < numeroDeCambios - 1; i++)
		{
		if (!(relativeVelocity.z <= velocidadesCambio[i]))
		{
		marchaActual = i + 1;
		}
		}
	}
}
