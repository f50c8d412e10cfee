using UnityEngine;

public class waypoints08 : MonoBehaviour {
	
	// CARACTERISTICAS Y PARADAS DE LOS DIFERENTES COCHES CONTRARIOS
	// Car08.cs
	// Car10.cs
	// Car12.cs
		
	//para el coche "Rival01"
	GameObject way01;	// inicio de carrera. - Puedo auditar qué punto ha entrado en cada momento.
	GameObject way02;	// inicio de carrera. - Tambien debo comprobar los puntos entrantes.
	GameObject way03;	// punto tramo recto antes de curva. - 
	GameObject way04;	// van descenso
	GameObject way05;	// T magdalena
	GameObject way06;	// primera recta anchura y crecimiento de velocidad -- salida de Magdalena
	GameObject way07;	// antes de primer puente. - "Vol01"
	GameObject way08;	// primer puente.
	GameObject way09;	// continua recto segundo puente.
	GameObject way10;	// ligera curva.
	GameObject way11;	// giro derecha.
	GameObject way12;	// recto.
	GameObject way13;	// desaceleracion - "Vol02"
	GameObject way14;	// antes de la cancela.
	GameObject way15;	// - Resetear cancela.
	GameObject way16;	// - Resetear cancela.
	GameObject way17;	// lateral Muro Bolas.
	GameObject way18;
	GameObject way19;
	GameObject way20;	// - Frena coche.
	GameObject way21;	// - Montaña Rusa. - "Vol03"
	GameObject way22;	// - Montaña Rusa.
	GameObject way23;	// giro izquierda
	GameObject way24;   // recto - puenteton
	GameObject way25;   // recto - puenteton
	GameObject way26;	// giro derecha bache
	GameObject way27;	// recto
	GameObject way28;	// giro izquierda - vuelta puente derecho
	GameObject way29;	// recto curva hacia derecha
	GameObject way30;	// recto
	GameObject way31;	// recto
	GameObject way32;	// giro derecha alero
	GameObject way33;	// recto hacia fondo
	GameObject way34;	// giro derecha estrecho
	GameObject way35;	// recto - recto - deja espacio entre cancelas.
	GameObject way36;	// recto ajusta derecha
	GameObject way37;	// recto atras - lateral isla vuelta
	GameObject way38;	// giro izquierda estrecho
	GameObject way39;	// curva derecha
	GameObject way40;	// recto hacia giro
	GameObject way41;	// giro derecha
	GameObject way42;	// recto
	GameObject way43;	// recto

	int punto;
	Vector3 destino;
	float rotationSpeed;
	float moveSpeed;
	float actualSpeed;
	float frenada;

	float distancia;
	Vector3 estadoInicio;
	Vector3 estadoFinal;

	int totalPoints;

	float rrotacion;
	float nrotacion;

	float rposVolante;

	bool moviendose;
	bool moviendose2 = true;
	float tiempoReset;
	int yoSoyRival = 0;
	bool asignacion = false;

	float anguloRot;

	float tiempoParado;
	// caracteristicas del coche rival
	// cada uno de los vehiculos empieza en punto diferente
	// - Rival01 empieza en el punto 7  -  pasar a destino 6
	// - Rival02 empiezaa en el punto 14  -  pasar a destino 13
	// - Rival03 empieza en el punto 21  -  pasar a destino 20
	
	public void  Start (){
		
		way01 = GameObject.Find("way01");	// inicio de carrera. - Puedo auditar qué punto ha entrado en cada momento.
		way02 = GameObject.Find("way02");	// inicio de carrera. - Tambien debo comprobar los puntos entrantes.
		way03 = GameObject.Find("way03");	// punto tramo recto antes de curva. - 
		way04 = GameObject.Find("way04");	// van descenso
		way05 = GameObject.Find("way05");	// T magdalena
		way06 = GameObject.Find("way06");	// primera recta anchura y crecimiento de velocidad
		way07 = GameObject.Find("way07");	// antes de primer puente.
		way08 = GameObject.Find("way08");	// primer puente.
		way09 = GameObject.Find("way09");	// continua recto segundo puente.
		way10 = GameObject.Find("way10");	// ligera curva.
		way11 = GameObject.Find("way11");	// giro derecha.
		way12 = GameObject.Find("way12");	// recto.
		way13 = GameObject.Find("way13");	// desaceleracion
		way14 = GameObject.Find("way14");	// antes de la cancela.
		way15 = GameObject.Find("way15");	// - Resetear cancela.
		way16 = GameObject.Find("way16");	// - Resetear cancela.
		way17 = GameObject.Find("way17");	// lateral Muro Bolas.
		way18 = GameObject.Find("way18");
		way19 = GameObject.Find("way19");
		way20 = GameObject.Find("way20");	// - Frena coche.
		way21 = GameObject.Find("way21");	// - Montaña Rusa.
		way22 = GameObject.Find("way22");	// - Montaña Rusa.
		way23 = GameObject.Find("way23");	// giro izquierda
		way24 = GameObject.Find("way24");   // recto - puenteton
		way25 = GameObject.Find("way25");   // recto - puenteton
		way26 = GameObject.Find("way26");	// giro derecha bache
		way27 = GameObject.Find("way27");	// recto
		way28 = GameObject.Find("way28");	// giro izquierda - vuelta puente derecho
		way29 = GameObject.Find("way29");	// recto curva hacia derecha
		way30 = GameObject.Find("way30");	// recto
		way31 = GameObject.Find("way31");	// recto
		way32 = GameObject.Find("way32");	// giro derecha alero
		way33 = GameObject.Find("way33");	// recto hacia fondo
		way34 = GameObject.Find("way34");	// giro derecha estrecho
		way35 = GameObject.Find("way35");	// recto - recto - deja espacio entre cancelas.
		way36 = GameObject.Find("way36");	// recto ajusta derecha
		way37 = GameObject.Find("way37");	// recto atras - lateral isla vuelta
		way38 = GameObject.Find("way38");	// giro izquierda estrecho
		way39 = GameObject.Find("way39");	// curva derecha
		way40 = GameObject.Find("way40");	// recto hacia giro
		way41 = GameObject.Find("way41");	// giro derecha
		way42 = GameObject.Find("way42");	// recto
		way43 = GameObject.Find("way43");	// recto
		
		anguloRot = 0;

		moveSpeed = 14.0f;	// Indico que estoy en una parrilla, empezare a crecer en velocdades
		frenada = 0.9f; //	por eso doy vel de salida sera 0, mientras que la vel de avance
		totalPoints= 42;	// se alcanza poco a poco para llegar a cada uno de los puntos marcados con el circuito.

		tiempoParado = 0;

		// consideraciones sobre velocidad con diferentes cochrs
		moveSpeed += Random.Range(-3, 3);		
		// factor de seudo-aleatoriedad para que no todos los coches vayan a la misma velocidad
		rotationSpeed = moveSpeed / 10;

		nrotacion = transform.rotation.eulerAngles.y;
		rrotacion = nrotacion;
		rposVolante = 0;
		tiempoReset = 0;
		actualSpeed = 0;

		asignacion = false;
		// compruebo en que punto de cada recta me encuentro y me pongo en movimiento hacia el objetivo correspondiente:
		transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;
		float calculo = Vector3.Distance(transform.position, way07.transform.position);
		if (calculo < 2 ){					// Estoy despues del punto 7
			yoSoyRival = 1;
			punto=7;
			destino = way06.transform.position;
			asignacion = true;}
		if (!asignacion){
			calculo = Vector3.Distance(transform.position, way14.transform.position);
			if (calculo < 2 ){					// Estoy despues del punto 14
				yoSoyRival = 2;
				punto=14;
				destino = way13.transform.position;
				asignacion = true;}
		}
		if (!asignacion){
			calculo = Vector3.Distance(transform.position, way21.transform.position);
			if (calculo < 2 ){					// Estoy despues del punto 21
				yoSoyRival = 3;
				punto=21;
				destino = way20.transform.position;
				asignacion = true;}
		}
	}
	
	
	
	public void FixedUpdate () {
		
		
		if (Car08.cronoFunciona && moviendose == false && moviendose2 == true && Car08.controlCLenta == false) 	{
			moviendose = true;
			audio.Play ();
		}
			
		Vector3 rotationa;
		Vector3 posVolante;
		estadoInicio = transform.position;

		if ((moviendose == true) && (moviendose2 == true) && (punto >1))  {	// si me muevo y todavia no hemos llegado a la meta de org
			
			if (actualSpeed  < 1){
				tiempoParado += Time.deltaTime;
				if (tiempoParado > 4){
					reseteo();
					tiempoParado = 0;
				}
			}else tiempoParado = 0;
			
			RaycastHit tocaRec;
			bool accidente = false;
			float decremento = 0 ;
			if ( Physics.Raycast (transform.Find("sombra").transform.position, -Vector3.up, out tocaRec,0.8f)) {		// a las recuperaciones
				
			}else {
				accidente = true;
				audio.pitch = 1.4f;

				if (actualSpeed > decremento){
					actualSpeed -= 0.3f;
					if (actualSpeed < decremento) actualSpeed = decremento;
				}
			}
			if (actualSpeed < moveSpeed && (accidente == false)) {				// acelera
				actualSpeed += 0.5f;
				
				rotationSpeed = actualSpeed / 10;} // Imp aliento al coche que progresivamente aumente su velocidad y que a cumva en las curvas

			float  aux = rotationSpeed * Time.deltaTime;

			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(destino - transform.position), (aux));
			transform.position = transform.position + transform.forward * actualSpeed * Time.deltaTime;			

			posVolante = transform.FindChild("rueda1").transform.localEulerAngles;
			nrotacion = transform.rotation.eulerAngles.y;
			posVolante.y =  Mathf.Round((nrotacion - rrotacion) * 100)/100 ;
			posVolante.y = posVolante.y * 30;

			if (Mathf.Abs(posVolante.y) > 10){
				actualSpeed -= 0.3f;
				if (actualSpeed < decremento) actualSpeed = decremento;
			}
			float sonido;
			if (!accidente){
				sonido = distancia * 3;
				if (sonido > 1.4f) sonido = 1.4f;
				audio.pitch = sonido;
			}
			if (posVolante.y > 30) 	posVolante.y = 30;
			if (posVolante.y < -30) posVolante.y = -30;
			
			estadoFinal = transform.position;
			distancia = Vector3.Distance (estadoInicio, estadoFinal);
			rotationa = Vector3.right * (2 * distancia * 57.29578f);
			
			transform.Find("rueda3").transform.Rotate(rotationa);
			transform.Find("rueda4").transform.Rotate(rotationa);

			anguloRot += rotationa.x;
			if (anguloRot > 360 ) anguloRot-=360;
			posVolante = new Vector3(anguloRot , posVolante.y,0);

			
			transform.FindChild("rueda1").transform.localEulerAngles = posVolante;
			transform.FindChild("rueda2").transform.localEulerAngles = posVolante;

			if ((transform.localEulerAngles.z > 80) && (transform.localEulerAngles.z < 280))  {	// detecta vuelco
				moviendose2 = false;
			}
		}

		if (moviendose2 == false){
			actualSpeed = 0;
			tiempoReset += Time.deltaTime;
			posVolante.y =0;			

			if (tiempoReset > 3.0f ) {
				// puesto que el coche no ha colisionado sera de forma normal (si ha colisionado debera tener un tiempo de espera o se activara el reseteo)
				reseteo();
			}
		}
		
		rrotacion = nrotacion;
	}
	
	public void reseteo(){
		
		Transform  aux = null;
		int volver;

		volver = Car08.mipunto + 6;
		if (volver >= totalPoints) {
			if (yoSoyRival == 1) Destroy(GameObject.Find("Rival01"));
			if (yoSoyRival == 2) Destroy(GameObject.Find("Rival02"));
			if (yoSoyRival == 3) Destroy(GameObject.Find("Rival03"));
		} else {
			switch (volver){
			case 1: aux = way01.transform; break;
			case 2: aux = way02.transform; break;
			case 3: aux = way03.transform; break;
			case 4: aux = way04.transform; break;
			case 5: aux = way05.transform; break;
			case 6: aux = way06.transform; break;
			case 7: aux = way07.transform; break;
			case 8: aux = way08.transform; break;
			case 9: aux = way09.transform; break;
			case 10: aux = way10.transform; break;
			case 11: aux = way11.transform; break;
			case 12: aux = way12.transform; break;
			case 13: aux = way13.transform; break;
			case 14: aux = way14.transform; break;
			case 15: aux = way15.transform; break;
			case 16: aux = way16.transform; break;
			case 17: aux = way17.transform; break;
			case 18: aux = way18.transform; break;
			case 19: aux = way19.transform; break;
			case 20: aux = way20.transform; break;
			case 21: aux = way21.transform; break;
			case 22: aux = way22.transform; break;
			case 23: aux = way23.transform; break;
			case 24: aux = way24.transform; break;
			case 25: aux = way25.transform; break;
			case 26: aux = way26.transform; break;
			case 27: aux = way27.transform; break;
			case 28: aux = way28.transform; break;
			case 29: aux = way29.transform; break;
			case 30: aux = way30.transform; break;
			case 31: aux = way31.transform; break;
			case 32: aux = way32.transform; break;
			case 33: aux = way33.transform; break;
			case 34: aux = way34.transform; break;
			case 35: aux = way35.transform; break;
			case 36: aux = way36.transform; break;
			case 37: aux = way37.transform; break;
			case 38: aux = way38.transform; break;
			case 39: aux = way39.transform; break;
			case 40: aux = way40.transform; break;
			case 41: aux = way41.transform; break;
			case 42: aux = way42.transform; break;
			case 43: aux = way43.transform; break;
			}
		
		destino = aux.position;
		audio.Play ();		// Sonido del reseteo.
		transform.position = destino;
		transform.rotation = aux.rotation;
		transform.Rotate(Vector3.up * 180,Space.Self);
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		moviendose2 = true;
		actualSpeed = 0;
		tiempoReset = 0;
		tiempoParado = 0;
		rrotacion = aux.rotation.eulerAngles.y; 
		punto = volver;
		}
	}
	//------------------------------------- COLISION CON EL WAYPOINT  
	public void OnTriggerEnter (Collider disparador) {
				
		string rivalWay;
		rivalWay =  disparador.gameObject.name;
		
		switch (rivalWay) {          		
			case "way01": 
				destino = way01.transform.position; 
				punto = 1;
				break;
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
			case "way06":						// salida de "magdalena"
				destino = way05.transform.position; 
				punto = 5;
				break;
			case "way07":
				destino = way06.transform.position; 
				punto = 6;
				break;
			case "way08":						// "primer puente"
				destino = way07.transform.position; 
				punto = 7;
				break;
			case "way09":						// recto hasta la posterior curva.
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
			case "way14":						// Here "frenada 2"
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
			case "way17":						// RESET
				destino = way16.transform.position; 
				punto = 16;
				if (Car08.cancela2 == false){			// P) recoloco la cancela
					Car08.cancela2 = true;
					Car08.cancela2Abierta = false;
					GameObject.Find("cancela2").transform.eulerAngles = GameObject.Find("finalcanc2").transform.eulerAngles;
				}
				break;
			case "way18":						// RESET	
				destino = way17.transform.position; 
				punto = 17;
				if (Car08.cancela1 == false){			// P) recoloco la cancela
					Car08.cancela1 = true;
					Car08.cancela1Abierta = false;
					GameObject.Find("cancela1").transform.eulerAngles = GameObject.Find("finalcanc1").transform.eulerAngles;
				}
				break;
				
			case "way19":
				destino = way18.transform.position; 
				punto = 18;
				break;
			case "way20":						// SLOW
				destino = way19.transform.position; 
				punto = 19;
				break;
			case "way21":						// SLOW 2
				destino = way20.transform.position; 
				punto = 20;
				break;
			case "way22":						// montaña rusa
				destino = way21.transform.position; 
				punto = 21;
				break;
			case "way23":			// recto entrando a curva montaña rusa
				destino = way22.transform.position; 
				punto = 22;
				break;
				
			case "way24":					// saltos montaña rusa.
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
			
			case "way28": // codo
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
			case "way33":					// giro cogiendo el alero.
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
			case "way37":		// SLOW SLOW  actua como: saltos y seguridad cancela.
				destino = way36.transform.position; 
				punto = 36;
				break;
				
			case "way38":		// enderezar antes de recta 2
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
					
			}
		
		//resetear.
				
		if (punto == 1){									// he entrado en cualquiera de los way01 o way02
			punto = Car08.mipunto + 6;
			reseteo();	
		}else{
			if (punto < (Car08.mipunto - 4 )){				// me he quedado atracado y me he despistado de la ruta, me resetea
				punto = Car08.mipunto + 6;
				reseteo();	///fijar ruta, sino se quedara atrapado.
			}
		}
	} // -- fin on trigger
}//class
