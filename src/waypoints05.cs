/*
 * Drives a computer-controlled rival car along 58 scene waypoints. Start finds the waypoints and
 * picks a random top speed. It also decides whether this car is rival 1 or 2 from the gizmo it
 * starts next to, which selects the HUD marker it moves. FixedUpdate steers toward destino and
 * changes speed on each physics step, while OnTriggerEnter moves destino and punto forward as each
 * waypoint collider is touched. A stuck or rolled car is put back by reseteo relative to the
 * player's point in Car05, and touching triggerLlegada sets global.rivalLlego.
 */
using UnityEngine;

[System.Serializable]
public class waypoints05 : MonoBehaviour {
	/// <summary>
	/// Start fills these by name, and reseteo and OnTriggerEnter pick among them by number. A new
	/// waypoint therefore needs a field, a Find, a case in both switches and a larger totalPoints.
	/// </summary>
	private GameObject way01;
	private GameObject way02;
	private GameObject way03;
	private GameObject way04;
	private GameObject way05;
	private GameObject way06;
	private GameObject way07;
	private GameObject way08;
	private GameObject way09;
	private GameObject way10;
	private GameObject way11;
	private GameObject way12;
	private GameObject way13;
	private GameObject way14;
	private GameObject way15;
	private GameObject way16;
	private GameObject way17;
	private GameObject way18;
	private GameObject way19;
	private GameObject way20;
	private GameObject way21;
	private GameObject way22;
	private GameObject way23;
	private GameObject way24;
	private GameObject way25;
	private GameObject way26;
	private GameObject way27;
	private GameObject way28;
	private GameObject way29;
	private GameObject way30;
	private GameObject way31;
	private GameObject way32;
	private GameObject way33;
	private GameObject way34;
	private GameObject way35;
	private GameObject way36;
	private GameObject way37;
	private GameObject way38;
	private GameObject way39;
	private GameObject way40;
	private GameObject way41;
	private GameObject way42;
	private GameObject way43;
	private GameObject way44;
	private GameObject way45;
	private GameObject way46;
	private GameObject way47;
	private GameObject way48;
	private GameObject way49;
	private GameObject way50;
	private GameObject way51;
	private GameObject way52;
	private GameObject way53;
	private GameObject way54;
	private GameObject way55;
	private GameObject way56;
	private GameObject way57;
	private GameObject way58;
	/// <summary>
	/// Number of the waypoint being driven to, from 2 to 58 while racing. After reseteo it is the
	/// number of the waypoint the car was placed on. It also sets the HUD marker's x.
	/// </summary>
	private int punto;
	private Vector3 destino;
	private float rotationSpeed;
	private float moveSpeed;
	/// <summary>
	/// Forward speed in units per second. It rises by 0.5 and falls by 0.25, 0.3 or 1.2 per physics
	/// step, and each decrease is floored at 0.
	/// </summary>
	private float actualSpeed;
	private float frenada;
	/// <summary>
	/// Distance moved in the last physics step. It sets the engine pitch and the wheel spin.
	/// </summary>
	private float distancia;
	private Vector3 estadoInicio;
	private Vector3 estadoFinal;
	private int totalPoints;
	/// <summary>
	/// Yaw of the previous step. Its difference from nrotacion gives the front wheel steering
	/// angle.
	/// </summary>
	private float rrotacion;
	private float nrotacion;
	private float rposVolante;
	/// <summary>
	/// moviendose is true while driving. moviendose2 turns false when the car has rolled and turns
	/// true again in reseteo.
	/// </summary>
	private bool moviendose;
	private bool moviendose2 = true;
	private float tiempoReset;
	/// <summary>
	/// 1 or 2 when the car started within 2 units of gizmoRival01 or gizmoRival02. At 0, no HUD
	/// marker is ever moved.
	/// </summary>
	private int yoSoyRival;
	private bool asignacion;
	private float anguloRot;
	/// <summary>
	/// Seconds spent below speed 1. Past 4 it triggers reseteo.
	/// </summary>
	private float tiempoParado;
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
		way44 = GameObject.Find("way44");
		way45 = GameObject.Find("way45");
		way46 = GameObject.Find("way46");
		way47 = GameObject.Find("way47");
		way48 = GameObject.Find("way48");
		way49 = GameObject.Find("way49");
		way50 = GameObject.Find("way50");
		way51 = GameObject.Find("way51");
		way52 = GameObject.Find("way52");
		way53 = GameObject.Find("way53");
		way54 = GameObject.Find("way54");
		way55 = GameObject.Find("way55");
		way56 = GameObject.Find("way56");
		way57 = GameObject.Find("way57");
		way58 = GameObject.Find("way58");
		anguloRot = 0;
		// Clears the shared arrival flag so that a previous race's value is not read.
		// OnTriggerEnter sets it again at triggerLlegada.
		global.rivalLlego = false;
		moveSpeed = 21;
		frenada = 1.2f;
		// Starts in the same state that OnTriggerEnter sets on touching way01.
		destino = way02.transform.position;
		punto = 2;
		totalPoints = 58;
		tiempoParado = 0;
		// The integer overload returns -2, -1, 0 or 1, so moveSpeed ends between 19 and 22 and
		// rotationSpeed between 1.9 and 2.2.
		moveSpeed += Random.Range (-2, 2);
		rotationSpeed = moveSpeed / 10;
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		rposVolante = 0;
		tiempoReset = 0;
		actualSpeed = 0;
		asignacion = false;
		
		transform.position = transform.position+transform.forward*actualSpeed*Time.deltaTime;
		
		float distanciaRival;
		// gizmoRival01 is checked first. A car near neither gizmo keeps yoSoyRival at 0.
		distanciaRival = Vector3.Distance(transform.position,GameObject.Find("gizmoRival01").transform.position);
		if (distanciaRival < 2){
			yoSoyRival = 1;
			float minimoX;
			// The marker's x is 0.83 + (punto - 1) * 0.0026785715, which is about 0.8327 at punto
			// 2 and about 0.9827 at punto 58.
			minimoX = 0.83f+(punto-1)*0.0026785715f;
			Vector3 hudpos = GameObject.Find("GUIrival1").transform.position;
			hudpos.x = minimoX;
			GameObject.Find("GUIrival1").transform.position = hudpos;
			asignacion = true;
		}
		
		if (!asignacion) {
			distanciaRival = Vector3.Distance(transform.position,GameObject.Find("gizmoRival02").transform.position);
			if (distanciaRival < 2){
				yoSoyRival = 2;
				float minimoX;
				minimoX = 0.83f+(punto-1)*0.0026785715f;
				Vector3 hudpos = GameObject.Find("GUIrival2").transform.position;
				hudpos.x = minimoX;
				GameObject.Find("GUIrival2").transform.position = hudpos;
				asignacion = true;
			}
		}
	}

	public virtual void FixedUpdate() {
		// Driving starts once the race clock runs and controlCLenta is off. moviendose then stays
		// true until the car halts after the last waypoint.
		if (Car05.cronoFunciona && 
		    moviendose == false && 
		    moviendose2 == true && 
		    Car05.controlCLenta==false &&
		    punto < totalPoints){
			moviendose = true;
			audio.Play();
		}
		
		Vector3 rotar = new Vector3(0,0,0);
		Vector3 angulosRueda = new Vector3(0,0,0);
		// Position before this step's move. It is compared with estadoFinal to get distancia.
		estadoInicio = transform.position;
		if (moviendose && moviendose2){
			// Past the last waypoint the car only brakes along its current heading, by 1.2 per
			// step, and the engine sound stops at zero.
			if (punto >= totalPoints) {
				actualSpeed -= frenada;
				transform.position = transform.position+transform.forward*actualSpeed*Time.deltaTime;
				if (actualSpeed <= 0){
					actualSpeed=0;
					audio.Stop();
					moviendose = false;
				}
			}
			if (punto < totalPoints){
				// Below speed 1 for more than 4 seconds counts as stuck and calls reseteo. A step
				// at speed 1 or above restarts the count.
				if (actualSpeed < 1){
					tiempoParado+=Time.deltaTime;
					if (tiempoParado > 4) {
						reseteo();
						tiempoParado=0;
					}
				} else tiempoParado=0;
				//comprobar si estoy en el suelo
				RaycastHit aire;
				bool enAire = false;
				// No ground within 0.8 units below the sombra child means the car is airborne. It
				// then gets no acceleration, loses 0.25 per step and has a fixed pitch of 1.4.
				if (!Physics.Raycast(transform.Find("sombra").transform.position, -Vector3.up, out aire, 0.8f)){
					enAire = true;
					audio.pitch = 1.4f;
					if (actualSpeed > 0){
						actualSpeed-=0.25f;
						if (actualSpeed < 0.0f) actualSpeed=0.0f;
					}
				}
				// On the ground, speed rises by 0.5 per step until it reaches moveSpeed, possibly
				// passing it by less than 0.5. The turn rate follows speed.
				if (actualSpeed < moveSpeed && enAire==false) {
					actualSpeed+=0.5f;
					rotationSpeed = actualSpeed / 10;
				}
				
				float rspeed;
				// This is the Slerp fraction per step. At speed 20 and a 0.02 s step it is 2 *
				// 0.02 = 0.04, so each step turns 4% of the way toward destino.
				rspeed = rotationSpeed *  Time.deltaTime;
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), rspeed);
				transform.position = transform.position+transform.forward*actualSpeed*Time.deltaTime;
				
				angulosRueda = transform.FindChild("rueda1").transform.localEulerAngles;
				nrotacion = transform.rotation.eulerAngles.y;
				// Steering angle is the yaw change since the last step, rounded to hundredths and
				// multiplied by 30. A 0.5 degree change gives 15, which is over 10 and costs 0.3
				// speed.
				angulosRueda.y = Mathf.Round((nrotacion-rrotacion)*100)/100;
				angulosRueda.y = angulosRueda.y*30;
				if (Mathf.Abs(angulosRueda.y) > 10) {
					actualSpeed-=0.3f;
					if (actualSpeed < 0) actualSpeed = 0;
				}
				
				float pitcheo;
				if (enAire == false) {
					// distancia still holds the previous step's move here, because it is updated
					// further down. A move of 0.2 units gives pitch 0.6, and anything above about
					// 0.47 is capped at 1.4.
					pitcheo = distancia*3;
					if (pitcheo > 1.4f) pitcheo = 1.4f;
					audio.pitch = pitcheo;
				}
				
				if (angulosRueda.y > 30) angulosRueda.y = 30;
				if (angulosRueda.y < -30) angulosRueda.y = -30;
				estadoFinal = transform.position;
				distancia = Vector3.Distance(estadoInicio,estadoFinal);
				// Rear wheel spin in degrees is twice the distance, in radians, times 57.2957795
				// degrees per radian. A move of 0.1 units turns them 11.46 degrees.
				rotar = Vector3.right*((2*distancia)*57.2957795f);
				transform.Find("rueda3").transform.Rotate(rotar);
				transform.Find("rueda4").transform.Rotate(rotar);
				// anguloRot carries the spin to the front wheels, whose local angles are rewritten
				// each step with spin and steering together.
				anguloRot+=rotar.x;
				if (anguloRot > 360) anguloRot-=360;
				angulosRueda = new Vector3(anguloRot,angulosRueda.y,0);
				transform.FindChild("rueda1").transform.localEulerAngles = angulosRueda;
				transform.FindChild("rueda2").transform.localEulerAngles = angulosRueda;
				// A roll between 80 and 280 degrees sets moviendose2 false, which stops driving
				// and starts the 3 second count below.
				if (transform.localEulerAngles.z > 80)
				 if (transform.localEulerAngles.z < 280) moviendose2 = false;
			}
		}
		// While rolled, speed is held at 0, and after more than 3 seconds reseteo puts the car
		// back.
		if (!moviendose2){
			actualSpeed = 0;
			tiempoReset+=Time.deltaTime;
			angulosRueda.y=0;
			
			if (tiempoReset > 3) reseteo();
		}
		// Saved on every step, even when stopped, so the next steering angle measures one step's
		// turn only.
		rrotacion = nrotacion;
	}

	/// <summary>
	/// Puts the car back at a waypoint chosen from its own punto and the player's Car05.mipunto,
	/// with zero speed and cleared timers. A car behind the player, or more than 5 ahead, goes back
	/// two waypoints: punto 10 with mipunto 12 gives 8, and punto 20 gives 18. Otherwise it goes
	/// two behind the player, so punto 15 with mipunto 12 gives 10. Results below 2 become 1.
	/// </summary>
	public virtual void reseteo() {
		Transform waypoint = null;
		int volarRival;
		if (punto < Car05.mipunto) volarRival = punto-2;
		else if (punto > Car05.mipunto+5) volarRival = punto-2;
		else volarRival = Car05.mipunto-2;
		if (volarRival<2) volarRival=1;
		switch (volarRival){
		case 1: 
			waypoint = way01.transform; 
			break;
		case 2: 
			waypoint = way02.transform; 
			break;
		case 3: 
			waypoint = way03.transform;
			break;
		case 4: 
			waypoint = way04.transform;
			break;
		case 5: 
			waypoint = way05.transform;
			break;
		case 6: 
			waypoint = way06.transform;
			break;
		case 7: 
			waypoint = way07.transform;
			break;
		case 8: 
			waypoint = way08.transform;
			break;
		case 9: 
			waypoint = way09.transform;
			break;
		case 10:
			waypoint = way10.transform;
			break;
		case 11: 
			waypoint = way11.transform;
			break;
		case 12: 
			waypoint = way12.transform;
			break;
		case 13: 
			waypoint = way13.transform;
			break;
		case 14: 
			waypoint = way14.transform;
			break;
		case 15: 
			waypoint = way15.transform;
			break;
		case 16: 
			waypoint = way16.transform;
			break;
		case 17: 
			waypoint = way17.transform;
			break;
		case 18: 
			waypoint = way18.transform;
			break;
		case 19: 
			waypoint = way19.transform;
			break;
		case 20: 
			waypoint = way20.transform;
			break;
		case 21: 
			waypoint = way21.transform;
			break;
		case 22: 
			waypoint = way22.transform;
			break;
		case 23: 
			waypoint = way23.transform;
			break;
		case 24: 
			waypoint = way24.transform;
			break;
		case 25: 
			waypoint = way25.transform;
			break;
		case 26: 
			waypoint = way26.transform;
			break;
		case 27: 
			waypoint = way27.transform;
			break;
		case 28: 
			waypoint = way28.transform;
			break;
		case 29: 
			waypoint = way29.transform;
			break;
		case 30: 
			waypoint = way30.transform;
			break;
		case 31: 
			waypoint = way31.transform;
			break;
		case 32: 
			waypoint = way32.transform;
			break;
		case 33: 
			waypoint = way33.transform;
			break;
		case 34: 
			waypoint = way34.transform;
			break;
		case 35: 
			waypoint = way35.transform;
			break;
		case 36: 
			waypoint = way36.transform;
			break;
		case 37: 
			waypoint = way37.transform;
			break;
		case 38: 
			waypoint = way38.transform;
			break;
		case 39: 
			waypoint = way39.transform;
			break;
		case 40: 
			waypoint = way40.transform;
			break;
		case 41: 
			waypoint = way41.transform;
			break;
		case 42: 
			waypoint = way42.transform;
			break;
		case 43: 
			waypoint = way43.transform;
			break;
		case 44: 
			waypoint = way44.transform;
			break;
		case 45: 
			waypoint = way45.transform;
			break;
		case 46: 
			waypoint = way46.transform;
			break;
		case 47: 
			waypoint = way47.transform;
			break;
		case 48: 
			waypoint = way48.transform;
			break;
		case 49: 
			waypoint = way49.transform;
			break;
		case 50: 
			waypoint = way50.transform;
			break;
		case 51: 
			waypoint = way51.transform;
			break;
		case 52: 
			waypoint = way52.transform;
			break;
		case 53: 
			waypoint = way53.transform;
			break;
		case 54: 
			waypoint = way54.transform;
			break;
		case 55: 
			waypoint = way55.transform;
			break;
		case 56: 
			waypoint = way56.transform;
			break;
		case 57: 
			waypoint = way57.transform;
			break;
		case 58: 
			waypoint = way58.transform;
			break;
		}
		
		// destino becomes the waypoint the car is placed on, and punto is set to the same number
		// below.
		destino = waypoint.position;
		audio.Play();
		transform.position = destino;
		transform.rotation = waypoint.rotation;
		// Clears physics velocity so that no momentum from the crash or roll stays after the move.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		moviendose2 = true;
		actualSpeed = 0;
		tiempoReset = 0;
		tiempoParado = 0;
		// Sets the previous yaw to the new heading so the first step after the move shows no
		// steering jump.
		rrotacion = waypoint.rotation.eulerAngles.y;
		punto = volarRival;
		
		// Same marker formula as in Start, now for the new punto.
		float minimoX;
		if (yoSoyRival==1){
			minimoX = 0.83f+(punto-1)*0.0026785715f;
			Vector3 hudpos = GameObject.Find("GUIrival1").transform.position;
			hudpos.x = minimoX;
			GameObject.Find("GUIrival1").transform.position = hudpos;
		}
		if (yoSoyRival==2){
			minimoX = 0.83f+(punto-1)*0.0026785715f;
			Vector3 hudpos = GameObject.Find("GUIrival2").transform.position;
			hudpos.x = minimoX;
			GameObject.Find("GUIrival2").transform.position = hudpos;
		}
		
		
	}
	
	/// <summary>
	/// Touching waypoint N sets destino to waypoint N+1 and punto to N+1, whatever punto was
	/// before. Other colliders leave both unchanged. way58 has no case, so the route ends at punto
	/// 58, and FixedUpdate then brakes.
	/// </summary>
	public virtual void OnTriggerEnter(Collider disparador) {
		string nombre;
		nombre = disparador.gameObject.name;
		switch (nombre){
		case "way01": destino = way02.transform.position; punto = 2; break;
		case "way02": destino = way03.transform.position; punto = 3; break;
		case "way03": destino = way04.transform.position; punto = 4; break;
		case "way04": destino = way05.transform.position; punto = 5; break;
		case "way05": destino = way06.transform.position; punto = 6; break;
		case "way06": destino = way07.transform.position; punto = 7; break;
		case "way07": destino = way08.transform.position; punto = 8; break;
		case "way08": destino = way09.transform.position; punto = 9; break;
		case "way09": destino = way10.transform.position; punto = 10; break;
		case "way10": destino = way11.transform.position; punto = 11; break;
		case "way11": destino = way12.transform.position; punto = 12; break;
		case "way12": destino = way13.transform.position; punto = 13; break;
		case "way13": destino = way14.transform.position; punto = 14; break;
		case "way14": destino = way15.transform.position; punto = 15; break;
		case "way15": destino = way16.transform.position; punto = 16; break;
		case "way16": destino = way17.transform.position; punto = 17; break;
		case "way17": destino = way18.transform.position; punto = 18; break;
		case "way18": destino = way19.transform.position; punto = 19; break;
		case "way19": destino = way20.transform.position; punto = 20; break;
		case "way20": destino = way21.transform.position; punto = 21; break;
		case "way21": destino = way22.transform.position; punto = 22; break;
		case "way22": destino = way23.transform.position; punto = 23; break;
		case "way23": destino = way24.transform.position; punto = 24; break;
		case "way24": destino = way25.transform.position; punto = 25; break;
		case "way25": destino = way26.transform.position; punto = 26; break;
		case "way26": destino = way27.transform.position; punto = 27; break;
		case "way27": destino = way28.transform.position; punto = 28; break;
		case "way28": destino = way29.transform.position; punto = 29; break;
		case "way29": destino = way30.transform.position; punto = 30; break;
		case "way30": destino = way31.transform.position; punto = 31; break;
		case "way31": destino = way32.transform.position; punto = 32; break;
		case "way32": destino = way33.transform.position; punto = 33; break;
		case "way33": destino = way34.transform.position; punto = 34; break;
		case "way34": destino = way35.transform.position; punto = 35; break;
		case "way35": destino = way36.transform.position; punto = 36; break;
		case "way36": destino = way37.transform.position; punto = 37; break;
		case "way37": destino = way38.transform.position; punto = 38; break;
		case "way38": destino = way39.transform.position; punto = 39; break;
		case "way39": destino = way40.transform.position; punto = 40; break;
		case "way40": destino = way41.transform.position; punto = 41; break;
		case "way41": destino = way42.transform.position; punto = 42; break;
		case "way42": destino = way43.transform.position; punto = 43; break;
		case "way43": destino = way44.transform.position; punto = 44; break;
		case "way44": destino = way45.transform.position; punto = 45; break;
		case "way45": destino = way46.transform.position; punto = 46; break;
		case "way46": destino = way47.transform.position; punto = 47; break;
		case "way47": destino = way48.transform.position; punto = 48; break;
		case "way48": destino = way49.transform.position; punto = 49; break;
		case "way49": destino = way50.transform.position; punto = 50; break;
		case "way50": destino = way51.transform.position; punto = 51; break;
		case "way51": destino = way52.transform.position; punto = 52; break;
		case "way52": destino = way53.transform.position; punto = 53; break;
		case "way53": destino = way54.transform.position; punto = 54; break;
		case "way54": destino = way55.transform.position; punto = 55; break;
		case "way55": destino = way56.transform.position; punto = 56; break;
		case "way56": destino = way57.transform.position; punto = 57; break;
		case "way57": destino = way58.transform.position; punto = 58; break;
		}
		
		// The marker is moved on every trigger, including triggers that changed nothing.
		float minimoX;
		if (yoSoyRival==1){
			minimoX = 0.83f+(punto-1)*0.0026785715f;
			Vector3 hudpos = GameObject.Find("GUIrival1").transform.position;
			hudpos.x = minimoX;
			GameObject.Find("GUIrival1").transform.position = hudpos;
		}
		if (yoSoyRival==2){
			minimoX = 0.83f+(punto-1)*0.0026785715f;
			Vector3 hudpos = GameObject.Find("GUIrival2").transform.position;
			hudpos.x = minimoX;
			GameObject.Find("GUIrival2").transform.position = hudpos;
		}
		
		// Raises the shared flag that the rival has finished. It stays set until the next Start
		// clears it.
		if (nombre == "triggerLlegada") global.rivalLlego = true;
		
		
	}
}
