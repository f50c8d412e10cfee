/*
 * Keyboard counterpart of the touch input for Car01. While Car01.juego is true and controlCLenta
 * is false, GetPC copies the Vertical and Horizontal axes into posAcelerador and posVolante,
 * lights the brakes on negative throttle, and handles the Escape, R and C keys.
 */
using UnityEngine;

public class entradaTeclado01 : MonoBehaviour
{

	public GameObject cam1;
	public GameObject cam2;
	Car01 car;
	
	void Awake(){
		car = (Car01)transform.GetComponent(typeof(Car01));
	}
	
	void Start()
	{
		cam1.transform.position=transform.FindChild("gizmoCamaraOut").transform.position;
		cam1.SetActive(true);
		cam2.SetActive(false);
		Car01.flipCam=1;
	}
	
	void Update()
	{
		if (Car01.juego && !Car01.controlCLenta)
			GetPC();
	}
	
    public virtual void GetPC()
	{
		
		
		// GetAxis returns values in -1..1, so any negative Vertical input turns the brake lights
		// on.
		Car01.posAcelerador=Input.GetAxis("Vertical");
		
 		Car01.posVolante=Input.GetAxis("Horizontal");
		
 		if (Car01.posAcelerador>=0){
			GameObject.Find("luzFrenosA").renderer.enabled=false;
			GameObject.Find("luzFrenosB").renderer.enabled=false;
		}else{
			GameObject.Find("luzFrenosA").renderer.enabled=true;
			GameObject.Find("luzFrenosB").renderer.enabled=true;
		}
		
		//Key
		if (Input.GetKey("escape"))
		{
			Application.LoadLevel("escena00");

		}
		
		// GetKeyDown fires once per press, unlike the Escape check above, which holds while the
		// key is down.
		if (Input.GetKeyDown (KeyCode.R))
		{
			Application.LoadLevel("escena01");
		}
		
		if (Input.GetKeyDown (KeyCode.C))
		{
			// Unlike the touch scripts, no @global.coche check gates this camera toggle.
			Car01.flipCam*=-1;
			
			if (Car01.flipCam==-1){
				cam2.SetActive(true);
				cam1.SetActive(false);
				Car01.inclinaCam=0;
				Car01.alejaCam=0;
				transform.FindChild("conductor").renderer.enabled=false;
  	 		 	transform.FindChild("casco").renderer.enabled=false;
			}else{
				cam1.SetActive(true);
				cam2.SetActive(false);
				Car01.inclinaCam=0;
				Car01.alejaCam=0;
				cam1.transform.position=transform.FindChild("gizmoCamaraOut").transform.position;
				transform.FindChild("conductor").renderer.enabled=true;
  	 		 	transform.FindChild("casco").renderer.enabled=true;
			}			
			
			
		}
		
	}
}
