/*
 * Drives Car12's static input fields from the touchscreen and accelerometer each frame while
 * Car12.juego is true and controlCLenta is false. Taps on reset, exit and camera act when touch 0
 * ends. The pedal buttons are hit-tested continuously, and tilt sets the steering.
 */
using UnityEngine;

public class entradaTactil12 : MonoBehaviour
{
	public GameObject cam1;
	public GameObject cam2;
	
	void Start()
	{
		cam1.transform.position=transform.FindChild("gizmoCamaraOut").transform.position;
		cam1.SetActive(true);
		cam2.SetActive(false);
		// flipCam starts at 1 because cam1 is the active camera at start.
		Car12.flipCam=1;
	}
	
	void Update()
	{
		if (Car12.juego)
		if (Car12.controlCLenta==false)
		GetPhone();
	}
	
    public virtual void GetPhone()
	{
		//Key
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("zrate");
		}

		if (Input.touchCount>0)
			if(Input.GetTouch(0).phase==TouchPhase.Ended)
		{
			if (GameObject.Find("GUIreset").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Application.LoadLevel("escena12");
			}

			if (GameObject.Find("GUIexit").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Application.LoadLevel("escena00");
			}

			// Switching needs @global.coche to be 1. Both views reset inclinaCam and alejaCam to
			// 0, and conductor and casco are hidden under cam2.
			if (@global.coche == 1 && GameObject.Find("GUIcamara").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Car12.flipCam*=-1;
				
				if (Car12.flipCam==-1){
					cam2.SetActive(true);
					cam1.SetActive(false);
					Car12.inclinaCam=0;
					Car12.alejaCam=0;
					transform.FindChild("conductor").renderer.enabled=false;
  	 		 		transform.FindChild("casco").renderer.enabled=false;
				}else{
					cam1.SetActive(true);
					cam2.SetActive(false);
					Car12.inclinaCam=0;
					Car12.alejaCam=0;
					cam1.transform.position=transform.FindChild("gizmoCamaraOut").transform.position;					transform.FindChild("conductor").renderer.enabled=true;
  	 		 		transform.FindChild("casco").renderer.enabled=true;
				}			
				
			}
			

								
			}
			
		// With no matching touch the value stays 0. The brake check overrides the accelerator when
		// both are hit.
		Car12.posAcelerador=0;
		if (Input.touchCount>0)
			if (GameObject.Find("GUIacelerador").guiTexture.HitTest(Input.GetTouch(0).position))
		{
			Car12.posAcelerador=1;
		}
		
		if (Input.touchCount>0)
			if (GameObject.Find("GUIfreno").guiTexture.HitTest(Input.GetTouch(0).position))
		{
			Car12.posAcelerador=-1;
		}
		
		// The brake lights are enabled only when posAcelerador is below zero.
		if (Car12.posAcelerador>=0){
			GameObject.Find("luzFrenosA").renderer.enabled=false;
			GameObject.Find("luzFrenosB").renderer.enabled=false;
		}else{
			GameObject.Find("luzFrenosA").renderer.enabled=true;
			GameObject.Find("luzFrenosB").renderer.enabled=true;
		}	
		

		
		// Clamping to ±0.33 and scaling by 2.2 keeps steering within ±0.726, so 0.3 gives 0.66.
		float visor=Input.acceleration.x;
		if (visor>0.33f)
		visor=0.33f;
		if (visor<-0.33f)
		visor=-0.33f;
		
		Car12.posVolante=visor*2.2f;
		
		}
	
}
