/*
 * Lays a skidmark for wheel 1 at most every 0.02 seconds while a mark is running, and on every
 * call when none is. If lateral slip does not exceed minimoDerrape, it breaks the chain with -1.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void huellas1(RaycastHit hit)
	{
		if (!(skidmarkTime[1] >= 0.02f) && lastSkidmark1 != -1)
		{
		skidmarkTime[1] = skidmarkTime[1] + Time.deltaTime;
		}
		else
		{
		skidmarkTime[1] = 0;
		velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
		if (!(velocidadDerrapeLateral <= minimoDerrape))
		{
		lastSkidmark1 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark1);
		}
		else
		{
		lastSkidmark1 = -1;
		}
		}
	}
}
