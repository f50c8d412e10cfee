/*
 * Draws a speedometer needle rotated by forward speed, reaching 180 degrees at velocidadMaxima in
 * either direction. During play it also slides the time bar and shows the clock cut to five
 * characters.
 */
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void OnGUI()
	{
		float X = Screen.width * 0.91f - 100f * coefH;
		float Y = 0;
		float rotAngle = Mathf.Abs(miVelocidadRelativa / velocidadMaxima * 180f);
		GUIUtility.RotateAroundPivot(rotAngle, new Vector2(X + 100f * coefH, Y + 100f * coefV));
		GUI.DrawTexture(new Rect(X, Y, 200 * coefH, 200 * coefV), puntero);
		if (juego)
		{
		// Bar x runs from -0.2 at zero time to 0 at cronoNivel and is capped at 0 after that.
		float xv = -0.2f + @global.crono / cronoNivel * 0.2f;
		if (!(xv <= 0))
		{
		xv = 0;
		}
		Vector3 posicionBarra = GameObject.Find("GUIbarraTiempo").guiTexture.transform.position;
		posicionBarra.x = xv;
		GameObject.Find("GUIbarraTiempo").guiTexture.transform.position = posicionBarra;
		string textoCrono = @global.crono.ToString();
		GameObject.Find("GUIcrono").guiText.text = textoCrono.Length > 5 ? textoCrono.Substring(0, 5) : textoCrono;
		}
	}
}
