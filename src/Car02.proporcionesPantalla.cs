/*
 * Derives screen scale factors from a 1280x720 reference, e.g. 1920x1080 gives 1.5 both ways. It
 * sizes the menu mask to the screen and hides it, then evens out the factors and sets the font
 * size, e.g. 1.5 gives ceiling(105) = 105.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void proporcionesPantalla()
	{
		float anchoPantalla = Screen.width * 1f;
		float altoPantalla = Screen.height * 1f;
		coefH = 1 + (anchoPantalla - 1280f) / 1280f;
		coefV = 1 + (altoPantalla - 720f) / 720f;
		float escalaH = 1280 * coefH;
		Rect insetMascara = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		insetMascara.width = escalaH;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = insetMascara;
		float escalaV = 720 * coefV;
		insetMascara = GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		insetMascara.height = escalaV;
		GameObject.Find("mascaraMenu").guiTexture.pixelInset = insetMascara;
		GameObject.Find("mascaraMenu").guiTexture.enabled = false;
		// The mask above uses the raw factors. Rounding to hundredths and equalising to the
		// smaller factor affect only later scaling: 1280x1024 gives 1 and 1.42, and both become 1.
		coefH = Mathf.Round(coefH * 100f) / 100f;
		coefV = Mathf.Round(coefV * 100f) / 100f;
		if (coefH != coefV)
		{
		if (!(coefH >= coefV))
		{
		coefV = coefH;
		}
		else
		{
		coefH = coefV;
		}
		}
		fSize = Mathf.CeilToInt(70f * coefH);
		GameObject.Find("siguiente").guiText.fontSize = fSize;
	}
}
