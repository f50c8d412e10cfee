/*
 * Turns touch and tilt input into driving commands written to static fields of Car06. Update calls
 * GetPhone each frame only while Car06.juego is true and Car06.controlCLenta is false, so throttle
 * and steering stay frozen at their last values otherwise. GetPhone handles the buttons on touch
 * release, then sets throttle from the first touch and steering from sideways tilt.
 */
using UnityEngine;

[System.Serializable]
public class entradaTactil06 : MonoBehaviour
{
	public GameObject cam1;
	public GameObject cam2;

	public void Start ()
	{
		cam1.transform.position = transform.FindChild("gizmoCamaraOut").transform.position;
		cam1.SetActive(true);
		cam2.SetActive(false);
		// Starts at 1 to mark cam1 as active, matching the SetActive calls above, so the toggle
		// begins in step with the cameras.
		Car06.flipCam = 1;
	}

	public void Update ()
	{
		if (Car06.juego && !Car06.controlCLenta)
		{
			GetPhone();
		}
	}

	public void GetPhone ()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("zrate");
		}
		if (Input.touchCount > 0)
		{
			// Buttons respond only when the first touch ends, so a held finger triggers each once.
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				if (GameObject.Find("GUIreset").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Application.LoadLevel("escena06");
				}
				if (GameObject.Find("GUIexit").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Application.LoadLevel("escena00");
				}
				if (GameObject.Find("GUIfantasma").guiTexture.enabled && GameObject.Find("GUIfantasma").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					// flipfantasma alternates between 1 and -1. At -1 the ghost car is hidden and
					// the button dims to alpha 0.25; at 1 it shows again at alpha 0.5.
					Car06.flipfantasma *= -1;
					if (Car06.flipfantasma == -1)
					{
						GameObject.Find("fantasmaCarroceria").renderer.enabled = false;
						GameObject.Find("fantasmaRueda").renderer.enabled = false;
						GameObject.Find("fantasmaRueda01").renderer.enabled = false;
						GameObject.Find("fantasmaRueda02").renderer.enabled = false;
						GameObject.Find("fantasmaRueda03").renderer.enabled = false;
						GameObject.Find("nombre").renderer.enabled = false;
						GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
					}
					if (Car06.flipfantasma == 1)
					{
						GameObject.Find("fantasmaCarroceria").renderer.enabled = true;
						GameObject.Find("fantasmaRueda").renderer.enabled = true;
						GameObject.Find("fantasmaRueda01").renderer.enabled = true;
						GameObject.Find("fantasmaRueda02").renderer.enabled = true;
						GameObject.Find("fantasmaRueda03").renderer.enabled = true;
						GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
					}
				}
				// Needs @global.coche to be 1. Every switch clears inclinaCam and alejaCam; going
				// to cam2 hides the conductor and casco children.
				if (@global.coche == 1 && GameObject.Find("GUIcamara").guiTexture.HitTest(Input.GetTouch(0).position))
				{
					Car06.flipCam *= -1;
					if (Car06.flipCam == -1)
					{
						cam2.SetActive(true);
						cam1.SetActive(false);
						Car06.inclinaCam = 0;
						Car06.alejaCam = 0;
						transform.FindChild("conductor").renderer.enabled = false;
						transform.FindChild("casco").renderer.enabled = false;
					}
					if (Car06.flipCam == 1)
					{
						cam1.SetActive(true);
						cam2.SetActive(false);
						Car06.inclinaCam = 0;
						Car06.alejaCam = 0;
						cam1.transform.position = transform.FindChild("gizmoCamaraOut").transform.position;
						transform.FindChild("conductor").renderer.enabled = true;
						transform.FindChild("casco").renderer.enabled = true;
					}
				}
			}
		}
		// Cleared every frame so throttle follows the current touch only. freno is tested last and
		// wins when both pedals match.
		Car06.posAcelerador = 0;
		if (Input.touchCount > 0)
		{
			if (GameObject.Find("GUIacelerador").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Car06.posAcelerador = 1;
			}
		}
		if (Input.touchCount > 0)
		{
			if (GameObject.Find("GUIfreno").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Car06.posAcelerador = -1;
			}
		}
		// The brake lights are on only while posAcelerador is negative.
		if (Car06.posAcelerador >= 0f)
		{
			GameObject.Find("luzFrenosA").renderer.enabled = false;
			GameObject.Find("luzFrenosB").renderer.enabled = false;
		}
		else
		{
			GameObject.Find("luzFrenosA").renderer.enabled = true;
			GameObject.Find("luzFrenosB").renderer.enabled = true;
		}
		// Clamping to ±0.33 and multiplying by 2.2 keeps steering within ±0.726. For example, a
		// tilt of 0.5 gives 0.726 and a tilt of -0.1 gives -0.22.
		float move = Input.acceleration.x;
		if (move > 0.33f)
		{
			move = 0.33f;
		}
		if (move < -0.33f)
		{
			move = -0.33f;
		}
		Car06.posVolante = move * 2.2f;
	}
}
