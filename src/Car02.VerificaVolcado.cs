/*
 * Counts time while the car's roll lies strictly between 70 and 290 degrees. After more than 2
 * seconds the car is set upright facing forward, lifted one unit, stopped, and its engine power is
 * zeroed.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void VerificaVolcado()
	{
		if (!(transform.localEulerAngles.z <= 70))
		{
		if (!(transform.localEulerAngles.z >= 290))
		{
		resetTimer += Time.deltaTime;
		}
		else
		{
		resetTimer = 0;
		}
		}
		else
		{
		resetTimer = 0;
		}
		if (!(resetTimer <= 2f))
		{
		transform.rotation = Quaternion.LookRotation(transform.forward);
		transform.position = transform.position + Vector3.up;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		resetTimer = 0;
		currentEnginePower = 0;
		}
	}
}
