using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		if (cronoFunciona)
		{
		flip *= -1;
		if (flip == 1)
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
