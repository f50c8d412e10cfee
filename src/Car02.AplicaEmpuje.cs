/*
 * Pushes the car along its forward axis, scaled by mass, frame time and a global factor. It uses
 * engine power when pedal and forward speed share a sign, and otherwise brakes with the first gear
 * value.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void AplicaEmpuje()
	{
		FuerzaAceleracion = 0;
		FuerzaFrenada = 0;
		if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador))
		{
		FuerzaAceleracion = Mathf.Sign(posAcelerador) * currentEnginePower * rigidbody.mass;
		}
		else
		{
		FuerzaFrenada = Mathf.Sign(posAcelerador) * engineForceValues[0] * rigidbody.mass;
		}
		rigidbody.AddForce(transform.forward * Time.deltaTime * (FuerzaAceleracion + FuerzaFrenada) * @global.cvMotor);
	}
}
