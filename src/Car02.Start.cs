/*
 * Prepares a race. It resets the timer, gate counter and camera offsets, picks suspension travel
 * and cockpit visibility from @global.coche, and caches the wheel gizmos. It also sets the centre
 * of mass and runs the gearbox and skid mark setup. Then it sizes and tints the touch controls,
 * rival markers, speedometer, panels and message fonts. It reads coefH and coefV only after
 * proporcionesPantalla has run. Finally, it puts the player's progress marker at its starting
 * waypoint.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void Start()
	{
		// This value becomes cronoAnterior when the start trigger is crossed.
		cronoNivel = 65;
		Application.targetFrameRate = 30;
		defineNivel();
		// These flags are static and persist between races in a session, so they must be reset
		// here.
		juego = true;
		cronoFunciona = false;
		flipDerrape = 1;
		derrapeTipo = 1;
		siguiente = 1;
		hallegado = false;
		GameObject.Find("siguiente").guiText.text = siguiente.ToString();
		// Car 1 gets 0.1 of wheel travel and keeps the driver, helmet and steering wheel visible.
		// Any other car gets 0.08 and hides them.
		if (@global.coche == 1)
		{
		desplaza = 0.1f;
		}
		else
		{
		desplaza = 0.08f;
		transform.FindChild("conductor").renderer.enabled = false;
		transform.FindChild("casco").renderer.enabled = false;
		transform.FindChild("volantePlano").renderer.enabled = false;
		}
		inclinaCam = 0;
		alejaCam = 0;
		alturaCam = 0;
		controlCLenta = false;
		proporcionesPantalla();
		@global.crono = 0;
		accelerationTimer = Time.time;
		Rueda0 = GameObject.Find("gizmoRueda0");
		Rueda1 = GameObject.Find("gizmoRueda1");
		Rueda2 = GameObject.Find("gizmoRueda2");
		Rueda3 = GameObject.Find("gizmoRueda3");
		// The child's local position becomes the rigidbody's centre of mass, which is expressed in
		// the rigidbody's local space.
		rigidbody.centerOfMass = centroDeMasa.localPosition;
		SetupCajaCambios();
		SetUpSkidmarks();
		// Keeps the inspector value of dragMultiplier.x, replacing the field's initial 10.
		initialDragMultiplierX = dragMultiplier.x;
		durmientes();
		miVelocidadRelativa = 0;
		rmiVelocidadRelativa = 0;
		GameObject.Find("luzFrenosA").renderer.enabled = false;
		GameObject.Find("luzFrenosB").renderer.enabled = false;
		GameObject.Find("mascaraMenu").guiTexture.enabled = false;
		Rect inset;
		// pixelInset is a Rect struct, so each change is read, edited and written back. The rival
		// markers become 5 by 12 units scaled to the screen.
		inset = GameObject.Find("GUIrival1").guiTexture.pixelInset;
		inset.width = 5f * coefH;
		GameObject.Find("GUIrival1").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIrival1").guiTexture.pixelInset;
		inset.height = 12f * coefV;
		GameObject.Find("GUIrival1").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIrival2").guiTexture.pixelInset;
		inset.width = 5f * coefH;
		GameObject.Find("GUIrival2").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIrival2").guiTexture.pixelInset;
		inset.height = 12f * coefV;
		GameObject.Find("GUIrival2").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		inset.width = 5f * coefH;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIrivalYo").guiTexture.pixelInset;
		inset.height = 12f * coefV;
		GameObject.Find("GUIrivalYo").guiTexture.pixelInset = inset;
		// Control buttons are grey with alpha 0.2, so the scene shows through. The ghost button
		// uses 0.5.
		GameObject.Find("GUIacelerador").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.width = 170f * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		inset.height = 260f * coefV;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIacelerador").guiTexture.pixelInset;
		// A negative x equal to the width makes the accelerator extend leftward from its anchor.
		inset.x = -170f * coefH;
		GameObject.Find("GUIacelerador").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfreno").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.width = 170f * coefH;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfreno").guiTexture.pixelInset;
		inset.height = 260f * coefV;
		GameObject.Find("GUIfreno").guiTexture.pixelInset = inset;
		GameObject.Find("GUIexit").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
		inset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		inset.width = 160f * coefH;
		GameObject.Find("GUIexit").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIexit").guiTexture.pixelInset;
		inset.height = 80f * coefV;
		GameObject.Find("GUIexit").guiTexture.pixelInset = inset;
		GameObject.Find("GUIreset").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.width = 100f * coefH;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIreset").guiTexture.pixelInset;
		inset.height = 100f * coefV;
		GameObject.Find("GUIreset").guiTexture.pixelInset = inset;
		GameObject.Find("GUIcamara").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.width = 100f * coefH;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIcamara").guiTexture.pixelInset;
		inset.height = 100f * coefV;
		GameObject.Find("GUIcamara").guiTexture.pixelInset = inset;
		GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		inset = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
		inset.width = 100f * coefH;
		GameObject.Find("GUIfantasma").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIfantasma").guiTexture.pixelInset;
		inset.height = 100f * coefV;
		GameObject.Find("GUIfantasma").guiTexture.pixelInset = inset;
		// The camera button appears only for car 1, matching the car-1-only camera height code in
		// ActualizaModeloRuedas.
		if (@global.coche == 1)
		{
		GameObject.Find("GUIcamara").SetActive(true);
		}
		else
		{
		GameObject.Find("GUIcamara").SetActive(false);
		}
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.width = 200f * coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.height = 200f * coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		// Offsets of minus half the width and minus the full height centre the speedometer
		// horizontally and hang it below its anchor.
		inset.x = -100f * coefH;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIvelocimetro").guiTexture.pixelInset;
		inset.y = -200f * coefV;
		GameObject.Find("GUIvelocimetro").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		inset.width = 256f * coefH;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUImarcador1").guiTexture.pixelInset;
		inset.height = 64f * coefV;
		GameObject.Find("GUImarcador1").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		inset.width = 256f * coefH;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset;
		inset.height = 16f * coefV;
		GameObject.Find("GUIbarraTiempo").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.width = 512f * coefH;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.height = 200f * coefV;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.x = -256f * coefV;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		inset = GameObject.Find("GUIplaca").guiTexture.pixelInset;
		inset.y = -100f * coefV;
		GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;
		// The result plate and message texts are sized now but start hidden.
		GameObject.Find("GUIplaca").guiTexture.enabled = false;
		// CeilToInt rounds the scaled size up, so a coefH of 0.7 gives 33.6, which becomes a
		// 34-point font.
		GameObject.Find("GUImensaje1a").guiText.fontSize = Mathf.CeilToInt(48f * coefH);
		GameObject.Find("GUImensaje1b").guiText.fontSize = Mathf.CeilToInt(48f * coefH);
		GameObject.Find("GUImensaje1a").guiText.enabled = false;
		GameObject.Find("GUImensaje1b").guiText.enabled = false;
		GameObject.Find("GUImensaje2a").guiText.fontSize = Mathf.CeilToInt(30f * coefH);
		GameObject.Find("GUImensaje2b").guiText.fontSize = Mathf.CeilToInt(30f * coefH);
		GameObject.Find("GUImensaje2a").guiText.enabled = false;
		GameObject.Find("GUImensaje2b").guiText.enabled = false;
		GameObject.Find("GUIcrono").guiText.fontSize = Mathf.CeilToInt(40f * coefH);
		// Waypoint 13 is the zero point of the marker formula shared with OnTriggerEnter, so the
		// marker starts at x 0.83.
		mipunto = 13;
		Vector3 posicionYo = GameObject.Find("GUIrivalYo").transform.position;
		posicionYo.x = (0.83f + (mipunto - 13) * 0.005357143f);
		GameObject.Find("GUIrivalYo").transform.position = posicionYo;
	}
}
