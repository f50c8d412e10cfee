/*
 * Moves currentEnginePower each call and then clamps it to the current gear's band. With no pedal
 * it decays. When pushing in the direction of travel it grows at a rate weighted by how full the
 * power is. Otherwise it drops fast.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void CalculateEnginePower()
	{
		if (posAcelerador == 0)
		{
		currentEnginePower -= Time.deltaTime * 100;
		}
		else if (Mathf.Sign(relativeVelocity.z) == Mathf.Sign(posAcelerador))
		{
		normPower = currentEnginePower / engineForceValues[engineForceValues.Length - 1] * 1;
		currentEnginePower += Time.deltaTime * 150 * EvaluateNormPower(normPower);
		}
		else
		{
		currentEnginePower -= Time.deltaTime * 300;
		}
		if (marchaActual == 0)
		{
		currentEnginePower = Mathf.Clamp(currentEnginePower, 0, engineForceValues[0]);
		}
		else
		{
		currentEnginePower = Mathf.Clamp(currentEnginePower, engineForceValues[marchaActual - 1], engineForceValues[marchaActual]);
		}
		// Coasting forward overrides the clamp with a negative value, e.g. forward speed 4 gives
		// -40.
		if (posAcelerador == 0 && !(relativeVelocity.z <= 0))
		{
		currentEnginePower = -10f * relativeVelocity.z;
		}
	}
}
