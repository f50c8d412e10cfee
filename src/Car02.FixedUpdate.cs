using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		if (cronoFunciona)
		{
		flip *= -1;
		// mientras quepan la muestra y los 30 valores que el fantasma guarda de más (global.cadenaRecorrido)
		if (flip == 1 && salvadoInd + 36 < salvadoValores.Length)
		{
		actualizaYo();
		}
		}
		if (juego)
		{
		relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
		DeterminaConduccionGiro();
		UpdateDrag();
		CalculateEnginePower();
		if (puedoConducir)
		{
		AplicaEmpuje();
		}
		}
		else
		{
		relativeVelocity = transform.InverseTransformDirection(rigidbody.velocity);
		UpdateDrag();
		}
	}
}
