/*
 * Lays a skidmark for wheel 0 at most every 0.02 seconds while a mark is running, and on every
 * call when none is. If lateral slip does not exceed minimoDerrape, it breaks the chain with -1.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void huellas0(RaycastHit hit)
	{
		if (!(skidmarkTime[0] >= 0.02f) && lastSkidmark0 != -1)
		{
		skidmarkTime[0] = skidmarkTime[0] + Time.deltaTime;
		}
		else
		{
		skidmarkTime[0] = 0;
		velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
		if (!(velocidadDerrapeLateral <= minimoDerrape))
		{
		lastSkidmark0 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark0);
		}
		else
		{
		lastSkidmark0 = -1;
		}
		}
	}
}
