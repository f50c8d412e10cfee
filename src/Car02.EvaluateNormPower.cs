/*
 * Weights power growth: 10 at zero, 1 at full power, 0.1 at double.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual float EvaluateNormPower(float normPower)
	{
		return normPower >= 1 ? 1.9f - normPower * 0.9f : 10 - normPower * 9;
	}
}
