/*
 * Turns touch and tilt input into driving commands, written to static fields of Car02 for other
 * code to read. Update calls GetPhone each frame only while Car02.juego is true and
 * Car02.controlCLenta is false; otherwise throttle and steering keep their last values. GetPhone
 * first handles on-screen buttons when a touch is released, then sets throttle from the first
 * touch and steering from sideways tilt.
 */
using UnityEngine;

[System.Serializable]
public class entradaTactil02 : MonoBehaviour
{
	public GameObject cam1;
	public GameObject cam2;
	private Car02 car;

	public void Awake ()
	{
		car = (Car02)transform.GetComponent(typeof(Car02));
	}

	public void Start ()
	{
		cam1.transform.position = transform.FindChild("gizmoCamaraOut").transform.position;
		cam1.SetActive(true);
		cam2.SetActive(false);
		// flipCam is 1 while cam1 is active and -1 while cam2 is, so it starts at 1 to match the
		// cameras set just above.
		Car02.flipCam = 1;
	}

	public void Update ()
	{
		if (Car02.juego && !Car02.controlCLenta)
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
			// Buttons act only in the frame the first touch lifts, so holding a finger on one
			// fires it once.
			if ((Input.GetTouch(0).phase == TouchPhase.Ended))
			{
				if (GameObject.Find("GUIreset").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Application.LoadLevel("escena02");
				}
				if (GameObject.Find("GUIexit").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Application.LoadLevel("escena00");
				}
				if (GameObject.Find("GUIfantasma").guiTexture.enabled && GameObject.Find("GUIfantasma").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					// flipfantasma swaps between 1 and -1. At -1 the ghost car is hidden and the
					// button dims to alpha 0.25; at 1 the ghost shows again and the button returns
					// to alpha 0.5.
					Car02.flipfantasma *= -1;
					if ((Car02.flipfantasma == -1))
					{
						GameObject.Find("fantasmaCarroceria").renderer.enabled = false;
						GameObject.Find("fantasmaRueda").renderer.enabled = false;
						GameObject.Find("fantasmaRueda01").renderer.enabled = false;
						GameObject.Find("fantasmaRueda02").renderer.enabled = false;
						GameObject.Find("fantasmaRueda03").renderer.enabled = false;
						GameObject.Find("nombre").renderer.enabled = false;
						GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
					}
					if ((Car02.flipfantasma == 1))
					{
						GameObject.Find("fantasmaCarroceria").renderer.enabled = true;
						GameObject.Find("fantasmaRueda").renderer.enabled = true;
						GameObject.Find("fantasmaRueda01").renderer.enabled = true;
						GameObject.Find("fantasmaRueda02").renderer.enabled = true;
						GameObject.Find("fantasmaRueda03").renderer.enabled = true;
						GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
					}
				}
				// Works only when @global.coche is 1. Each switch resets inclinaCam and alejaCam,
				// and switching to cam2 hides the conductor and casco children.
				if (@global.coche == 1 && GameObject.Find("GUIcamara").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Car02.flipCam *= -1;
					if ((Car02.flipCam == -1))
					{
						cam2.SetActive(true);
						cam1.SetActive(false);
						Car02.inclinaCam = 0;
						Car02.alejaCam = 0;
						transform.FindChild("conductor").renderer.enabled = false;
						transform.FindChild("casco").renderer.enabled = false;
					}
					if ((Car02.flipCam == 1))
					{
						cam1.SetActive(true);
						cam2.SetActive(false);
						Car02.inclinaCam = 0;
						Car02.alejaCam = 0;
						cam1.transform.position = transform.FindChild("gizmoCamaraOut").transform.position;
						transform.FindChild("conductor").renderer.enabled = true;
						transform.FindChild("casco").renderer.enabled = true;
					}
				}
			}
		}
		// Throttle is cleared every frame, so the car gets throttle only while the first touch
		// rests on a pedal. freno is tested last, so it wins over acelerador.
		Car02.posAcelerador = 0;
		if ((Input.touchCount > 0))
		{
			if (GameObject.Find("GUIacelerador").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Car02.posAcelerador = 1;
			}
		}
		if ((Input.touchCount > 0))
		{
			if (GameObject.Find("GUIfreno").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Car02.posAcelerador = -1;
			}
		}
		if ((Car02.posAcelerador >= 0f))
		{
			GameObject.Find("luzFrenosA").renderer.enabled = false;
			GameObject.Find("luzFrenosB").renderer.enabled = false;
		}
		else
		{
			GameObject.Find("luzFrenosA").renderer.enabled = true;
			GameObject.Find("luzFrenosB").renderer.enabled = true;
		}
		// Tilt is clamped to ±0.33 and then scaled by 2.2, so steering spans ±0.726. For example,
		// a tilt of 0.5 gives 0.726 and a tilt of 0.1 gives 0.22.
		float move = Input.acceleration.x;
		if ((move > 0.33f))
		{
			move = 0.33f;
		}
		if ((move < -0.33f))
		{
			move = -0.33f;
		}
		Car02.posVolante = (move * 2.2f);
	}
}
