/*
 * Drives skidmarks, tire smoke and skid sound for wheel 3. It runs on each 0.02-second tick of a
 * running mark, or on every call when none is running. Above minimoDerrape it emits smoke, extends
 * the mark and plays the skid sound.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void huellas3(RaycastHit hit)
	{
		if (!(skidmarkTime[3] >= 0.02f) && lastSkidmark3 != -1)
		{
		skidmarkTime[3] = skidmarkTime[3] + Time.deltaTime;
		}
		else
		{
		skidmarkTime[3] = 0;
		velocidadDerrapeLateral = Mathf.Abs(groundSpeed.x);
		// Full pedal below forward speed 5 counts as wheelspin: slip becomes 0.8 and WheelRR.2
		// spins 50 degrees about its x axis.
		if (posAcelerador == 1 && !(relativeVelocity.z >= 5))
		{
		velocidadDerrapeLateral = 0.8f;
		GameObject.Find("WheelRR.2").transform.Rotate(Vector3.right * 50);
		}
		if (bloqueo)
		{
		velocidadDerrapeLateral = 0.8f;
		}
		if (!(velocidadDerrapeLateral <= minimoDerrape))
		{
		Vector3 emitVelo = transform.TransformDirection(skidSmoke.localVelocity) + skidSmoke.worldVelocity;
		if (lastSkidmark3 != -1)
		{
		float emitirPorseg = Random.Range(skidSmoke.minEmission, skidSmoke.maxEmission);
		// Spreads smoke along the path since the last emit, inclusive of both ends. Rate 20 with
		// times 2.0 and 2.1 gives 40 and 42, so pendientes is 2. Three particles follow at v 0,
		// 0.5 and 1.
		float antiguaEmi = lastEmitTime3 * emitirPorseg;
		float nuevaEmi = Time.time * emitirPorseg;
		int pendientes = Mathf.CeilToInt(nuevaEmi) - Mathf.CeilToInt(antiguaEmi);
		int tc = Mathf.CeilToInt(antiguaEmi);
		for (int i = 0; i <= pendientes; i++)
		{
		float v = Mathf.InverseLerp(antiguaEmi, nuevaEmi, tc + i);
		skidSmoke.Emit(Vector3.Lerp(lastEmitPosition3, contactoSuelo, v) + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), emitVelo + wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.2f));
		}
		}
		else
		{
		skidSmoke.Emit(contactoSuelo + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f)), emitVelo + wheelVelo * 0.05f, Random.Range(skidSmoke.minSize, skidSmoke.maxSize) * Mathf.Clamp(velocidadDerrapeLateral * 0.1f, 0.5f, 1), Random.Range(skidSmoke.minEnergy, skidSmoke.maxEnergy), new Color(0.5f, 0.5f, 0.5f, 0.5f));
		}
		lastEmitPosition3 = contactoSuelo;
		lastEmitTime3 = Time.time;
		lastSkidmark3 = skidmarks.AddSkidMark(contactoSuelo + new Vector3(0, 0.01f, 0), Vector3.up, velocidadDerrapeLateral, lastSkidmark3);
		// Volume is slip × 0.3 capped at 1, so slip 2 gives 0.6.
		sound.Skid(true, Mathf.Clamp01(velocidadDerrapeLateral * 0.3f));
		}
		else
		{
		lastSkidmark3 = -1;
		sound.Skid(false, 0);
		}
		}
	}
}
