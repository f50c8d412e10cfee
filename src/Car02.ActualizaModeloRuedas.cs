/*
 * Poses the visible car parts each frame from the physics state. It steers the front wheel gizmos
 * and the steering-wheel mesh, and spins the wheel meshes by forward speed. Then, for each of the
 * four wheels, it casts a ray down from that wheel's gizmo, clamps the clearance and places the
 * matching mesh under that gizmo's WheelCollider. The wheel blocks share the local current,
 * hitpoint and the wheel field. Each block overwrites groundSpeed and contactoSuelo on a hit, so
 * after a call they hold the values of the last wheel whose ray hit.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void ActualizaModeloRuedas()
	{
		// Cleared on every call and set again only if the rear wheels are held still below.
		bloqueo = false;
		anguloDireccion = GameObject.Find("gizmoRueda0").transform.localEulerAngles;
		// Steering shrinks linearly with speed. With anguloGiroBajaVel 25, velocidadMaxima 50 and
		// miVelocidadRelativa 25, full lock (posVolante 1) gives 25 - 0.5 * 25 = 12.5 degrees, and
		// at top speed it gives zero.
		anguloDireccion.y = posVolante * (anguloGiroBajaVel - miVelocidadRelativa / velocidadMaxima * anguloGiroBajaVel);
		Rueda0.transform.localEulerAngles = anguloDireccion;
		Rueda1.transform.localEulerAngles = anguloDireccion;
		// The steering wheel turns four times the road-wheel angle, so 12.5 degrees shows as 50.
		float flipo = anguloDireccion.y * 4;
		Vector3 angulosVolante = transform.FindChild("volantePlano").transform.localEulerAngles;
		angulosVolante.z = flipo;
		transform.FindChild("volantePlano").transform.localEulerAngles = angulosVolante;
		Vector3 rotaRueda;
		rotaRueda = default(Vector3);
		// Spin per frame is proportional to forward local speed and deltaTime, so the meshes turn
		// backwards when reversing.
		rotaRueda = Vector3.right * (relativeVelocity.z * 1.9f * Time.deltaTime * 57.29578f);
		GameObject.Find("WheelFL.2").transform.Rotate(rotaRueda);
		GameObject.Find("WheelFR.2").transform.Rotate(rotaRueda);
		// When forward speed is above 5 and posAcelerador is -1, the rear meshes stop spinning and
		// bloqueo is set; otherwise they spin like the front ones.
		if (!(relativeVelocity.z <= 5) && posAcelerador == -1)
		{
		bloqueo = true;
		}
		else
		{
		GameObject.Find("WheelRL.2").transform.Rotate(rotaRueda);
		GameObject.Find("WheelRR.2").transform.Rotate(rotaRueda);
		}
		float current;
		current = 0;
		RaycastHit hitpoint;
		hitpoint = default(RaycastHit);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda0").GetComponent(typeof(WheelCollider));
		// The ray reaches ruedaRadio + desplaza, and the clearance beyond the radius is clamped to
		// plus or minus desplaza. For example, a distance of 0.45 with radius 0.4 and desplaza 0.1
		// gives current 0.05.
		if (Physics.Raycast(Rueda0.transform.position, -Rueda0.transform.up, out hitpoint, ruedaRadio + desplaza))
		{
		current = hitpoint.distance - ruedaRadio;
		if (!(current <= desplaza))
		{
		current = desplaza;
		}
		if (!(current >= -desplaza))
		{
		current = -desplaza;
		}
		wheelVelo = rigidbody.GetPointVelocity(hitpoint.point);
		groundSpeed = GameObject.Find("WheelFL.2").transform.InverseTransformDirection(wheelVelo);
		contactoSuelo = hitpoint.point;
		if (juego)
		{
		if (!controlCLenta)
		{
		// Skid marks are drawn only while racing and outside slow motion.
		huellas0(hitpoint);
		}
		}
		}
		else
		{
		// With no ground, the mark index goes back to -1 so the next contact starts a new mark,
		// and the wheel hangs at full extension desplaza.
		if (lastSkidmark0 != -1)
		{
		lastSkidmark0 = -1;
		}
		current = desplaza;
		}
		if (@global.coche == 1 && flipCam == -1)
		{
		// The cockpit camera height follows the front-left clearance: current 0.05 gives 1.16 +
		// 0.01 = 1.17.
		float mk = 1.16f + current / 5f;
		Vector3 posicionCam = cam2.transform.localPosition;
		posicionCam.y = mk;
		cam2.transform.localPosition = posicionCam;
		}
		// The mesh drops by current along the collider's down axis and shifts sideways by 30% of
		// the unused travel. Left wheels move toward -right and right wheels toward +right;
		// current 0.05 with desplaza 0.1 gives a shift of 0.015.
		GameObject.Find("WheelFL.2").transform.position = wheel.transform.position + -wheel.transform.up * current - wheel.transform.right * ((desplaza - current) * 0.3f);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda1").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda1.transform.position, -Rueda1.transform.up, out hitpoint, ruedaRadio + desplaza))
		{
		current = hitpoint.distance - ruedaRadio;
		if (!(current <= desplaza))
		{
		current = desplaza;
		}
		if (!(current >= -desplaza))
		{
		current = -desplaza;
		}
		wheelVelo = rigidbody.GetPointVelocity(hitpoint.point);
		groundSpeed = GameObject.Find("WheelFR.2").transform.InverseTransformDirection(wheelVelo);
		contactoSuelo = hitpoint.point;
		if (juego)
		{
		if (!controlCLenta)
		{
		huellas1(hitpoint);
		}
		}
		}
		else
		{
		if (lastSkidmark1 != -1)
		{
		lastSkidmark1 = -1;
		}
		current = desplaza;
		}
		GameObject.Find("WheelFR.2").transform.position = wheel.transform.position + -wheel.transform.up * current + wheel.transform.right * ((desplaza - current) * 0.3f);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda2").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda2.transform.position, -Rueda2.transform.up, out hitpoint, ruedaRadio + desplaza))
		{
		current = hitpoint.distance - ruedaRadio;
		if (!(current <= desplaza))
		{
		current = desplaza;
		}
		if (!(current >= -desplaza))
		{
		current = -desplaza;
		}
		wheelVelo = rigidbody.GetPointVelocity(hitpoint.point);
		groundSpeed = GameObject.Find("WheelRL.2").transform.InverseTransformDirection(wheelVelo);
		contactoSuelo = hitpoint.point;
		if (juego)
		{
		if (!controlCLenta)
		{
		huellas2(hitpoint);
		}
		}
		}
		else
		{
		if (lastSkidmark2 != -1)
		{
		lastSkidmark2 = -1;
		// Only the rear wheels stop the skid sound when they leave the ground.
		sound.Skid(false, 0);
		}
		current = desplaza;
		}
		GameObject.Find("WheelRL.2").transform.position = wheel.transform.position + -wheel.transform.up * current - wheel.transform.right * ((desplaza - current) * 0.3f);
		wheel = (WheelCollider)GameObject.Find("gizmoRueda3").GetComponent(typeof(WheelCollider));
		if (Physics.Raycast(Rueda3.transform.position, -Rueda3.transform.up, out hitpoint, ruedaRadio + desplaza))
		{
		current = hitpoint.distance - ruedaRadio;
		if (!(current <= desplaza))
		{
		current = desplaza;
		}
		if (!(current >= -desplaza))
		{
		current = -desplaza;
		}
		wheelVelo = rigidbody.GetPointVelocity(hitpoint.point);
		groundSpeed = GameObject.Find("WheelRR.2").transform.InverseTransformDirection(wheelVelo);
		contactoSuelo = hitpoint.point;
		if (juego)
		{
		if (!controlCLenta)
		{
		huellas3(hitpoint);
		}
		}
		}
		else
		{
		if (lastSkidmark3 != -1)
		{
		lastSkidmark3 = -1;
		sound.Skid(false, 0);
		}
		current = desplaza;
		}
		GameObject.Find("WheelRR.2").transform.position = wheel.transform.position + -wheel.transform.up * current + wheel.transform.right * ((desplaza - current) * 0.3f);
	}
}
