using System;

[Serializable]
public class rateit : UnityEngine.MonoBehaviour
{
  private float coefH;
  private float coefV;

  private float fSize;

  public rateit() {}

  public virtual void Start()
  {
    proporcionesPantalla();

    if (global.rateit == 1 || global.rateit == 9)
    {
      UnityEngine.Application.LoadLevel("escena00");
    }
    else
    {
      UnityEngine.GameObject.Find("mascaraMenu").guiTexture.enabled = false;

      float _tmp0 = 120 * coefH;
      UnityEngine.Rect _tmp1 = UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset;
      float _tmp2;
      UnityEngine.Rect _tmp3;
      float _tmp4;
      UnityEngine.Rect _tmp5;
      float _tmp6;
      UnityEngine.Rect _tmp7;
      float _tmp8;
      UnityEngine.Rect _tmp9;
      float _tmp10;
      UnityEngine.Rect _tmp11;
      float _tmp12;
      UnityEngine.Rect _tmp13;
      float _tmp14;
      UnityEngine.Rect _tmp15;
      float _tmp16;
      UnityEngine.Rect _tmp17;
      float _tmp18;
      _tmp1.width = _tmp18 = _tmp0;
      UnityEngine.Rect _tmp19;
      UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset = _tmp19 = _tmp1;
      _tmp2 = 120 * coefV;
      _tmp3 = UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset;
      float _tmp20;
      _tmp3.height = _tmp20 = _tmp2;
      UnityEngine.Rect _tmp21;
      UnityEngine.GameObject.Find("GUIdedo").guiTexture.pixelInset = _tmp21 = _tmp3;

      _tmp4 = 512 * coefH;
      _tmp5 = UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset;
      float _tmp22;
      _tmp5.width = _tmp22 = _tmp4;
      UnityEngine.Rect _tmp23;
      UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset = _tmp23 = _tmp5;
      _tmp6 = 200 * coefV;
      _tmp7 = UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset;
      float _tmp24;
      _tmp7.height = _tmp24 = _tmp6;
      UnityEngine.Rect _tmp25;
      UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset = _tmp25 = _tmp7;
      _tmp8 = -256 * coefV;
      _tmp9 = UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset;
      float _tmp26;
      _tmp9.x = _tmp26 = _tmp8;
      UnityEngine.Rect _tmp27;
      UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset = _tmp27 = _tmp9;
      _tmp10 = -100 * coefV;
      _tmp11 = UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset;
      float _tmp28;
      _tmp11.y = _tmp28 = _tmp10;
      UnityEngine.Rect _tmp29;
      UnityEngine.GameObject.Find("GUIplaca").guiTexture.pixelInset = _tmp29 = _tmp11;
      
      _tmp12 = 512 * coefH;
      _tmp13 = UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset;
      float _tmp30;
      _tmp13.width = _tmp30 = _tmp12;
      UnityEngine.Rect _tmp31;
      UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset = _tmp31 = _tmp13;
      _tmp14 = 100 * coefV;
      _tmp15 = UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset;
      float _tmp32;
      _tmp15.height = _tmp32 = _tmp14;
      UnityEngine.Rect _tmp33;
      UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset = _tmp33 = _tmp15;
      _tmp16 = -256 * coefV;
      _tmp17 = UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset;
      float _tmp34;
      _tmp17.x = _tmp34 = _tmp16;
      UnityEngine.Rect _tmp35;
      UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset = _tmp35 = _tmp17;
      _tmp18 = -50 * coefV;
      _tmp19 = UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset;
      float _tmp36;
      _tmp19.y = _tmp36 = _tmp18;
      UnityEngine.Rect _tmp37;
      UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.pixelInset = _tmp37 = _tmp19;

      fSize = UnityEngine.Mathf.CeilToInt( (float)(36 * coefH) );     
      UnityEngine.GameObject.Find("GUImensaje1a").guiText.fontSize = (int)fSize;
      UnityEngine.GameObject.Find("GUImensaje1b").guiText.fontSize = (int)fSize;

      fSize = UnityEngine.Mathf.CeilToInt( (float)(32 * coefH) );     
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
      
      fSize = UnityEngine.Mathf.CeilToInt( (float)(50 * coefH) );     
      UnityEngine.GameObject.Find("GUImensaje3").guiText.fontSize = (int)fSize;
      UnityEngine.GameObject.Find("GUImensaje3").guiText.text = global.mensaje09;

      
    }
  }

  public virtual void Update()
  {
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
        if (UnityEngine.GameObject.Find("GUIplacaMini").guiTexture.HitTest(UnityEngine.Input.GetTouch(0).position))
        {
          global.rateit = 9;
          UnityEngine.Application.LoadLevel("escena00");
        } 

        if (UnityEngine.GameObject.Find("GUIplaca").guiTexture.HitTest(UnityEngine.Input.GetTouch(0).position))
        {
          global.rateit = 1;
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
    float _tmp0 = (float)UnityEngine.Screen.width * (float)1;
		float _tmp1 = (float)UnityEngine.Screen.height * (float)1;
		coefH =  (float)1  +  (_tmp0 - (float)1280)  /  (float)1280 ;
		coefV =  (float)1  +  (_tmp1 - (float)720)  /  720 ;    
		      
    float _tmp2 = 1280 * coefH;               
		UnityEngine.Rect _tmp3 = UnityEngine.GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		float _tmp4;
		UnityEngine.Rect _tmp5;
		float _tmp6;
		UnityEngine.Rect _tmp7;
		_tmp3.width = _tmp6 = _tmp2;
		UnityEngine.Rect _tmp8;
		UnityEngine.GameObject.Find("mascaraMenu").guiTexture.pixelInset = _tmp8 = _tmp3;
		_tmp4 = 720 * coefV;
		_tmp5 = UnityEngine.GameObject.Find("mascaraMenu").guiTexture.pixelInset;
		float _tmp9;
		_tmp5.height = _tmp9 = _tmp4;
		UnityEngine.Rect _tmp10;
		UnityEngine.GameObject.Find("mascaraMenu").guiTexture.pixelInset = _tmp10 = _tmp5;

    UnityEngine.GameObject.Find("mascaraMenu").guiTexture.enabled = true;

    coefH = UnityEngine.Mathf.Round(coefH * (float)100) / (float)100 ;
		coefV = UnityEngine.Mathf.Round(coefV * (float)100) / (float)100 ;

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
