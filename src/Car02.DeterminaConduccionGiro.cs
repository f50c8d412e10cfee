/*
 * Sets the steering and drive flags from wheel ground contact, starting both false on each call. A
 * grounded Rueda0 or Rueda1 allows steering and driving, while a grounded Rueda2 or Rueda3 allows
 * driving only.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void DeterminaConduccionGiro()
	{
		puedoConducir = false;
		puedoGirar = false;
		WheelCollider ruedaUnGiro = (WheelCollider)Rueda0.collider;
		if (ruedaUnGiro.isGrounded)
		{
		puedoGirar = true;
		puedoConducir = true;
		}
		ruedaUnGiro = (WheelCollider)Rueda1.collider;
		if (ruedaUnGiro.isGrounded)
		{
		puedoGirar = true;
		puedoConducir = true;
		}
		WheelCollider ruedaUnAcelera = (WheelCollider)Rueda2.collider;
		if (ruedaUnAcelera.isGrounded)
		{
		puedoConducir = true;
		}
		ruedaUnAcelera = (WheelCollider)Rueda3.collider;
		if (ruedaUnAcelera.isGrounded)
		{
		puedoConducir = true;
		}
	}
}
