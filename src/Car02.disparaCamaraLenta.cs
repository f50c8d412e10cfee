/*
 * Enters slow motion. It hides the on-screen buttons (the camera button only for coche 1), stops
 * the skid sound, plays the explosion and shows the menu mask.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void disparaCamaraLenta()
	{
		GameObject.Find("GUIacelerador").guiTexture.enabled = false;
		GameObject.Find("GUIfreno").guiTexture.enabled = false;
		GameObject.Find("GUIreset").guiTexture.enabled = false;
		GameObject.Find("GUIexit").guiTexture.enabled = false;
		if (@global.coche == 1)
		{
		GameObject.Find("GUIcamara").guiTexture.enabled = false;
		}
		sound.Skid(false, 0);
		audio.PlayOneShot(explosion);
		Time.timeScale = 0.2f;
		// The physics step scales with time scale: 0.03 × 0.2 = 0.006 seconds.
		Time.fixedDeltaTime = 0.03f * Time.timeScale;
		camaraLenta = 0;
		controlCLenta = true;
		GameObject.Find("mascaraMenu").guiTexture.enabled = true;
	}
}
