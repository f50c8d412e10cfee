/*
 * Drives a rival car along scene objects named way01 to way58, always heading from the waypoint it
 * last touched to the one numbered one below it. Start caches the waypoints and picks a starting
 * target from which of three waypoints the car stands on. Each FixedUpdate steers toward destino,
 * adjusts speed and engine pitch, animates the wheels and watches for a stalled or overturned car.
 * OnTriggerEnter moves the target down one waypoint. reseteo moves the car to a point tied to the
 * static Car04.mipunto, or destroys this rival once that point passes the last waypoint.
 */
using UnityEngine;

[System.Serializable]
public class waypoints04 : MonoBehaviour {

	/// <summary>
	/// Waypoint references found by name in Start; OnTriggerEnter and reseteo pick among them by
	/// the number in the name.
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
	/// Number of the waypoint tied to the current target; the car only drives while it is above 1,
	/// and it is compared against Car04.mipunto to decide on resets.
	/// </summary>
	private int punto;

	/// <summary>
	/// World position the car turns toward each physics step.
	/// </summary>
	private Vector3 destino;
	private float rotationSpeed;
	private float moveSpeed;
	/// <summary>
	/// Current forward speed in units per second, separate from the Rigidbody velocity; it rises
	/// toward moveSpeed and falls in the air or on sharp turns.
	/// </summary>
	private float actualSpeed;
	private float frenada;
	/// <summary>
	/// Distance moved in the last physics step; it drives wheel roll and the next step's engine
	/// pitch.
	/// </summary>
	private float distancia;
	/// <summary>
	/// Position before this step's move; estadoFinal holds it after the move, and their distance
	/// becomes distancia.
	/// </summary>
	private Vector3 estadoInicio;
	private Vector3 estadoFinal;
	
	/// <summary>
	/// Waypoint count; reseteo destroys the rival when its respawn number reaches this.
	/// </summary>
	private int totalPoints;

	/// <summary>
	/// Yaw from the previous physics step; nrotacion is this step's yaw, and their difference sets
	/// front-wheel steering.
	/// </summary>
	private float rrotacion;
	private float nrotacion;

	private float rposVolante;

	/// <summary>
	/// Set once the race has started; it is never cleared again.
	/// </summary>
	private bool moviendose;
	/// <summary>
	/// Cleared when the car has rolled over; while false the car does not drive and reseteo is
	/// called after 3 seconds.
	/// </summary>
	private bool moviendose2 = true;
	private float tiempoReset;
	/// <summary>
	/// Which rival (1 to 3) this car is, chosen in Start from its starting spot; it stays 0 if no
	/// spot matched.
	/// </summary>
	private int yoSoyRival;
	/// <summary>
	/// Stops the later proximity checks in Start after one has matched.
	/// </summary>
	private bool asignacion;
	/// <summary>
	/// Running roll angle of the front wheels in degrees, kept below 360.
	/// </summary>
	private float anguloRot;
	/// <summary>
	/// Seconds spent below speed 1 while driving; over 4 seconds triggers reseteo.
	/// </summary>
	private float tiempoParado;
		
	// Use this for initialization
	public virtual void Start () {
		
		//Busco los objetos way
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
		
		//inicio
		anguloRot = 0;				
		// Base cruise speed before the random spread below.
		moveSpeed = 16;
		frenada = 1.0f;
		
		// Default target used when the car does not start near way06, way12 or way18.
		destino = way02.transform.position;
		punto = 2;
		
		totalPoints = 58;
		
		tiempoParado = 0;
		
		//para que todos no vayan a la par.
		moveSpeed += Random.Range(-2,2);
		// Random.Range with int arguments excludes its upper bound, so moveSpeed ends up 14, 15,
		// 16 or 17 and rotationSpeed 1.4 to 1.7; FixedUpdate later recomputes rotationSpeed from
		// actualSpeed.
		rotationSpeed = moveSpeed/10.0f;

		// Starting yaw for both values, so the first steering delta is zero.
		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;

		rposVolante = 0;

		tiempoReset = 0;
		actualSpeed = 0;
						
		asignacion = false;
		
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;
						
		//asigno a qué rival voy a seguir dependiendo de donde esté en el inicio					
		float distancia;
		
		// The first waypoint within 2 units wins; for example a car placed at way12 becomes rival
		// 2 with punto 12 and heads for way11.
		distancia = Vector3.Distance(transform.position,way06.transform.position);
		if (distancia < 2.0f) {
			yoSoyRival = 1;
			punto = 6;
			destino = way05.transform.position;
			asignacion = true;
		}
		
		if (asignacion == false) {
			distancia = Vector3.Distance(transform.position,way12.transform.position);
			if (distancia < 2.0f) {
				yoSoyRival = 2;
				punto =12;
				destino = way11.transform.position;
				asignacion = true;
			}
		}
		
		if (asignacion == false) {
			distancia = Vector3.Distance(transform.position,way18.transform.position);
			if (distancia < 2.0f) {
				yoSoyRival = 3;
				punto = 18;
				destino = way17.transform.position;
				asignacion = true;
			}
		}
	}
	
	public virtual void FixedUpdate () {
		
		// The car starts only once Car04.cronoFunciona is true and Car04.controlCLenta is false,
		// and only if it has not rolled over; the engine sound starts with it.
		if (Car04.cronoFunciona) {
			if (!moviendose) {
				if (moviendose2 == true)
					if (Car04.controlCLenta==false) {
						moviendose = true;
						audio.Play();
					}
			}
		}

		Vector3 newVeloc = new Vector3();
		Vector3 newRot = new Vector3();

		// Saved before moving so the step's travel can be measured further down.
		estadoInicio = transform.position;
		
		// Driving logic runs only after the start, while upright and while the target number is
		// above 1.
		if ((moviendose == true) && (moviendose2 == true) && (punto > 1)) {
			//si la velocidad es casi 0 durante más de 4 segundos, se resetea.
			if (actualSpeed<1.0f) {
				// The stall timer builds up only while speed is under 1 and drops to 0 as soon as
				// the car is faster.
				tiempoParado += Time.deltaTime;
			if (tiempoParado > 4.0f) {
					reseteo();
					tiempoParado = 0;
				}
			} else tiempoParado = 0;

			
			//Comprobación de si está aire
			RaycastHit hit = new RaycastHit();
						
			bool enAire = false;
			// Floor for the speed reductions below.
			float power = 0;
			// No ground within 0.8 units below the child object "sombra" counts as airborne: pitch
			// is fixed at 1.4 and speed drops 0.3 per step down to 0.
			if(!Physics.Raycast(transform.Find("sombra").transform.position,-Vector3.up,out hit, 0.8f)) 
			{
				enAire = true;
				audio.pitch = 1.4f;

				if (actualSpeed >power) {
					actualSpeed = actualSpeed + (-0.3f);
					if (actualSpeed < power) actualSpeed = power;
				}
			}

			// Gains 0.5 per physics step on the ground; from rest to 16 takes 32 steps, 0.64 s
			// with a 0.02 s step. rotationSpeed follows speed here only, not while slowing.
			if (actualSpeed < moveSpeed && !enAire) {
				actualSpeed = actualSpeed + 0.5f;
				rotationSpeed = actualSpeed / 10.0f;
			}
			
			float rot;
			// Slerp fraction for this step; a faster car turns toward its target more sharply.
			rot = rotationSpeed * Time.deltaTime;
			
			// LookRotation uses the full vector to destino, so height differences also tilt the
			// car.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), rot);
			
			// Moves the Transform directly by actualSpeed rather than through Rigidbody forces.
			transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;

			//Proceso para saber la rotación de las ruedas.
			newRot = transform.FindChild("rueda1").transform.localEulerAngles;
			
			nrotacion = transform.rotation.eulerAngles.y;

			// Yaw change since the last step, rounded to hundredths and scaled by 30; a turn of
			// 0.4 degrees gives 12, which brakes the car and is later clamped to 30.
			newRot.y = (Mathf.Round((nrotacion - rrotacion)*100))/100;
			newRot.y = (newRot.y * 30);
			//Si giro demasiado brusco, frena un poco
			if (Mathf.Abs(newRot.y) > 10) {
				if (actualSpeed >power) {
					actualSpeed = actualSpeed + (-0.3f);
					if (actualSpeed < power) actualSpeed = power;
				}
			}
			
			//Aumento el pitch si no está en el aire
			if (enAire==false) {
				float p;
				// Uses distancia from the previous step, since it is updated only below; at speed
				// 16 and a 0.02 s step that is 0.32, so pitch is 0.96, capped at 1.4.
				p = distancia*3;
				if (p > 1.4f) p = 1.4f;
				audio.pitch = p;
			}

			//limito el máximo de giro que es 30
			if (newRot.y > 30) newRot.y=30;
			if (newRot.y < -30) newRot.y=-30;

			//proceso para el movimiento de las ruedas delanteras y traseras.
			estadoFinal = transform.position;
			// Distance actually moved this step.
			distancia = Vector3.Distance(estadoInicio, estadoFinal);

			// Treats the travel as an arc on a wheel of radius 0.5 (angle in radians is twice the
			// distance), then converts to degrees for Rotate about the wheel's x axis.
			Vector3 next = Vector3.right * (2 * distancia);
			next = next * 57.29578f;
			transform.Find("rueda3").transform.Rotate(next);
			transform.Find("rueda4").transform.Rotate(next);

			// Front wheels are not rotated incrementally like the rear ones; their roll is kept as
			// this running angle and written whole below.
			anguloRot = anguloRot + next.x;
			if (anguloRot >360) anguloRot = anguloRot - 360;

			// Front wheels get roll on x, steering on y and no z tilt.
			newRot = new Vector3(anguloRot,newRot.y,0);
			transform.FindChild("rueda1").transform.localEulerAngles = newRot;
			transform.FindChild("rueda2").transform.localEulerAngles = newRot;
		
			//proceso para saber si hay vuelco
			if ((transform.localEulerAngles.z > 80) && (transform.localEulerAngles.z < 280)) moviendose2 = false;
						
		}
		
		//se ejecuta si el coche ha volcado
		if (moviendose2 == false) {
			// Reached when the roll check found localEulerAngles.z between 80 and 280, that is,
			// tilted more than 80 degrees to either side; speed is held at 0 while tiempoReset
			// counts up to 3 seconds.
			actualSpeed = 0;

			tiempoReset += Time.deltaTime;
			
			newRot.y = 0;
			
			if (tiempoReset > 3.0f) reseteo();
		}
		
		// Stored every step, moving or not, so the next steering delta covers one step only.
		rrotacion = nrotacion;

	}
	
	/// <summary>
	/// Respawns the car five waypoints past Car04.mipunto, facing the reverse of that waypoint's
	/// rotation, with speed, timers and physics velocity zeroed; when that number is 58 or more the
	/// rival object is destroyed instead.
	/// </summary>
	public virtual void reseteo() {
		Transform t = null;
		
		int p;
		// For example with Car04.mipunto at 20 the car is placed on way25; with 53 the sum reaches
		// 58 and the branch below destroys the rival, so the way58 case is never chosen.
		p = Car04.mipunto + 5;
		
		// Destroys the scene object named after yoSoyRival; with yoSoyRival 0 nothing is
		// destroyed.
		if (p >= totalPoints) {
			if (yoSoyRival == 1) Destroy(GameObject.Find("Rival01"));
			if (yoSoyRival == 2) Destroy(GameObject.Find("Rival02"));
			if (yoSoyRival == 3) Destroy(GameObject.Find("Rival03"));
		} else {
			
			switch(p) {
			case 01:	t = way01.transform;	break;
			case 02:	t = way02.transform;	break;
			case 03:	t = way03.transform;	break;				
			case 04:	t = way04.transform;	break;
			case 05:	t = way05.transform;	break;
			case 06:	t = way06.transform;	break;				
			case 07:	t = way07.transform;	break;
			case 08:	t = way08.transform;	break;
			case 09:	t = way09.transform;	break;		
			case 10:	t = way10.transform;	break;
			case 11:	t = way11.transform;	break;
			case 12:	t = way12.transform;	break;
			case 13:	t = way13.transform;	break;
			case 14:	t = way14.transform;	break;
			case 15:	t = way15.transform;	break;		
			case 16:	t = way16.transform;	break;
			case 17:	t = way17.transform;	break;
			case 18:	t = way18.transform;	break;
			case 19:	t = way19.transform;	break;
			case 20:	t = way20.transform;	break;
			case 21:	t = way21.transform;	break;
			case 22:	t = way22.transform;	break;
			case 23:	t = way23.transform;	break;
			case 24:	t = way24.transform;	break;
			case 25:	t = way25.transform;	break;
			case 26:	t = way26.transform;	break;
			case 27:	t = way27.transform;	break;
			case 28:	t = way28.transform;	break;
			case 29:	t = way29.transform;	break;
			case 30:	t = way30.transform;	break;
			case 31:	t = way31.transform;	break;
			case 32:	t = way32.transform;	break;
			case 33:	t = way33.transform;	break;
			case 34:	t = way34.transform;	break;
			case 35:	t = way35.transform;	break;
			case 36:	t = way36.transform;	break;
			case 37:	t = way37.transform;	break;
			case 38:	t = way38.transform;	break;
			case 39:	t = way39.transform;	break;
			case 40:	t = way40.transform;	break;
			case 41:	t = way41.transform;	break;
			case 42:	t = way42.transform;	break;
			case 43:	t = way43.transform;	break;
			case 44:	t = way44.transform;	break;
			case 45:	t = way45.transform;	break;
			case 46:	t = way46.transform;	break;
			case 47:	t = way47.transform;	break;
			case 48:	t = way48.transform;	break;
			case 49:	t = way49.transform;	break;
			case 50:	t = way50.transform;	break;
			case 51:	t = way51.transform;	break;
			case 52:	t = way52.transform;	break;
			case 53:	t = way53.transform;	break;
			case 54:	t = way54.transform;	break;
			case 55:	t = way55.transform;	break;
			case 56:	t = way56.transform;	break;
			case 57:	t = way57.transform;	break;
			case 58:	t = way58.transform;	break;
			}
			
			// The waypoint position becomes both the target and the new car position.
			destino = t.position;
			
			audio.Play();
			
			transform.position = destino;
			transform.rotation = t.rotation;
			// Half turn about the car's own up axis after copying the waypoint's rotation.
			transform.Rotate(Vector3.up * 180,Space.Self);
			// Clears any Rigidbody motion left from the crash or stall so it does not carry over
			// after the teleport.
			GetComponent("Rigidbody").rigidbody.velocity = Vector3.zero;
			GetComponent("Rigidbody").rigidbody.angularVelocity = Vector3.zero;

			// Makes the car drivable again and restarts acceleration and both timers from zero.
			moviendose2 = true;
			actualSpeed = 0;
			tiempoReset = 0;
			tiempoParado = 0;

			// Takes the waypoint's yaw as the reference for the next steering delta.
			rrotacion = t.rotation.eulerAngles.y;

			// Overwrites any punto the caller assigned before calling reseteo.
			punto = p;
		}
	}
	
	/// <summary>
	/// Retargets the car when it enters a waypoint trigger: touching wayN aims it at way(N-1) and
	/// sets punto to N-1, then resets the car if that number is 1 or has fallen too far below
	/// Car04.mipunto.
	/// </summary>
	public virtual void OnTriggerEnter(Collider disparador) {
		string qpunto;
		qpunto = disparador.gameObject.name;
		// Only colliders whose object name starts with "way" are handled; others are ignored.
		string st3 = qpunto.Substring(0,3);
		
		if (st3 == "way") {
			switch (qpunto) {
			case "way01":
				destino = way01.transform.position;
				punto = 1;
				break;
			// way02 maps to way01 just like way01 itself, so both lead to punto 1 and a reset
			// below.
			case "way02":
				destino = way01.transform.position;
				punto = 1;
				break;
			case "way03":
				destino = way02.transform.position;
				punto = 2;
				break;
			case "way04":
				destino = way03.transform.position;
				punto = 3;
				break;
			case "way05":
				destino = way04.transform.position;
				punto = 4;
				break;
			case "way06":
				destino = way05.transform.position;
				punto = 5;
				break;
			case "way07":
				destino = way06.transform.position;
				punto = 6;
				break;
			case "way08":
				destino = way07.transform.position;
				punto = 7;
				break;
			case "way09":
				destino = way08.transform.position;
				punto = 8;
				break;
			case "way10":
				destino = way09.transform.position;
				punto = 9;
				break;
			case "way11":
				destino = way10.transform.position;
				punto = 10;
				break;
			case "way12":
				destino = way11.transform.position;
				punto = 11;
				break;
			case "way13":
				destino = way12.transform.position;
				punto = 12;
				break;
			case "way14":
				destino = way13.transform.position;
				punto = 13;
				break;
			case "way15":
				destino = way14.transform.position;
				punto = 14;
				break;
			case "way16":
				destino = way15.transform.position;
				punto = 15;
				break;
			case "way17":
				destino = way16.transform.position;
				punto = 16;
				break;
			case "way18":
				destino = way17.transform.position;
				punto = 17;
				break;
			case "way19":
				destino = way18.transform.position;
				punto = 18;
				break;
			case "way20":
				destino = way19.transform.position;
				punto = 19;
				break;
			case "way21":
				destino = way20.transform.position;
				punto = 20;
				break;
			case "way22":
				destino = way21.transform.position;
				punto = 21;
				break;
			case "way23":
				destino = way22.transform.position;
				punto = 22;
				break;
			case "way24":
				destino = way23.transform.position;
				punto = 23;
				break;
			case "way25":
				destino = way24.transform.position;
				punto = 24;
				break;
			case "way26":
				destino = way25.transform.position;
				punto = 25;
				break;
			case "way27":
				destino = way26.transform.position;
				punto = 26;
				break;
			case "way28":
				destino = way27.transform.position;
				punto = 27;
				break;
			case "way29":
				destino = way28.transform.position;
				punto = 28;
				break;
			case "way30":
				destino = way29.transform.position;
				punto = 29;
				break;
			case "way31":
				destino = way30.transform.position;
				punto = 30;
				break;
			case "way32":
				destino = way31.transform.position;
				punto = 31;
				break;
			case "way33":
				destino = way32.transform.position;
				punto = 32;
				break;
			case "way34":
				destino = way33.transform.position;
				punto = 33;
				break;
			case "way35":
				destino = way34.transform.position;
				punto = 34;
				break;
			case "way36":
				destino = way35.transform.position;
				punto = 35;
				break;
			case "way37":
				destino = way36.transform.position;
				punto = 36;
				break;
			case "way38":
				destino = way37.transform.position;
				punto = 37;
				break;
			case "way39":
				destino = way38.transform.position;
				punto = 38;
				break;
			case "way40":
				destino = way39.transform.position;
				punto = 39;
				break;
			case "way41":
				destino = way40.transform.position;
				punto = 40;
				break;
			case "way42":
				destino = way41.transform.position;
				punto = 41;
				break;
			case "way43":
				destino = way42.transform.position;
				punto = 42;
				break;
			case "way44":
				destino = way43.transform.position;
				punto = 43;
				break;
			case "way45":
				destino = way44.transform.position;
				punto = 44;
				break;
			case "way46":
				destino = way45.transform.position;
				punto = 45;
				break;
			case "way47":
				destino = way46.transform.position;
				punto = 46;
				break;
			case "way48":
				destino = way47.transform.position;
				punto = 47;
				break;
			case "way49":
				destino = way48.transform.position;
				punto = 48;
				break;
			case "way50":
				destino = way49.transform.position;
				punto = 49;
				break;
			case "way51":
				destino = way50.transform.position;
				punto = 50;
				break;
			case "way52":
				destino = way51.transform.position;
				punto = 51;
				break;
			case "way53":
				destino = way52.transform.position;
				punto = 52;
				break;
			case "way54":
				destino = way53.transform.position;
				punto = 53;
				break;
			case "way55":
				destino = way54.transform.position;
				punto = 54;
				break;
			case "way56":
				destino = way55.transform.position;
				punto = 55;
				break;
			case "way57":
				destino = way56.transform.position;
				punto = 56;
				break;
			case "way58":
				destino = way57.transform.position;
				punto = 57;
				break;
			}
			
			//si el punto de control es el uno, es que me he ido a la meta después de un crono
			//me trae al punto x que sea del crono + 6 para que se incorpore a la carrera.
			if (punto == 1) {
				// Reaching punto 1 triggers a reset; when the reset places the car, punto ends up
				// as Car04.mipunto + 5.
				punto = Car04.mipunto + 6;
				reseteo();
			} else if (punto < (Car04.mipunto - 4)) {
				//si el punto que le está mandado está superior a cuatro puntos del mio, 
				//de que intenta saltarse la curva.
				//sera reseteado a mi punto + 6 que es donde está el coche del jugador
				punto = Car04.mipunto + 6;
				// Example: Car04.mipunto 20 and punto 15 gives 15 < 16, so the car is reset to
				// way25; punto 16 or more is left alone.
				reseteo();
			}
		}
	}
}
