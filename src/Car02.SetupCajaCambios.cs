/*
 * Fills the gear-change speeds and the per-gear engine power limits. The power limits rise by 175
 * per gear.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void SetupCajaCambios()
	{
		velocidadesCambio = new float[] {5.75f, 10f, 13f, 15f, 17f, 18.5f};
		engineForceValues = new float[] {185f, 360f, 535f, 710f, 885f, 1060f};
	}
}
