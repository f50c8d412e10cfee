/*
 * Places the two rivals picked by azar on the grid and removes the rest. coches[0] selects which
 * of Rival01 to Rival04 (ids 2 to 5) takes gizmoRival01's position and rotation, and coches[1]
 * selects the one for gizmoRival02. Velocity and angular velocity are zeroed so the placed car
 * starts at rest. coches[2] is never read. Every rival whose id is in neither slot is then
 * destroyed. For example, coches {4, 2} puts Rival03 at gizmoRival01 and Rival01 at gizmoRival02,
 * and removes Rival02 and Rival04.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void actualizaRivales()
	{
		// Ids map to objects with an offset of one: 2 is Rival01 and 5 is Rival04.
		if (coches[0] == 2)
		{
		GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival01").transform.position;
		GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
		GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] == 3)
		{
		GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival01").transform.position;
		GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
		GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] == 4)
		{
		GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival01").transform.position;
		GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
		GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[0] == 5)
		{
		GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival01").transform.position;
		GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival01").transform.rotation;
		GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		// The second slot uses the same mapping with gizmoRival02. azar keeps the two ids
		// different, so no rival is moved twice.
		if (coches[1] == 2)
		{
		GameObject.Find("Rival01").transform.position = GameObject.Find("gizmoRival02").transform.position;
		GameObject.Find("Rival01").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
		GameObject.Find("Rival01").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Rival01").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[1] == 3)
		{
		GameObject.Find("Rival02").transform.position = GameObject.Find("gizmoRival02").transform.position;
		GameObject.Find("Rival02").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
		GameObject.Find("Rival02").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Rival02").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[1] == 4)
		{
		GameObject.Find("Rival03").transform.position = GameObject.Find("gizmoRival02").transform.position;
		GameObject.Find("Rival03").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
		GameObject.Find("Rival03").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Rival03").rigidbody.angularVelocity = Vector3.zero;
		}
		if (coches[1] == 5)
		{
		GameObject.Find("Rival04").transform.position = GameObject.Find("gizmoRival02").transform.position;
		GameObject.Find("Rival04").transform.rotation = GameObject.Find("gizmoRival02").transform.rotation;
		GameObject.Find("Rival04").rigidbody.velocity = Vector3.zero;
		GameObject.Find("Rival04").rigidbody.angularVelocity = Vector3.zero;
		}
		// Destruction runs after all placement, and a rival is kept if either slot holds its id.
		if (coches[0] != 2 && coches[1] != 2)
		{
		Object.Destroy(GameObject.Find("Rival01"));
		}
		if (coches[0] != 3 && coches[1] != 3)
		{
		Object.Destroy(GameObject.Find("Rival02"));
		}
		if (coches[0] != 4 && coches[1] != 4)
		{
		Object.Destroy(GameObject.Find("Rival03"));
		}
		if (coches[0] != 5 && coches[1] != 5)
		{
		Object.Destroy(GameObject.Find("Rival04"));
		}
	}
}
