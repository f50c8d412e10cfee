/*
 * Drives one AI rival car along a fixed chain of waypoints, way01 to way15, steering toward the
 * next point on each physics step and accelerating up to its own top speed. When the car hits a
 * waypoint trigger, the target and the progress index punto advance, and each change of punto
 * slides the GUIrival1 marker sideways. FixedUpdate waits until Car01's flags allow driving. It
 * then slows the car when airborne or turning hard, spins and steers the wheel models, and coasts
 * to a stop after the last point. If the car stalls for over 4 seconds or stays rolled over for
 * over 3, reseteo moves it back to a waypoint chosen from Car01.mipunto.
 */
using System;
using UnityEngine;

[Serializable]
public class waypoints01 : MonoBehaviour {
	/// <summary>
	/// Found by name once in Start, so objects named way01 to way15 must exist in the scene when
	/// Start runs.
	/// </summary>
	GameObject way01;
	GameObject way02;
	GameObject way03;
	GameObject way04;
	GameObject way05;
	GameObject way06;
	GameObject way07;
	GameObject way08;
	GameObject way09;
	GameObject way10;
	GameObject way11;
	GameObject way12;
	GameObject way13;
	GameObject way14;
	GameObject way15;


	/// <summary>
	/// Index of the waypoint being targeted; driving ends once it reaches totalPoints.
	/// </summary>
	int punto;
	Vector3 destino;
	float rotationSpeed;
	float moveSpeed;
	/// <summary>
	/// Current speed in units per second, raised by 0.4 per step toward moveSpeed.
	/// </summary>
	float actualSpeed;
	float frenada;
	float distancia;
	Vector3 estadoInicio;
	Vector3 estadoFinal;
	int totalPoints;
	/// <summary>
	/// rrotacion is the previous step's yaw and nrotacion is this step's; their difference sets the
	/// front-wheel steer angle.
	/// </summary>
	float rrotacion;
	float nrotacion;
	float rposVolante;


	/// <summary>
	/// moviendose turns on once the start check passes. moviendose2 turns off when the car rolls
	/// over and blocks all driving until reseteo sets it back.
	/// </summary>
	bool moviendose;
	bool moviendose2 = true;

	float tiempoReset;

	int yoSoyRival;
	bool asignacion;

	float anguloRot;


	/// <summary>
	/// Seconds spent below speed 1 while driving; more than 4 calls reseteo.
	/// </summary>
	float tiempoParado;


	public virtual void Start() {

		way01 = GameObject.Find("way01");
		way02 = GameObject.Find("way02");
		way03 = GameObject.Find("way03");
		way04 = GameObject.Find("way04");
		way05 = GameObject.Find("way05");
		way06 = GameObject.Find("way06");
		way07 = GameObject.Find("way07");
		way08 = GameObject.Find("way08");
		way09 = GameObject.Find("way09");
		way10 = GameObject.Find("way10");
		way11 = GameObject.Find("way11");
		way12 = GameObject.Find("way12");
		way13 = GameObject.Find("way13");
		way14 = GameObject.Find("way14");
		way15 = GameObject.Find("way15");



		totalPoints = 15;
		anguloRot = 0;

		global.rivalLlego = false;

		moveSpeed = 12;
		frenada = 0.8f;
		destino = way02.transform.position;
		punto = 2;

		// Marker x = 0.83 + (punto-1)*0.0125, giving 0.8425 for punto 2 and 1.005 for punto 15;
		// reseteo and OnTriggerEnter use the same formula.
		float populetas = 0.83f + ((punto-1)*0.0125f);
		Vector3 populetas2 = GameObject.Find("GUIrival1").transform.position;
		populetas2.x = populetas;
		GameObject.Find("GUIrival1").transform.position = populetas2;

tiempoParado = 0;

		// Integer Random.Range excludes its upper bound, so this adds -1 or 0 and the top speed is
		// 11 or 12.
		moveSpeed += UnityEngine.Random.Range(-1,1);
		rotationSpeed = moveSpeed/10;
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;


		rposVolante = 0;

		tiempoReset = 0;
		actualSpeed = 0;
		asignacion = false;
		
		transform.position += transform.forward * actualSpeed * Time.deltaTime;
		yoSoyRival = 1;
	}



	
	public virtual void FixedUpdate() {
		// The car starts only once: Car01's flags must allow it, it must be upright and it must
		// not have passed the last point.
		if ( (Car01.cronoFunciona == true)  && (moviendose == false) && (moviendose2 == true) && (Car01.controlCLenta == false) && (punto < totalPoints) ){
			moviendose = true;
			audio.Play();
		}

		Vector3 velocidadRua = new Vector3(0,0,0);
		Vector3 populeta = new Vector3(0,0,0);
		estadoInicio = transform.position;



		if ( (moviendose == true) && (moviendose2 == true) ){

			// Past the final point the car loses frenada (0.8) per step, so from 12 it stops in 15
			// steps, and the start check stays false because punto is no longer below totalPoints.
			if (punto>=totalPoints){
				actualSpeed -= frenada;
				transform.position += transform.forward * actualSpeed * Time.deltaTime;
				if (actualSpeed <= 0){
					actualSpeed = 0;
					audio.Stop();
					moviendose = false;
				}
			}


			if (punto<totalPoints){





				if (actualSpeed < 1) {
					tiempoParado += Time.deltaTime;
					if (tiempoParado > 4){
						reseteo();
						tiempoParado = 0;
					}
				} else tiempoParado = 0;





				RaycastHit hit = new RaycastHit();
				bool cuesta = false;
				float velocidadTemp = 0;
				// No ground within 0.8 units below the sombra child counts as airborne: pitch is
				// 1.4, speed drops 0.25 per step down to 0, and there is no acceleration that
				// step.
				if(!Physics.Raycast(transform.Find("sombra").transform.position, -Vector3.up, out hit, .8f )){
					cuesta = true;
					audio.pitch = 1.4f;

					if (actualSpeed > velocidadTemp){
						actualSpeed-=0.25f;
						if (actualSpeed < velocidadTemp)
							actualSpeed = velocidadTemp;
					}
				}


				if ( (actualSpeed < moveSpeed) && (cuesta == false) ) {
					actualSpeed+=0.4f;
					rotationSpeed = actualSpeed/10;
				}

				// The turn fraction is rotationSpeed*deltaTime, so the car turns faster as it
				// speeds up; it then moves along its new forward direction.
				var step = rotationSpeed * Time.deltaTime;
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position),step); 
				transform.position += transform.forward * actualSpeed * Time.deltaTime; 

				velocidadRua = transform.FindChild("rueda1").transform.localEulerAngles;


				


				nrotacion = transform.rotation.eulerAngles.y;
				
				// Yaw change rounded to hundredths and scaled by 30. A turn of 0.5 degrees in one
				// step gives 15, which is over 10 and costs 0.3 speed before the ±30 clamp below.
				velocidadRua.y = Mathf.Round((nrotacion-rrotacion)*100)/100;

				velocidadRua.y = velocidadRua.y*30;

				if (Mathf.Abs(velocidadRua.y) > 10){
					actualSpeed-=0.3f;
					if (actualSpeed < velocidadTemp)
						actualSpeed = velocidadTemp;
				}

				if (!cuesta){
					// distancia is only updated further down, so the pitch follows the previous
					// step's distance times 3, capped at 1.4.
					var frecue = (distancia*3);
					if (frecue > 1.4f) 
						frecue = 1.4f;
					
					audio.pitch = frecue;
				}


				if (velocidadRua.y > 30)
					velocidadRua.y = 30;
				if (velocidadRua.y < -30)
					velocidadRua.y = -30;


				estadoFinal = transform.position;
				distancia = Vector3.Distance(estadoInicio, estadoFinal);
				// distance*360/π is the rolling angle in degrees of a wheel of radius 0.5; moving
				// 0.1 units gives about 11.5 degrees.
				populeta = Vector3.right * (2*distancia*180/Mathf.PI);

				transform.Find("rueda3").transform.Rotate(populeta);
				transform.Find("rueda4").transform.Rotate(populeta);

				anguloRot+=populeta.x;
				if (anguloRot > 360)
					anguloRot -= 360;



				velocidadRua = new Vector3(anguloRot, velocidadRua.y, 0);

				transform.FindChild("rueda1").transform.localEulerAngles = velocidadRua;
				transform.FindChild("rueda2").transform.localEulerAngles = velocidadRua;



 

				// A roll between 80 and 280 degrees means the car lies on its side or upside down.
				if ( (transform.localEulerAngles.z > 80) && (transform.localEulerAngles.z < 280) )
					moviendose2 = false;

			}



		}





		if (moviendose2 == false){
			actualSpeed = 0;
			tiempoReset += Time.deltaTime;
			velocidadRua.y = 0;
			if (tiempoReset > 3)
				reseteo();
		}





		// Keeping this step's yaw makes the next steer angle measure only the next step's turn.
		rrotacion = nrotacion;





	}


	public virtual void reseteo() {
	
		Transform randomX = null;
		// si va por detrás de mí
		int miRivalPoint = 0;

		// A car behind the player, or more than 5 points ahead, goes back 2 of its own points;
		// otherwise it goes 2 points behind the player. Example: punto 7 and mipunto 5 give 3,
		// which is way03.
		if ( punto < Car01.mipunto ) 
			miRivalPoint = punto-2;
		else if (punto > Car01.mipunto+5)
			miRivalPoint = punto-2;
		else
			miRivalPoint = Car01.mipunto-2;


		// Any result below 2 maps to way01.
		if (miRivalPoint < 2)
			miRivalPoint = 1;

		switch (miRivalPoint) {
		case 1 : randomX = way01.transform; break;
		case 2 : randomX = way02.transform; break;
		case 3 : randomX = way03.transform; break;
		case 4 : randomX = way04.transform; break;
		case 5 : randomX = way05.transform; break;
		case 6 : randomX = way06.transform; break;
		case 7 : randomX = way07.transform; break;
		case 8 : randomX = way08.transform; break;
		case 9 : randomX = way09.transform; break;
		case 10 : randomX = way10.transform; break;
		case 11 : randomX = way11.transform; break;
		case 12 : randomX = way12.transform; break;
		case 13 : randomX = way13.transform; break;
		case 14 : randomX = way14.transform; break;
		}





		destino = randomX.position;
			
		audio.Play();

		// The car takes the waypoint's position and rotation, with physics velocities and all
		// timers zeroed.
		transform.position = destino;
		transform.rotation = randomX.rotation;  
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		moviendose2 = true;
		actualSpeed = 0;
		tiempoReset = 0;
		tiempoParado = 0;
		// Setting rrotacion to the new yaw keeps the teleport's jump in yaw out of the first steer
		// angle.
		rrotacion = randomX.rotation.eulerAngles.y;
		punto = miRivalPoint;







		float populetas = 0.83f + ((punto-1)*0.0125f);
		Vector3 populetas2 = GameObject.Find("GUIrival1").transform.position;
		populetas2.x = populetas;
		GameObject.Find("GUIrival1").transform.position = populetas2;
	}



	public virtual void OnTriggerEnter(Collider disparador) {

		String elTrigger = null;
		elTrigger = disparador.gameObject.name;
			// Hitting wayN aims at way(N+1) and sets punto to N+1; other names leave both
			// unchanged.
			switch (elTrigger) {
			case "way01":
				destino = way02.transform.position;
				punto = 2;
				break;
			case "way02":
				destino = way03.transform.position;
				punto = 3;
				break;
			case "way03":
				destino = way04.transform.position;
				punto = 4;
				break;
			case "way04":
				destino = way05.transform.position;
				punto = 5;
				break;
			case "way05":
				destino = way06.transform.position;
				punto = 6;
				break;
			case "way06":
				destino = way07.transform.position;
				punto = 7;
				break;
			case "way07":
				destino = way08.transform.position;
				punto = 8;
				break;
			case "way08":
				destino = way09.transform.position;
				punto = 9;
				break;
			case "way09":
				destino = way10.transform.position;
				punto = 10;
				break;
			case "way10":
				destino = way11.transform.position;
				punto = 11;
				break;
			case "way11":
				destino = way12.transform.position;
				punto = 12;
				break;
			case "way12":
				destino = way13.transform.position;
				punto = 13;
				break;
			case "way13":
				destino = way14.transform.position;
				punto = 14;
				break;
			case "way14":
				destino = way15.transform.position;
				punto = 15;
				break;
		}

		if (elTrigger == "triggerLlegada")
			global.rivalLlego = true;

	

		// The marker is repositioned after every trigger, including ones that did not change
		// punto.
		float populetas = 0.83f + ((punto-1)*0.0125f);
		Vector3 populetas2 = GameObject.Find("GUIrival1").transform.position;
		populetas2.x = populetas;
		GameObject.Find("GUIrival1").transform.position = populetas2;


	}









	public virtual void Main() {}
}
