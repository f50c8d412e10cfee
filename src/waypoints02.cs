/*
 * Drives an AI rival car on the second route, way14 to way43, using the same steering, speed,
 * wheel and reset logic as the first route but with Car02's flags. In Start the car works out
 * whether it is rival 1 or rival 2 from its distance to gizmoRival01 or gizmoRival02. yoSoyRival
 * then picks whether GUIrival1 or GUIrival2 follows its progress. FixedUpdate waits for the start
 * flags, steers toward destino, slows when airborne or turning hard, and coasts to a stop after
 * way43. Stalls of over 4 seconds and rollovers of over 3 call reseteo, which places the car on a
 * waypoint no earlier than way14, chosen from Car02.mipunto.
 */
using System;
using UnityEngine;

[Serializable]
public class waypoints02 : MonoBehaviour {
	/// <summary>
	/// Found by name in Start; way14 is both the first target and the earliest reset point.
	/// </summary>
	GameObject way14;
	GameObject way15;
	GameObject way16;
	GameObject way17;
	GameObject way18;
	GameObject way19;
	GameObject way20;
	GameObject way21;
	GameObject way22;
	GameObject way23;
	GameObject way24;
	GameObject way25;
	GameObject way26;
	GameObject way27;
	GameObject way28;
	GameObject way29;
	GameObject way30;
	GameObject way31;
	GameObject way32;
	GameObject way33;
	GameObject way34;
	GameObject way35;
	GameObject way36;
	GameObject way37;
	GameObject way38;
	GameObject way39;
	GameObject way40;
	GameObject way41;
	GameObject way42;
	GameObject way43;
	/// <summary>
	/// Index of the waypoint being targeted, from 14 up to totalPoints (43).
	/// </summary>
	int punto;
	Vector3 destino;
	float rotationSpeed;
	float moveSpeed;
	/// <summary>
	/// Current speed, raised by 0.4 per physics step toward moveSpeed.
	/// </summary>
	float actualSpeed;
	float frenada;
	float distancia;
	Vector3 estadoInicio;
	Vector3 estadoFinal;
	int totalPoints;
	/// <summary>
	/// Previous and current yaw; their difference sets the front-wheel steer angle.
	/// </summary>
	float rrotacion;
	float nrotacion;
	float rposVolante;
	bool moviendose;
	/// <summary>
	/// moviendose turns on when the start check passes. moviendose2 turns off on rollover until
	/// reseteo sets it back.
	/// </summary>
	bool moviendose2 = true;
	float tiempoReset;

	/// <summary>
	/// 1 or 2 depending on which start gizmo the car sits near, and 0 if near neither; it picks the
	/// GUI marker to move.
	/// </summary>
	int yoSoyRival;
	bool asignacion;
	float anguloRot;
	/// <summary>
	/// Seconds spent below speed 1 while driving; more than 4 calls reseteo.
	/// </summary>
	float tiempoParado;
	
	public virtual void Start() {
		way14 = GameObject.Find("way14");
		way15 = GameObject.Find("way15");
		way16 = GameObject.Find("way16");
		way17 = GameObject.Find("way17");
		way18 = GameObject.Find("way18");
		way19 = GameObject.Find("way19");
		way20 = GameObject.Find("way20");
		way21 = GameObject.Find("way21");
		way22 = GameObject.Find("way22");
		way23 = GameObject.Find("way23");
		way24 = GameObject.Find("way24");
		way25 = GameObject.Find("way25");
		way26 = GameObject.Find("way26");
		way27 = GameObject.Find("way27");
		way28 = GameObject.Find("way28");
		way29 = GameObject.Find("way29");
		way30 = GameObject.Find("way30");
		way31 = GameObject.Find("way31");
		way32 = GameObject.Find("way32");
		way33 = GameObject.Find("way33");
		way34 = GameObject.Find("way34");
		way35 = GameObject.Find("way35");
		way36 = GameObject.Find("way36");
		way37 = GameObject.Find("way37");
		way38 = GameObject.Find("way38");
		way39 = GameObject.Find("way39");
		way40 = GameObject.Find("way40");
		way41 = GameObject.Find("way41");
		way42 = GameObject.Find("way42");
		way43 = GameObject.Find("way43");
		anguloRot = 0;
		global.rivalLlego = false;
		// Base top speed 17 and braking of 0.9 per step once past the last waypoint.
		moveSpeed = 17;
		frenada = 0.9f;
		destino = way14.transform.position;
		punto = 14;
		totalPoints = 43;



		tiempoParado = 0;
			// Integer Random.Range(-2,2) returns -2 to 1, so the top speed is 15 to 18.
			moveSpeed += UnityEngine.Random.Range(-2,2);


		rotationSpeed = moveSpeed/10;
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		rposVolante = 0;
		tiempoReset = 0;
		actualSpeed = 0;
		asignacion = false;
		
		transform.position += transform.forward * actualSpeed * Time.deltaTime;








		

		float direccionX = 0;
		// The car becomes rival 1 if it starts within 2 units of gizmoRival01.
		var distanciaX = Vector3.Distance(transform.position, GameObject.Find("gizmoRival01").transform.position);
		if (distanciaX < 2){
			yoSoyRival = 1;
			// Marker x = 0.83 + (punto-14)*0.005357143: 0.83 at punto 14 and about 0.9854 at punto
			// 43.
			direccionX = 0.83f + ((punto-14)*0.005357143f);
			var GUIpos = GameObject.Find("GUIrival1").transform.position;
			GUIpos.x = direccionX;
			GameObject.Find("GUIrival1").transform.position = GUIpos;
			asignacion = true;
		}



		// gizmoRival02 is checked only when the first check failed, so a car is never both rivals.
		if (!asignacion){
			distanciaX = Vector3.Distance(transform.position, GameObject.Find("gizmoRival02").transform.position);
			if (distanciaX < 2){
				yoSoyRival = 2;
				direccionX = 0.83f + ((punto-14)*0.005357143f);
				var GUIpos = GameObject.Find("GUIrival2").transform.position;
				GUIpos.x = direccionX;
				GameObject.Find("GUIrival2").transform.position = GUIpos;
				asignacion = true;
			}
		}
	}
	
	
	
	
	
	public virtual void FixedUpdate() {
		// The car starts once Car02's flags allow driving, provided it is upright and not yet at
		// way43.
		if ( (Car02.cronoFunciona == true)  && (moviendose == false) && (moviendose2 == true) && (Car02.controlCLenta == false) && (punto < totalPoints) ){
			moviendose = true;
			audio.Play();
		}




		Vector3 velocidadRua = new Vector3(0,0,0);
		Vector3 populeta = new Vector3(0,0,0);
		estadoInicio = transform.position;

		if ( (moviendose == true) && (moviendose2 == true) ){
			// After way43 the car loses 0.9 per step, so from 18 it stops in 20 steps, then stays
			// stopped because punto is not below totalPoints.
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



				// Counts time spent nearly stopped; any speed of 1 or more clears the count.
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
				// No ground within 0.8 units below sombra means airborne: pitch is fixed at 1.4
				// and speed drops 0.25 per step toward 0, with no acceleration.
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




				var step = rotationSpeed * Time.deltaTime;
				// The turn rate scales with speed because rotationSpeed is set to actualSpeed/10
				// whenever the car accelerates.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation (destino - transform.position),step); 
				transform.position += transform.forward * actualSpeed * Time.deltaTime; 


				velocidadRua = transform.FindChild("rueda1").transform.localEulerAngles;
				nrotacion = transform.rotation.eulerAngles.y;
				
				// Yaw change per step, rounded to hundredths, times 30. A turn of 0.4 degrees
				// gives 12, which is over 10, so the car loses 0.3 speed; the ±30 clamp comes
				// after this check.
				velocidadRua.y = Mathf.Round((nrotacion-rrotacion)*100)/100;


				velocidadRua.y = velocidadRua.y*30;

				if (Mathf.Abs(velocidadRua.y) > 10){
					actualSpeed-=0.3f;
					if (actualSpeed < velocidadTemp)
						actualSpeed = velocidadTemp;
				}

				if (!cuesta){
					// This uses the distance from the previous step, since distancia is only
					// updated below.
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
				// Distance times 360/π is the spin in degrees of a wheel of radius 0.5; 0.2 units
				// gives about 22.9 degrees.
				populeta = Vector3.right * (2*distancia*180/Mathf.PI);


				transform.Find("rueda3").transform.Rotate(populeta);
				transform.Find("rueda4").transform.Rotate(populeta);

				// The rear wheels rotate step by step, while the front wheels get their angle set
				// outright, so the total spin is kept wrapped below 360.
				anguloRot+=populeta.x;
				if (anguloRot > 360)
					anguloRot -= 360;

				velocidadRua = new Vector3(anguloRot, velocidadRua.y, 0);


				transform.FindChild("rueda1").transform.localEulerAngles = velocidadRua;
				transform.FindChild("rueda2").transform.localEulerAngles = velocidadRua;
				// A roll between 80 and 280 degrees counts as overturned.
				if ( (transform.localEulerAngles.z > 80) && (transform.localEulerAngles.z < 280) )
					moviendose2 = false;
			}
		}




		// While overturned, speed stays 0; after 3 seconds reseteo puts the car back on the route.
		if (moviendose2 == false){
			actualSpeed = 0;
			tiempoReset += Time.deltaTime;
			velocidadRua.y = 0;
			if (tiempoReset > 3)
				reseteo();
		}
		// Saved so the next step's steer angle covers only that step's turn.
		rrotacion = nrotacion;
		
	}















	/// <summary>
	/// Moves the car back to a waypoint with physics and timers zeroed, picked from its own
	/// progress and Car02.mipunto.
	/// </summary>
	public virtual void reseteo() {
	
		Transform randomX = null;



		// si va por detrás de mí
			
		int miRivalPoint = 0;
			
		// Example: punto 20 with mipunto 18 gives 16 (way16), while punto 30 with mipunto 22 is
		// more than 5 ahead and gives 28.
		if ( punto < Car02.mipunto ) 
			miRivalPoint = punto-2;
		else if (punto > Car02.mipunto+5)
			miRivalPoint = punto-2;
		else
			miRivalPoint = Car02.mipunto-2;


		// The route has no earlier waypoints, so lower values are raised to 14.
		if (miRivalPoint < 14)
			miRivalPoint = 14;




		switch (miRivalPoint) {
		case 14 : randomX = way14.transform; break;
		case 15 : randomX = way15.transform; break;
		case 16 : randomX = way16.transform; break;
		case 17 : randomX = way17.transform; break;
		case 18 : randomX = way18.transform; break;
		case 19 : randomX = way19.transform; break;
		case 20 : randomX = way20.transform; break;
		case 21 : randomX = way21.transform; break;
		case 22 : randomX = way22.transform; break;
		case 23 : randomX = way23.transform; break;
		case 24 : randomX = way24.transform; break;
		case 25 : randomX = way25.transform; break;
		case 26 : randomX = way26.transform; break;
		case 27 : randomX = way27.transform; break;
		case 28 : randomX = way28.transform; break;
		case 29 : randomX = way29.transform; break;
		case 30 : randomX = way30.transform; break;
		case 31 : randomX = way31.transform; break;
		case 32 : randomX = way32.transform; break;
		case 33 : randomX = way33.transform; break;
		case 34 : randomX = way34.transform; break;
		case 35 : randomX = way35.transform; break;
		case 36 : randomX = way36.transform; break;
		case 37 : randomX = way37.transform; break;
		case 38 : randomX = way38.transform; break;
		case 39 : randomX = way39.transform; break;
		case 40 : randomX = way40.transform; break;
		case 41 : randomX = way41.transform; break;
		case 42 : randomX = way42.transform; break;
		case 43 : randomX = way43.transform; break;
		}
		
		
		
		
		
		destino = randomX.position;

		audio.Play();
		transform.position = destino;
		transform.rotation = randomX.rotation;  
		

		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		moviendose2 = true;
		actualSpeed = 0;
		tiempoReset = 0;
		tiempoParado = 0;
		// The new yaw becomes the reference, so the teleport does not show up as a steering spike.
		rrotacion = randomX.rotation.eulerAngles.y;
		punto = miRivalPoint;






		// Only the marker for this car's slot moves; with yoSoyRival 0 neither marker moves here.
		if (yoSoyRival == 1) {
			var direccionX = 0.83f + ((punto-14)*0.005357143f);
			var GUIpos = GameObject.Find("GUIrival1").transform.position;
			GUIpos.x = direccionX;
			GameObject.Find("GUIrival1").transform.position = GUIpos;

		}
		if (yoSoyRival == 2) {
			var direccionX = 0.83f + ((punto-14)*0.005357143f);
			var GUIpos = GameObject.Find("GUIrival2").transform.position;
			GUIpos.x = direccionX;
			GameObject.Find("GUIrival2").transform.position = GUIpos;

		}
	}
	public virtual void OnTriggerEnter(Collider disparador) {
		String elTrigger = null;
		elTrigger = disparador.gameObject.name;
			// Hitting wayN aims at way(N+1) and sets punto to N+1; way43 and unlisted names change
			// neither.
			switch (elTrigger) {
			case "way14":
				destino = way15.transform.position;
				punto = 15;
				break;
			case "way15":
				destino = way16.transform.position;
				punto = 16;
				break;
			case "way16":
				destino = way17.transform.position;
				punto = 17;
				break;
			case "way17":
				destino = way18.transform.position;
				punto = 18;
				break;
			case "way18":
				destino = way19.transform.position;
				punto = 19;
				break;
			case "way19":
				destino = way20.transform.position;
				punto = 20;
				break;
			case "way20":
				destino = way21.transform.position;
				punto = 21;
				break;
			case "way21":
				destino = way22.transform.position;
				punto = 22;
				break;
			case "way22":
				destino = way23.transform.position;
				punto = 23;
				break;
			case "way23":
				destino = way24.transform.position;
				punto = 24;
				break;
			case "way24":
				destino = way25.transform.position;
				punto = 25;
				break;
			case "way25":
				destino = way26.transform.position;
				punto = 26;
				break;
			case "way26":
				destino = way27.transform.position;
				punto = 27;
				break;
			case "way27":
				destino = way28.transform.position;
				punto = 28;
				break;
			case "way28":
				destino = way29.transform.position;
				punto = 29;
				break;
			case "way29":
				destino = way30.transform.position;
				punto = 30;
				break;
			case "way30":
				destino = way31.transform.position;
				punto = 31;
				break;
			case "way31":
				destino = way32.transform.position;
				punto = 32;
				break;
			case "way32":
				destino = way33.transform.position;
				punto = 33;
				break;
			case "way33":
				destino = way34.transform.position;
				punto = 34;
				break;
			case "way34":
				destino = way35.transform.position;
				punto = 35;
				break;
			case "way35":
				destino = way36.transform.position;
				punto = 36;
				break;
			case "way36":
				destino = way37.transform.position;
				punto = 37;
				break;
			case "way37":
				destino = way38.transform.position;
				punto = 38;
				break;
			case "way38":
				destino = way39.transform.position;
				punto = 39;
				break;
			case "way39":
				destino = way40.transform.position;
				punto = 40;
				break;
			case "way40":
				destino = way41.transform.position;
				punto = 41;
				break;
			case "way41":
				destino = way42.transform.position;
				punto = 42;
				break;
			case "way42":
				destino = way43.transform.position;
				punto = 43;
				break;
			}

		// The finish trigger sets the shared global.rivalLlego flag, which Start clears.
		if (elTrigger == "triggerLlegada")
			global.rivalLlego = true;


		// Unlike reseteo, any yoSoyRival other than 1, including 0, moves GUIrival2 here.
		if (yoSoyRival == 1) {
			var direccionX = 0.83f + ((punto-14)*0.005357143f);
			var GUIpos = GameObject.Find("GUIrival1").transform.position;
			GUIpos.x = direccionX;
			GameObject.Find("GUIrival1").transform.position = GUIpos;

		} else {
			var direccionX2 = 0.83f + ((punto-14)*0.005357143f);
			var GUIpos2 = GameObject.Find("GUIrival2").transform.position;
			GUIpos2.x = direccionX2;
			GameObject.Find("GUIrival2").transform.position = GUIpos2;
		}




	}



	public virtual void Main() {}
}
