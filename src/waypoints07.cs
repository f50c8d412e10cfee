/*
 * Drives one computer-controlled rival car along a chain of scene objects named way01 to way58 and
 * keeps its on-screen progress icon and lap count up to date. Start looks up every waypoint, sets
 * a slightly random top speed, and claims one of three rival GUI slots by checking which
 * gizmoRival marker the car starts next to. Once Car07.cronoFunciona turns true, FixedUpdate
 * accelerates the car, turns it toward destino, spins and steers the wheel children, sets engine
 * pitch, and calls reseteo after 4 s stalled or 3 s overturned. OnTriggerEnter moves punto and
 * destino on to the next waypoint each time one is touched, and counts laps through
 * triggerLlegadaX. After four laps, punto is pushed past totalPoints, which switches FixedUpdate
 * to braking.
 */
using UnityEngine;

[System.Serializable]

public class waypoints07 : MonoBehaviour {

/// <summary>
/// Filled in Start by looking up each name, so the scene must contain objects named way01 to way58.
/// reseteo and OnTriggerEnter pick among them by waypoint number.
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
/// Number of the waypoint being driven to (1 to 58), or 900 once the race is over. It is compared
/// with totalPoints to choose between driving and braking.
/// </summary>
private int punto;
private Vector3 destino; //El destino hacia donde habrá que girar
private float rotationSpeed; //La velocidad del giro
private float moveSpeed; //La velocidad de desplazamiento
private float actualSpeed; // la velocidad actual
private float frenada; //la intensidad de la frenada
/// <summary>
/// Distance moved during the last physics step. It drives wheel spin, and on the next step it sets
/// engine pitch.
/// </summary>
private float distancia;
private Vector3 estadoInicio;
private Vector3 estadoFinal;
private int totalPoints;
/// <summary>
/// Yaw of the previous step. Its difference from nrotacion gives the front-wheel steering angle and
/// the sharp-turn slowdown.
/// </summary>
private float rrotacion;
private float nrotacion;
private float rposVolante;
/// <summary>
/// True while the car is racing. It is set once the race timer runs and cleared when the car has
/// braked to a stop.
/// </summary>
private bool moviendose = false;
/// <summary>
/// Goes false while the car is overturned, which freezes it until reseteo puts it back on the
/// track.
/// </summary>
private bool moviendose2 = true;
/// <summary>
/// Seconds spent overturned, counted toward the 3 s respawn.
/// </summary>
private float tiempoReset;
/// <summary>
/// GUI slot 1 to 3 claimed in Start. It stays 0 if no gizmoRival marker was within 2 units, and
/// then no icon is moved.
/// </summary>
private int yoSoyRival;
private bool asignacion;

/// <summary>
/// Accumulated rolling angle of the wheels in degrees, used for the front wheels' x rotation.
/// </summary>
private float anguloRot;
/// <summary>
/// Seconds spent below speed 1, counted toward the 4 s respawn.
/// </summary>
private float tiempoParado;
/// <summary>
/// Whole-lap number taken from vueltaFloat, which rises by 0.5 per finish-trigger entry.
/// </summary>
private int vuelta;
private float vueltaFloat;
/// <summary>
/// Count of waypoint triggers entered so far. It sets the GUI icon's x position.
/// </summary>
private float acumulado;




/// <summary>
/// Runs once. It needs every way object, gizmoRival01 and GUIrival1 in the scene; the other gizmos
/// and icons are looked up only when an earlier slot did not match.
/// </summary>
public void Start(){
	// reconocer los way points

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

// The lap count starts at 1, so the finish test vuelta == 4 is reached after three full rises.
vueltaFloat = 1;
vuelta = (int)vueltaFloat;
moveSpeed = 21;

frenada=1;




// The car is assumed to start at way01, so it first heads for way02.
destino = way02.transform.position; // El objetivo es ir al way02

punto = 2;
	// 300 is larger than any waypoint number, so only the 900 set at way57 on the final lap ends
	// the driving branch.
	totalPoints = 300;
tiempoParado = 0;

//llegó el rival=false
global.rivalLlego = false;


	// Random.Range with int arguments excludes the upper bound, so this adds -2 to 1 and top speed
	// becomes 19 to 22. With 21 the turn rate is 2.1.
	moveSpeed = moveSpeed + Random.Range(-2, 2);
	rotationSpeed = moveSpeed / 10;

	// Seeds the previous yaw with the current one, so the first step computes no steering jump.
	nrotacion = transform.rotation.eulerAngles.y;
	rrotacion = nrotacion;

	rposVolante = 0;

	tiempoReset = 0;
	actualSpeed = 0;

	asignacion = false;

		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;

// ativar el GUI del rival correspondiente

// El R01

	float distanciaAjugador;



	// A car within 2 units of gizmoRival01 takes slot 1. Otherwise slots 2 and 3 are tried in
	// turn, and asignacion stops the search after the first match.
	distanciaAjugador = Vector3.Distance(transform.position, GameObject.Find("gizmoRival01").transform.position);




	
	if (distanciaAjugador < 2) {

		yoSoyRival = 1;
		// poner icono

			float paraPos;
			// The icon x is 0.83 plus about 0.000429 per waypoint passed. acumulado is 0 here, so
			// the icon starts at 0.83; after 58 waypoints it is about 0.855.
			paraPos = 0.83f  + (acumulado * 0.00042857142f);

	
		Vector3 pos;
		pos = GameObject.Find("GUIrival1").transform.position;

		 pos.x = paraPos; 

		 GameObject.Find("GUIrival1").transform.position = pos;


		asignacion = true;

	}
		// El R02

		if (asignacion == false) {
		distanciaAjugador = Vector3.Distance(transform.position, GameObject.Find("gizmoRival02").transform.position);

		if (distanciaAjugador < 2) {
		yoSoyRival = 2;
		// poner icono

			float paraPos2;
		paraPos2 = 0.83f  + (acumulado * 0.00042857142f);


		Vector3 pos;
		pos = GameObject.Find("GUIrival2").transform.position;

		 pos.x = paraPos2; 

		 GameObject.Find("GUIrival2").transform.position = pos;

	

		asignacion = true;

	}

	}

		// El R03
	if (asignacion == false) {
		distanciaAjugador = Vector3.Distance(transform.position, GameObject.Find("gizmoRival03").transform.position);

		if (distanciaAjugador < 2) {
		yoSoyRival = 3;
		// poner icono

		destino = way03.transform.position;
		punto = 3;

			float paraPos2;
		paraPos2 = 0.83f + (acumulado * 0.00042857142f);


		Vector3 pos;
		pos = GameObject.Find("GUIrival3").transform.position;

		 pos.x = paraPos2; 

		 GameObject.Find("GUIrival3").transform.position = pos;




		asignacion = true;

	}

	}


}



/// <summary>
/// Starts the engine sound and motion on the first step where the race timer runs, the car is
/// upright and it has not finished.
/// </summary>
public void FixedUpdate(){

	if (Car07.cronoFunciona && moviendose == false && moviendose2 == true && punto < totalPoints) {
		moviendose = true;
			audio.Play();
		}

    Vector3 movimiento;
	Vector3 transform2 = new Vector3();
	// The position is captured before any move this step, so distancia below measures only this
	// step's travel.
	estadoInicio = transform.position;

    if (moviendose == true && moviendose2 == true) {

// Si ya se ha llegado a la meta
		if (punto >= totalPoints) {
			// After finishing, speed drops by frenada (1) per step. From 21 the car stops after 21
			// steps, the sound stops, and moviendose turns off for good because punto stays at or
			// above totalPoints.
			actualSpeed -= frenada;
			transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;

			if (actualSpeed <= 0) {
				actualSpeed= 0;
					audio.Stop();
				moviendose = false;
			} 
	} 
	

// Si se está desplazando todavía
		if (punto < totalPoints) {

		//comprobación de si me he parado

		if (actualSpeed < 1) {
		// Stall watchdog: more than 4 s in a row below speed 1 respawns the car. Any faster step
		// clears the timer.
		tiempoParado += Time.deltaTime;
		if (tiempoParado > 4) {
		reseteo();
		tiempoParado = 0;
		}
		}
		else
		{
		tiempoParado = 0;
		}

		RaycastHit hit;

		  bool volando;
		  float pitchMax;

		  volando = false;
		  pitchMax = 0;

		// A ray 0.8 units down from the child sombra that hits nothing marks the car as airborne.
		// The pitch then goes to 1.4, and speed bleeds 0.25 per step down to pitchMax (0).
		if (!Physics.Raycast(transform.Find("sombra").transform.position, -Vector3.up, out hit, 0.8f)) 
		{

		    volando = true;
		    audio.pitch = 1.4f;

		    if (actualSpeed > pitchMax) {
		      	
		      actualSpeed -= 0.25f;

		      if (actualSpeed < pitchMax) {
		      	actualSpeed = pitchMax;
		      }
		    }
		}


		   // On the ground the car gains 0.4 per step until it reaches moveSpeed, and may
		   // overshoot it by up to 0.4. The turn rate follows speed / 10.
		   if (actualSpeed < moveSpeed && volando ==false) {
			actualSpeed= actualSpeed+0.4f;
			rotationSpeed = actualSpeed/10;
		}

		float can;
		can = 0;

		// The Slerp fraction is the turn rate times the step time. At 2.1 with a 0.02 s step, the
		// car turns 4.2% of the remaining angle toward destino each step.
		can = rotationSpeed * Time.deltaTime;
		transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.LookRotation(destino - transform.position), can);




		// Moves along the freshly turned forward axis, so the car drives along its heading, not
		// straight at destino.
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;


// comprobar si estoy dando saltos y sacudidas

		transform2 = transform.FindChild("rueda1").transform.localEulerAngles;
		nrotacion = transform.rotation.eulerAngles.y;



		// Yaw change this step is rounded to hundredths and scaled by 30 to give the steering
		// angle. For example, a 0.5° change gives 15°.
		transform2.y = Mathf.Round((nrotacion - rrotacion)*100)/100;
		transform2.y = transform2.y * 30;

		// A steer angle above 10°, that is a yaw change above about 0.33° per step, costs 0.25
		// speed, so the car slows in sharp turns.
		if (Mathf.Abs(transform2.y) > 10) {
			actualSpeed -=0.25f;
			if (actualSpeed < pitchMax) {
				actualSpeed = pitchMax;
			}
		}


// subir el pitch

		if (volando == false) {
			float pitch;
			// Uses distancia from the previous step, because it is updated further down. For
			// example, 0.42 units gives pitch 1.26; the cap is 1.4.
			pitch = distancia*3;
			if (pitch > 1.4f) {
				pitch = 1.4f;
			}
	
		audio.pitch = pitch;
	}




		// Clamps the displayed steer angle to ±30°, after the speed penalty above has already used
		// the unclamped value.
		if (transform2.y > 30) {
			transform2.y = 30;
		}

		if (transform2.y < -30) {
			transform2.y = -30;
		}



// fin de giro hacia el way point


			estadoFinal = transform.position;
			distancia = Vector3.Distance(estadoInicio, estadoFinal);

			// Roll is 2·distancia radians converted to degrees by 180/π, which matches a wheel
			// radius of 0.5.
			movimiento = Vector3.right * (2 * distancia * 57.29578f);

			transform.Find("rueda3").transform.Rotate(movimiento);
			transform.Find("rueda4").transform.Rotate(movimiento);

			// The angle is kept below 360 by one subtraction per step, which is enough while a
			// single step adds less than 360°.
			anguloRot += movimiento.x;

			if (anguloRot > 360) {
				anguloRot -=360;
			}


			// Front wheels get roll on x and steering on y. The rear wheels above only roll.
			transform2 = new Vector3(anguloRot, transform2.y, 0);

			transform.FindChild("rueda1").transform.localEulerAngles = transform2;
			transform.FindChild("rueda2").transform.localEulerAngles = transform2;



// Si se ha dado la vuelta

		if (transform.localEulerAngles.z > 80) 
		{
			// A local z tilt strictly between 80° and 280° counts as overturned.
			if (transform.localEulerAngles.z < 280) 
			{
				moviendose2 = false;
			}
		}
	}
	
	
} 

	// While overturned, the car is held at zero speed and respawned once more than 3 s have
	// passed.
	if (moviendose2 == false){
		actualSpeed = 0;
		tiempoReset += Time.deltaTime;
		transform2.y = 0;
		if (tiempoReset > 3) {
			reseteo();
		}

	}

	// Saves this step's yaw for the next step's steering difference. This runs on every step, even
	// when the car is not moving.
	rrotacion = nrotacion;
	
}




/// <summary>
/// Chooses a respawn waypoint relative to the player's Car07.mipunto. If the car is behind the
/// player or more than 5 ahead, it backs up two of its own waypoints; otherwise it goes two behind
/// the player. For example, punto 10 with mipunto 12 gives 8, punto 20 gives 18, and punto 14 gives
/// 10.
/// </summary>
public void reseteo (){

Transform ponerAqui = null;
	int nextPoint;


// CONDICION PARA poner un way point

	if (punto < Car07.mipunto) { // reseteo hacia atrás
	nextPoint = punto-2;

	}
	else if (punto > (Car07.mipunto + 5)) { // reseteo hacia delante
		nextPoint = punto-2;	
	}
	else 
	{
		nextPoint = Car07.mipunto-2;
	}


	// Results of 0 or 1 become 1, so reseteo never indexes below way01.
	if (nextPoint < 2) {
	nextPoint =1;
	}


// Ruta A

		if (nextPoint == 1) {
		ponerAqui= way01.transform; 
		}
		if (nextPoint == 2) {
		ponerAqui= way02.transform; 
		}
		if (nextPoint == 3) {
		ponerAqui= way03.transform; 
		}
		if (nextPoint == 4) {
		ponerAqui= way04.transform; 
		}
		if (nextPoint == 5) {
		ponerAqui= way05.transform; 
		}
		if (nextPoint == 6) {
		ponerAqui= way06.transform; 
		}
		if (nextPoint == 7) {
		ponerAqui= way07.transform; 
		}
		if (nextPoint == 8) {
		ponerAqui= way08.transform; 
		}
		if (nextPoint == 9) {
		ponerAqui= way09.transform; 
		}
		if (nextPoint == 10) {
		ponerAqui= way10.transform; 
		}
		if (nextPoint == 11) {
		ponerAqui= way11.transform; 
		}
		if (nextPoint == 12) {
		ponerAqui= way12.transform; 
		}
		if (nextPoint == 13) {
		ponerAqui= way13.transform; 
		}
		if (nextPoint == 14) {
		ponerAqui= way14.transform; 
		}
		if (nextPoint == 15) {
		ponerAqui= way15.transform; 
		}
		if (nextPoint == 16) {
		ponerAqui= way16.transform; 
		}
		if (nextPoint == 17) {
		ponerAqui= way17.transform; 
		}
		if (nextPoint == 18) {
		ponerAqui= way18.transform; 
		}
		if (nextPoint == 19) {
		ponerAqui= way19.transform; 
		}
		if (nextPoint == 20) {
		ponerAqui= way20.transform; 
		}



	// Ruta B
			if (nextPoint == 21) {
		ponerAqui= way21.transform; 
		}
		if (nextPoint == 22) {
		ponerAqui= way22.transform; 
		}
		if (nextPoint == 23) {
		ponerAqui= way23.transform; 
		}
		if (nextPoint == 24) {
		ponerAqui= way24.transform; 
		}
		if (nextPoint == 25) {
		ponerAqui= way25.transform; 
		}
		if (nextPoint == 26) {
		ponerAqui= way26.transform; 
		}
		if (nextPoint == 27) {
		ponerAqui= way27.transform; 
		}
		if (nextPoint == 28) {
		ponerAqui= way28.transform; 
		}
		if (nextPoint == 29) {
		ponerAqui= way29.transform; 
		}
		if (nextPoint == 30) {
		ponerAqui= way30.transform; 
		}
		if (nextPoint == 31) {
		ponerAqui= way31.transform; 
		}
		if (nextPoint == 32) {
		ponerAqui= way32.transform; 
		}
		if (nextPoint == 33) {
		ponerAqui= way33.transform; 
		}
		if (nextPoint == 34) {
		ponerAqui= way34.transform; 
		}
		if (nextPoint == 35) {
		ponerAqui= way35.transform; 
		}
		if (nextPoint == 36) {
		ponerAqui= way36.transform; 
		}
		if (nextPoint == 37) {
		ponerAqui= way37.transform; 
		}
		if (nextPoint == 38) {
		ponerAqui= way38.transform; 
		}
		if (nextPoint == 39) {
		ponerAqui= way39.transform; 
		}
		if (nextPoint == 40) {
		ponerAqui= way40.transform; 
		}
		if (nextPoint == 41) {
		ponerAqui= way41.transform; 
		}
		if (nextPoint == 42) {
		ponerAqui= way42.transform; 
		}
		if (nextPoint == 43) {
		ponerAqui= way43.transform; 
		}
		if (nextPoint == 44) {
		ponerAqui= way44.transform; 
		}
		if (nextPoint == 45) {
		ponerAqui= way45.transform; 
		}
		if (nextPoint == 46) {
		ponerAqui= way46.transform; 
		}
		if (nextPoint == 47) {
		ponerAqui= way47.transform; 
		}
		if (nextPoint == 48) {
		ponerAqui= way48.transform; 
		}
		if (nextPoint == 49) {
		ponerAqui= way49.transform; 
		}
		if (nextPoint == 50) {
		ponerAqui= way50.transform; 
		}
		if (nextPoint == 51) {
		ponerAqui= way51.transform; 
		}
		if (nextPoint == 52) {
		ponerAqui= way52.transform; 
		}
		if (nextPoint == 53) {
		ponerAqui= way53.transform; 
		}
		if (nextPoint == 54) {
		ponerAqui= way54.transform; 
		}
		if (nextPoint == 55) {
		ponerAqui= way55.transform; 
		}
		if (nextPoint == 56) {
		ponerAqui= way56.transform; 
		}
		if (nextPoint == 57) {
		ponerAqui= way57.transform; 
		}
		if (nextPoint == 58) {
		ponerAqui= way58.transform; 
		}

	// The car is placed on the chosen waypoint, facing opposite to that waypoint's own rotation.
	// Velocities and both timers are cleared.
	destino = ponerAqui.position;
	audio.Play();
	transform.position = destino;
	transform.rotation = ponerAqui.rotation;
	transform.Rotate(Vector3.up*180,Space.Self);
	rigidbody.velocity = Vector3.zero;
	rigidbody.angularVelocity = Vector3.zero;
	moviendose2 = true;
	actualSpeed = 0;
	tiempoReset  = 0;
	tiempoParado = 0;
	// Syncs the previous yaw to the new heading, so the next step computes no large steering angle
	// from the teleport.
	rrotacion = ponerAqui.rotation.eulerAngles.y;
	punto = nextPoint;


}




	/// <summary>
	/// Each wayNN trigger targets the next waypoint, sets punto to NN+1 and adds one to acumulado.
	/// way58 wraps around to way01 with punto 1. Triggers with other names only refresh the icon
	/// and the lap check.
	/// </summary>
	public void OnTriggerEnter (Collider disparador){

		string Nombre_objeto;
		Nombre_objeto = disparador.gameObject.name;

	if (Nombre_objeto == "way01") {
	destino = way02.transform.position;
	punto = 2;

	acumulado += 1;
}

if (Nombre_objeto == "way02") {
		 destino = way03.transform.position;
		punto = 3;
	acumulado += 1;
}

if (Nombre_objeto == "way03") {
	destino = way04.transform.position;
		punto = 4;
	acumulado += 1;
}

if (Nombre_objeto == "way04") {
	destino = way05.transform.position;
		punto = 5;
	acumulado += 1;
}

if (Nombre_objeto == "way05") {
		 destino = way06.transform.position;
		punto = 6;
	acumulado += 1;
}

if (Nombre_objeto == "way06") {
	destino = way07.transform.position;
		punto = 7;
	acumulado += 1;
}

if (Nombre_objeto == "way07") {
	destino = way08.transform.position;
		punto = 8;
	acumulado += 1;
}

if (Nombre_objeto == "way08") {
	destino = way09.transform.position;
		punto = 9;
	acumulado += 1;
}

if (Nombre_objeto == "way09") {
	destino = way10.transform.position;
		punto = 10;
	acumulado += 1;
}

if (Nombre_objeto == "way10") {
	destino = way11.transform.position;
		punto = 11;
	acumulado += 1;
}
if (Nombre_objeto == "way11") {
	destino = way12.transform.position;
		punto = 12;
	acumulado += 1;
}

if (Nombre_objeto == "way12") {
	destino = way13.transform.position;
		punto = 13;
	acumulado += 1;
}

if (Nombre_objeto == "way13") {
	destino = way14.transform.position;
		punto = 14;
	acumulado += 1;
}

if (Nombre_objeto == "way14") {
	destino = way15.transform.position;
		punto = 15;
	acumulado += 1;
}

if (Nombre_objeto == "way15") {
	destino = way16.transform.position;
		punto = 16;
	acumulado += 1;
}

if (Nombre_objeto == "way16") {
	destino = way17.transform.position;
		punto = 17;
	acumulado += 1;
}

if (Nombre_objeto == "way17") {
	destino = way18.transform.position;
		punto = 18;
	acumulado += 1;
}

if (Nombre_objeto == "way18") {
	destino = way19.transform.position;
		punto = 19;
	acumulado += 1;
}

if (Nombre_objeto == "way19") {
	destino = way20.transform.position;
		punto = 20;
	acumulado += 1;
}

if (Nombre_objeto == "way20") {
	destino = way21.transform.position;
		punto = 21;
	acumulado += 1;
}


// RUTA B

if (Nombre_objeto == "way21") {
	destino = way22.transform.position;
		punto = 22;
	acumulado += 1;
}

if (Nombre_objeto == "way22") {
	destino = way23.transform.position;
		punto = 23;
	acumulado += 1;
}

if (Nombre_objeto == "way23") {
	destino = way24.transform.position;
		punto = 24;
	acumulado += 1;
}

if (Nombre_objeto == "way24") {
	destino = way25.transform.position;
		punto = 25;
	acumulado += 1;
}

if (Nombre_objeto == "way25") {
	destino = way26.transform.position;
		punto = 26;
	acumulado += 1;
}

if (Nombre_objeto == "way26") {
	destino = way27.transform.position;
		punto = 27;
	acumulado += 1;
}

if (Nombre_objeto == "way27") {
	destino = way28.transform.position;
		punto = 28;
	acumulado += 1;
}

if (Nombre_objeto == "way28") {
	destino = way29.transform.position;
		punto = 29;
	acumulado += 1;
}

if (Nombre_objeto == "way29") {
	destino = way30.transform.position;
		punto = 30;
	acumulado += 1;
}

if (Nombre_objeto == "way30") {
	destino = way31.transform.position;
		punto = 31;
	acumulado += 1;
}
if (Nombre_objeto == "way31") {
	destino = way32.transform.position;
		punto = 32;
	acumulado += 1;
}

if (Nombre_objeto == "way32") {
	destino = way33.transform.position;
		punto = 33;
	acumulado += 1;
}

if (Nombre_objeto == "way33") {
	destino = way34.transform.position;
		punto = 34;
	acumulado += 1;
}

if (Nombre_objeto == "way34") {
	destino = way35.transform.position;
		punto = 35;
	acumulado += 1;
}

if (Nombre_objeto == "way35") {
	destino = way36.transform.position;
		punto = 36;
	acumulado += 1;
}

if (Nombre_objeto == "way36") {
	destino = way37.transform.position;
		punto = 37;
	acumulado += 1;
}

if (Nombre_objeto == "way37") {
	destino = way38.transform.position;
		punto = 38;
	acumulado += 1;
}

if (Nombre_objeto == "way38") {
	destino = way39.transform.position;
		punto = 39;
	acumulado += 1;
}

if (Nombre_objeto == "way39") {
	destino = way40.transform.position;
		punto = 40;
	acumulado += 1;
}

if (Nombre_objeto == "way40") {
	destino = way41.transform.position;
		punto = 41;
	acumulado += 1;
}

if (Nombre_objeto == "way41") {
	destino = way42.transform.position;
		punto = 42;
	acumulado += 1;
}

if (Nombre_objeto == "way42") {
	destino = way43.transform.position;
		punto = 43;
	acumulado += 1;
}

if (Nombre_objeto == "way43") {
	destino = way44.transform.position;
		punto = 44;
	acumulado += 1;
}

if (Nombre_objeto == "way44") {
	destino = way45.transform.position;
		punto = 45;
	acumulado += 1;
}

if (Nombre_objeto == "way45") {
	destino = way46.transform.position;
		punto = 46;
	acumulado += 1;
}

if (Nombre_objeto == "way46") {
	destino = way47.transform.position;
		punto = 47;
	acumulado += 1;
}

if (Nombre_objeto == "way47") {
	destino = way48.transform.position;
		punto = 48;
	acumulado += 1;
}

if (Nombre_objeto == "way48") {
	destino = way49.transform.position;
		punto = 49;
	acumulado += 1;
}

if (Nombre_objeto == "way49") {
	destino = way50.transform.position;
		punto = 50;
	acumulado += 1;
}

if (Nombre_objeto == "way50") {
	destino = way51.transform.position;
		punto = 51;
	acumulado += 1;
}

if (Nombre_objeto == "way51") {
	destino = way52.transform.position;
		punto = 52;
	acumulado += 1;
}

if (Nombre_objeto == "way52") {
	destino = way53.transform.position;
		punto = 53;
	acumulado += 1;
}

if (Nombre_objeto == "way53") {
	destino = way54.transform.position;
		punto = 54;
	acumulado += 1;
}

if (Nombre_objeto == "way54") {
	destino = way55.transform.position;
		punto = 55;
	acumulado += 1;
}

if (Nombre_objeto == "way55") {
	destino = way56.transform.position;
		punto = 56;
	acumulado += 1;
}

if (Nombre_objeto == "way56") {
	destino = way57.transform.position;
		punto = 57;
	acumulado += 1;
}

if (Nombre_objeto == "way57") {
	destino = way58.transform.position;
		punto = 58;
	acumulado += 1;
		// On lap 4, passing way57 sets punto to 900, which is above totalPoints, so FixedUpdate
		// switches to braking.
		if (vuelta == 4) {
		punto = 900;
		}
	
}

if (Nombre_objeto == "way58") {
	destino = way01.transform.position;
		punto = 1;
	acumulado += 1;
}






// rellenar el gui que le conviene

	float paraPos;
	float paraPos2;
	float paraPos3;


	// The icon for this car's slot is moved on every trigger entry, using the same formula as in
	// Start.
	if (yoSoyRival == 1) {

	paraPos = 0.83f  + (acumulado * 0.00042857142f);


	Vector3 pos;
		pos = GameObject.Find("GUIrival1").transform.position;

		 pos.x = paraPos; 

		 GameObject.Find("GUIrival1").transform.position = pos;

	}

	if (yoSoyRival == 2) {
	paraPos2 = 0.83f  + (acumulado * 0.00042857142f);


	Vector3 pos;
		pos = GameObject.Find("GUIrival2").transform.position;

		 pos.x = paraPos2; 

		 GameObject.Find("GUIrival2").transform.position = pos;

	}

	if (yoSoyRival == 3) {
	paraPos3 = 0.83f  + (acumulado * 0.00042857142f);


	Vector3 pos;
		pos = GameObject.Find("GUIrival3").transform.position;

		 pos.x = paraPos3; 

		 GameObject.Find("GUIrival3").transform.position = pos;

	}


// deteccion de cambio de vuelta
	if (Nombre_objeto == "triggerLlegadaX") {
		// Each entry adds 0.5, so vuelta goes up by one every second entry. Starting from 1, it
		// reaches 4 after six entries and reports the rival's arrival through global.rivalLlego.
		vueltaFloat += 0.5f;
	vuelta = (int)vueltaFloat;	
		if (vuelta == 4) {
			global.rivalLlego = true;
		}
	}




}


}
