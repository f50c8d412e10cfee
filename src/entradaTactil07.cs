/*
 * Turns touch and phone tilt into driving input for Car07 by writing its static fields
 * (posAcelerador, posVolante, flipCam, flipfantasma, inclinaCam, alejaCam). Update runs GetPhone
 * only while Car07.juego is true and controlCLenta is false. Otherwise, when juego is false, it
 * watches the retry and menu labels. Buttons act when touch 0 ends, while the pedals are tested
 * every frame so that holding a finger keeps them applied.
 */
using UnityEngine;

public class entradaTactil07 : MonoBehaviour
{
	public GameObject cam1;
	public GameObject cam2;
	
	void Start()
	{
		cam1.transform.position=transform.FindChild("gizmoCamaraOut").transform.position;
		cam1.SetActive(true);
		cam2.SetActive(false);

		// flipCam starts at 1 to match cam1 being active, so the first camera tap negates it to -1
		// and switches to cam2.
		Car07.flipCam=1;
	}
	
	void Update()
	{
		if (Car07.juego)
		if (Car07.controlCLenta==false)
		GetPhone();
		// In the game-over branch the labels are GUIText rather than GUITexture, and they are
		// tested against touch 0 once it lifts.
		if (Car07.juego==false && Input.touchCount>0)
			if(Input.GetTouch(0).phase==TouchPhase.Ended)
		{
			if (GameObject.Find("GUIreintento").guiText.HitTest(Input.GetTouch(0).position))
			{
				Application.LoadLevel("escena07");
			}

			if (GameObject.Find("GUIvolverMenu").guiText.HitTest(Input.GetTouch(0).position))
			{
				Application.LoadLevel("escena00");
			}
		}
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
				Application.LoadLevel("escena07");
			}

			if (GameObject.Find("GUIexit").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Application.LoadLevel("escena00"); 
			}

			if (GameObject.Find("GUIfantasma").guiTexture.enabled && GameObject.Find("GUIfantasma").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				// Negating flipfantasma toggles the ghost. At -1 it hides the ghost parts and the
				// nombre label and dims the button to alpha 0.25. At 1 it shows the five ghost
				// parts and sets alpha back to 0.5.
				Car07.flipfantasma*=-1;
				
				if (Car07.flipfantasma==-1)
				{
					GameObject.Find("fantasmaCarroceria").renderer.enabled=false;
					GameObject.Find("fantasmaRueda").renderer.enabled=false;
					GameObject.Find("fantasmaRueda01").renderer.enabled=false;
					GameObject.Find("fantasmaRueda02").renderer.enabled=false;
					GameObject.Find("fantasmaRueda03").renderer.enabled=false;
					GameObject.Find("nombre").renderer.enabled=false;
					GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);

				}if (Car07.flipfantasma==1)
				{
					GameObject.Find("fantasmaCarroceria").renderer.enabled=true;
					GameObject.Find("fantasmaRueda").renderer.enabled=true;
					GameObject.Find("fantasmaRueda01").renderer.enabled=true;
					GameObject.Find("fantasmaRueda02").renderer.enabled=true;
					GameObject.Find("fantasmaRueda03").renderer.enabled=true;
					GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
				}
			}	

			// This works only when @global.coche is 1. Each switch resets inclinaCam and alejaCam
			// to 0 and hides conductor and casco while cam2 is active.
			if (@global.coche == 1 && GameObject.Find("GUIcamara").guiTexture.HitTest(Input.GetTouch(0).position))
			{
				Car07.flipCam*=-1;
				
				if (Car07.flipCam==-1){
					cam2.SetActive(true);
					cam1.SetActive(false);
					Car07.inclinaCam=0;
					Car07.alejaCam=0;
					transform.FindChild("conductor").renderer.enabled=false;
  	 		 		transform.FindChild("casco").renderer.enabled=false;
				}
				if (Car07.flipCam==1){
					cam1.SetActive(true);
					cam2.SetActive(false);
					Car07.inclinaCam=0;
					Car07.alejaCam=0;
					cam1.transform.position=transform.FindChild("gizmoCamaraOut").transform.position;					transform.FindChild("conductor").renderer.enabled=true;
  	 		 		transform.FindChild("casco").renderer.enabled=true;
				}			
				
			}
			

								
			}
			
		// posAcelerador is reset each frame so that no touch gives 0. The brake is tested last, so
		// a touch over both buttons gives -1.
		Car07.posAcelerador=0;
		if (Input.touchCount>0)
			if (GameObject.Find("GUIacelerador").guiTexture.HitTest(Input.GetTouch(0).position))
		{
			Car07.posAcelerador=1;
		}
		
		if (Input.touchCount>0)
			if (GameObject.Find("GUIfreno").guiTexture.HitTest(Input.GetTouch(0).position))
		{
			Car07.posAcelerador=-1;
		}
		
		if (Car07.posAcelerador>=0){
			GameObject.Find("luzFrenosA").renderer.enabled=false;
			GameObject.Find("luzFrenosB").renderer.enabled=false;
		}else{
			GameObject.Find("luzFrenosA").renderer.enabled=true;
			GameObject.Find("luzFrenosB").renderer.enabled=true;
		}	
		

		
		// Clamping to ±0.33 and then scaling by 2.2 limits steering to ±0.726; for example, x=0.5
		// gives 0.726 and x=0.1 gives 0.22.
		float visor=Input.acceleration.x;
		if (visor>0.33f)
		visor=0.33f;
		if (visor<-0.33f)
		visor=-0.33f;
		
		Car07.posVolante=visor*2.2f;
		
		}
	
}
