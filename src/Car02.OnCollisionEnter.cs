/*
 * Starts slow motion after a hit faster than 30 on an object whose name begins "Riv".
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision colisionador)
	{
		string nombre = colisionador.gameObject.name.Substring(0, 3);
		if (!(colisionador.relativeVelocity.magnitude <= 30f) && nombre == "Riv")
		{
		disparaCamaraLenta();
		}
	}
}
