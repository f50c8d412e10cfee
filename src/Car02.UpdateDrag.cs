/*
 * Applies quadratic drag against the local velocity on each axis, scaled by dragMultiplier, mass
 * and frame time.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void UpdateDrag()
	{
		Vector3 dragForce = new Vector3(-relativeVelocity.x * Mathf.Abs(relativeVelocity.x), -relativeVelocity.y * Mathf.Abs(relativeVelocity.y), -relativeVelocity.z * Mathf.Abs(relativeVelocity.z));
		Vector3 agregalo = Vector3.Scale(dragMultiplier, dragForce);
		// Sideways drag grows as total speed falls below velocidadMaxima.
		agregalo.x = agregalo.x * (velocidadMaxima / relativeVelocity.magnitude);
		// Below lateral speed 5, sideways drag becomes linear.
		if (!(Mathf.Abs(relativeVelocity.x) >= 5))
		{
		agregalo.x = -relativeVelocity.x * dragMultiplier.x;
		}
		rigidbody.AddForce(transform.TransformDirection(agregalo) * rigidbody.mass * Time.deltaTime);
	}
}
