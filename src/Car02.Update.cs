/*
 * Each frame, this rolls and pulls back the cockpit camera and ends slow motion. It advances the
 * clock and countdown, checks rollover and gears while racing, poses the wheels and triggers slow
 * motion on sharp speed drops.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void Update()
	{
		float cable;
		if (flipCam == -1)
		{
		// eulerAngles.z lies in [0, 360). Rolls below 180 push inclinaCam up by 0.5 per frame,
		// capped at 10. Rolls above 180 are taken as negative, so 350 becomes -10 and pushes it
		// down, capped at -10.
		cable = transform.rotation.eulerAngles.z;
		if (!(cable <= 0))
		{
		if (!(cable >= 180))
		{
		if (!(cable <= inclinaCam))
		{
		inclinaCam += 0.5f;
		}
		if (!(inclinaCam <= 10))
		{
		inclinaCam = 10;
		}
		}
		}
		if (!(cable >= 360))
		{
		if (!(cable <= 180))
		{
		cable = cable - 360;
		if (!(cable >= inclinaCam))
		{
		inclinaCam -= 0.5f;
		}
		if (!(inclinaCam >= -10))
		{
		inclinaCam = -10;
		}
		}
		}
		float mq = -inclinaCam;
		Quaternion rotacionCam = cam2.transform.localRotation;
		Vector3 angulosCam = rotacionCam.eulerAngles;
		angulosCam.z = mq;
		rotacionCam.eulerAngles = angulosCam;
		cam2.transform.localRotation = rotacionCam;
		// The camera moves back with forward speed: 30 gives -0.4 - 0.2 = -0.6.
		float rw = -0.4f - 0.2f * (relativeVelocity.z / 30);
		Vector3 posicionCam = cam2.transform.localPosition;
		posicionCam.z = rw;
		cam2.transform.localPosition = posicionCam;
		}
		if (controlCLenta)
		{
		camaraLenta += Time.deltaTime;
		if (!(camaraLenta <= 0.5f))
		{
		GameObject.Find("GUIacelerador").guiTexture.enabled = true;
		GameObject.Find("GUIfreno").guiTexture.enabled = true;
		GameObject.Find("GUIreset").guiTexture.enabled = true;
		GameObject.Find("GUIexit").guiTexture.enabled = true;
		if (@global.coche == 1)
		{
		GameObject.Find("GUIcamara").guiTexture.enabled = true;
		}
		Time.timeScale = 1f;
		// fixedDeltaTime is kept proportional to timeScale, so it returns to 0.03 at normal speed.
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		controlCLenta = false;
		GameObject.Find("mascaraMenu").guiTexture.enabled = false;
		}
		}
		if (juego)
		{
		if (cronoFunciona)
		{
		if (!controlCLenta)
		{
		@global.crono += Time.deltaTime;
		}
		else
		{
		@global.crono += Time.deltaTime / 5;
		}
		// Each full second of clock decrements krono. Below zero each second beeps, and at -5 the
		// clock is set to 600 and the race ends.
		if (!(@global.crono <= cronoAnterior + 1f))
		{
		krono--;
		cronoAnterior = @global.crono;
		if (krono < 0)
		{
		if (krono == -5)
		{
		audio.PlayOneShot(biplong);
		@global.crono = 600;
		juego = false;
		cronoFunciona = false;
		StartCoroutine(finalizaJuego());
		}
		else
		{
		audio.PlayOneShot(bip);
		}
		}
		}
		}
		if (!controlCLenta)
		{
		VerificaVolcado();
		}
		CambioDeMarchas();
		}
		ActualizaModeloRuedas();
		if (!controlCLenta)
		{
		float deltavel;
		deltavel = default(float);
		deltavel = rmiVelocidadRelativa - miVelocidadRelativa;
		// A drop of more than 20 from rmiVelocidadRelativa to miVelocidadRelativa starts slow
		// motion.
		if (!(deltavel <= 20))
		{
		disparaCamaraLenta();
		}
		}
		GameObject.Find("Nieve").transform.position = GameObject.Find("gizmoNieve").transform.position + Vector3.up * 2;
	}
}
