/*
 * Reads touch and tilt input and writes throttle, steering and camera state into static fields of
 * Car04. Update calls GetPhone only while Car04.juego is true and Car04.controlCLenta is false.
 * This variant has restart, exit and camera buttons, but no ghost toggle.
 */
using UnityEngine;

[System.Serializable]
public class entradaTactil04 : MonoBehaviour
{
	public GameObject cam1;
	public GameObject cam2;
	private Car04 car;

	public void Awake ()
	{
		car = (Car04)transform.GetComponent(typeof(Car04));
	}

	public void Start ()
	{
		cam1.transform.position = transform.FindChild("gizmoCamaraOut").transform.position;
		cam1.SetActive(true);
		cam2.SetActive(false);
		// flipCam is 1 while cam1 is active, matching the cameras just enabled.
		Car04.flipCam = 1;
	}

	public void Update ()
	{
		if (Car04.juego && !Car04.controlCLenta)
		{
			GetPhone();
		}
	}

	public void GetPhone ()
	{
		if ((Input.GetKey(KeyCode.Escape)))
		{
			Application.LoadLevel("zrate");
		}
		if ((Input.touchCount > 0))
		{
			// Buttons fire only on the frame the first touch lifts.
			if ((Input.GetTouch(0).phase == TouchPhase.Ended))
			{
				if (GameObject.Find("GUIreset").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Application.LoadLevel("escena04");
				}
				if (GameObject.Find("GUIexit").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Application.LoadLevel("escena00");
				}
				// Requires @global.coche to be 1. flipCam toggles between 1 and -1, and each
				// switch zeroes inclinaCam and alejaCam.
				if (@global.coche == 1 && GameObject.Find("GUIcamara").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Car04.flipCam *= -1;
					if ((Car04.flipCam == -1))
					{
						cam2.SetActive(true);
						cam1.SetActive(false);
						Car04.inclinaCam = 0;
						Car04.alejaCam = 0;
						transform.FindChild("conductor").renderer.enabled = false;
						transform.FindChild("casco").renderer.enabled = false;
					}
					else
					{
						cam1.SetActive(true);
						cam2.SetActive(false);
						Car04.inclinaCam = 0;
						Car04.alejaCam = 0;
						cam1.transform.position = transform.FindChild("gizmoCamaraOut").transform.position;
						transform.FindChild("conductor").renderer.enabled = true;
						transform.FindChild("casco").renderer.enabled = true;
					}
				}
			}
		}
		// Cleared every frame. The brake check runs last, so it overrides throttle when the first
		// touch matches both.
		Car04.posAcelerador = 0;
		if ((Input.touchCount > 0))
		{
			if (GameObject.Find("GUIacelerador").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Car04.posAcelerador = 1;
			}
		}
		if ((Input.touchCount > 0))
		{
			if (GameObject.Find("GUIfreno").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Car04.posAcelerador = -1;
			}
		}
		if ((Car04.posAcelerador >= 0f))
		{
			GameObject.Find("luzFrenosA").renderer.enabled = false;
			GameObject.Find("luzFrenosB").renderer.enabled = false;
		}
		else
		{
			GameObject.Find("luzFrenosA").renderer.enabled = true;
			GameObject.Find("luzFrenosB").renderer.enabled = true;
		}
		// Clamping to ±0.33 and scaling by 2.2 gives steering within ±0.726. For example, a tilt
		// of 0.5 gives 0.726.
		float move = Input.acceleration.x;
		if ((move > 0.33f))
		{
			move = 0.33f;
		}
		if ((move < -0.33f))
		{
			move = -0.33f;
		}
		Car04.posVolante = (move * 2.2f);
	}
}
