/*
 * Shows a rate-this-game prompt on its own scene and returns to escena00 once the player chooses.
 * Start first calls proporcionesPantalla to work out a single scale factor against a 1280x720
 * layout. It then sizes and fills the GUI textures and texts, unless global.rateit is already 1 or
 * 9, in which case it leaves at once. While rateit is 0, Update polls Escape and touch releases.
 * Each choice sets rateit, which stops further polling and sends the player back.
 */
using System;

[Serializable]
public class rateit : UnityEngine.MonoBehaviour
{
  /// <summary>
  /// Scale factors of the screen against the 1280x720 base; after proporcionesPantalla both hold
  /// the smaller of the two rounded ratios.
  /// </summary>
  private float coefH;
  private float coefV;

  private float fSize;

  public rateit() {}

  public virtual void Start()
  {
    proporcionesPantalla();

    // GetPC sets 1 and 9 after a choice, so a prompt already answered is skipped.
    if (global.rateit == 1 || global.rateit == 9)
    {
      UnityEngine.Application.LoadLevel("escena00");
    }
    else
    {
      // proporcionesPantalla turned the mask on; it is hidden again while the prompt shows.
      UnityEngine.GameObject.Find("mascaraMenu").guiTexture.enabled = false;

      UnityEngine.Rect inset = UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset;
      inset.width = 120 * coefH;
      inset.height = 120 * coefV;
      UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset = inset;

      inset = UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset;
      inset.width = 512 * coefH;
      inset.height = 200 * coefV;
      // coefH and coefV are equal by now, so using coefV for the offsets changes nothing; negative
      // half-sizes center the plate on its anchor.
      inset.x = -256 * coefV;
      inset.y = -100 * coefV;
      UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset = inset;

      inset = UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset;
      inset.width = 512 * coefH;
      inset.height = 100 * coefV;
      inset.x = -256 * coefV;
      inset.y = -50 * coefV;
      UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset = inset;

      // Rounding up keeps fonts from shrinking below scale, e.g. 36 * 0.67 = 24.12 gives 25.
      fSize = UnityEngine.Mathf.CeilToInt(36 * coefH);     
      UnityEngine.GameObject.Find("GUImensaje1a").guiText.fontSize = (int)fSize;
      UnityEngine.GameObject.Find("GUImensaje1b").guiText.fontSize = (int)fSize;

      fSize = UnityEngine.Mathf.CeilToInt(32 * coefH);     
      UnityEngine.GameObject.Find("GUImensaje2a").guiText.fontSize = (int)fSize;
      UnityEngine.GameObject.Find("GUImensaje2b").guiText.fontSize = (int)fSize;
      UnityEngine.GameObject.Find("GUImensaje4a").guiText.fontSize = (int)fSize;
      UnityEngine.GameObject.Find("GUImensaje4b").guiText.fontSize = (int)fSize;
      
      UnityEngine.GameObject.Find("GUImensaje1a").guiText.text = global.mensaje07;
      UnityEngine.GameObject.Find("GUImensaje1b").guiText.text = global.mensaje07;

      UnityEngine.GameObject.Find("GUImensaje2a").guiText.text = global.mensaje08;
      UnityEngine.GameObject.Find("GUImensaje2b").guiText.text = global.mensaje08;

      UnityEngine.GameObject.Find("GUImensaje4a").guiText.text = global.mensaje10;
      UnityEngine.GameObject.Find("GUImensaje4b").guiText.text = global.mensaje10;
      
      fSize = UnityEngine.Mathf.CeilToInt(50 * coefH);     
      UnityEngine.GameObject.Find("GUImensaje3").guiText.fontSize = (int)fSize;
      UnityEngine.GameObject.Find("GUImensaje3").guiText.text = global.mensaje09;

      
    }
  }

  public virtual void Update()
  {
    // Input is read only while no choice is made, so one tap cannot trigger twice.
    if (global.rateit == 0 )
    {
      this.GetPC();
    }
  }

  public virtual void GetPC()
  {
    if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Escape))
    {
      global.rateit = 9;
      UnityEngine.Application.LoadLevel("escena00");
    }
    
    if (UnityEngine.Input.touchCount > 0 )
    {
      if (UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Ended)
      {       
        // Only the first touch counts, and only on its release.
        if (UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.HitTest(UnityEngine.Input.GetTouch(0).position))
        {
          global.rateit = 9;
          UnityEngine.Application.LoadLevel("escena00");
        } 

        if (UnityEngine.GameObject.Find("GUIplaca").guiTexture.HitTest(UnityEngine.Input.GetTouch(0).position))
        {
          global.rateit = 1;
          // Saving the value lets later visits skip this screen through the check in Start.
          UnityEngine.PlayerPrefs.SetInt("rateit",global.rateit);
          UnityEngine.PlayerPrefs.Save();
          UnityEngine.Application.OpenURL("market://details?id=com.landefen.carCrash");
          UnityEngine.Application.LoadLevel("escena00");
        }
      }
    }
  }

  public virtual void proporcionesPantalla()
  {
    // Equal to width / 1280, e.g. 1920x1080 gives 1.5 and 1.5.
    coefH = 1 + (UnityEngine.Screen.width - 1280f) / 1280f;
    coefV = 1 + (UnityEngine.Screen.height - 720f) / 720f;

    // The mask uses the raw per-axis factors so it covers the whole screen whatever the aspect.
    UnityEngine.Rect inset = UnityEngine.GameObject.Find("mascaraMenu").guiTexture.pixelInset;
    inset.width = 1280 * coefH;
    inset.height = 720 * coefV;
    UnityEngine.GameObject.Find("mascaraMenu").guiTexture.pixelInset = inset;

    UnityEngine.GameObject.Find("mascaraMenu").guiTexture.enabled = true;

    coefH = UnityEngine.Mathf.Round(coefH * 100) / 100 ;
		coefV = UnityEngine.Mathf.Round(coefV * 100) / 100 ;

    // Both factors become the smaller one, keeping proportions. For example, 1024x768 gives 0.8
    // and 1.07, so both end as 0.8.
    if (coefH ==  coefV) 
    {
      return;
    }
    
    if(!(coefH >= coefV))
    {
      coefV = coefH;
    } 
    else 
    {
      coefH = coefV;
    }
  }

  public virtual void Main(){}
}
