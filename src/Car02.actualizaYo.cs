/*
 * Appends the position and Euler angles, six floats per call, to salvadoValores at salvadoInd and
 * advances the index. The array needs room for six more values.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void actualizaYo()
	{
		salvadoValores[salvadoInd] = transform.position.x;
		salvadoValores[salvadoInd + 1] = transform.position.y;
		salvadoValores[salvadoInd + 2] = transform.position.z;
		salvadoValores[salvadoInd + 3] = transform.eulerAngles.x;
		salvadoValores[salvadoInd + 4] = transform.eulerAngles.y;
		salvadoValores[salvadoInd + 5] = transform.eulerAngles.z;
		salvadoInd += 6;
	}
}
