/*
 * Finds the scene's Skidmarks object and its smoke emitter, which the huellas methods use, or logs
 * if it is absent. The per-wheel timer array is created in either case.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void SetUpSkidmarks()
	{
		if (Object.FindObjectOfType(typeof(Skidmarks)))
		{
		skidmarks = (Skidmarks)(Object)Object.FindObjectOfType(typeof(Skidmarks));
		skidSmoke = (ParticleEmitter)skidmarks.GetComponentInChildren(typeof(ParticleEmitter));
		}
		else
		{
		Debug.Log("No se ha encontrado el objeto Skidmarks (huellas). No se dibujaran");
		}
		skidmarkTime = new float[4];
	}
}
