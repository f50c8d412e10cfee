/*
 * Drives one rival car along the numbered way triggers toward ever lower numbers, moving its
 * transform directly rather than through forces. Start caches the 99 waypoints and works out which
 * start slot (way07, way14 or way21) the car was placed on. FixedUpdate waits for
 * Car09.cronoFunciona, then turns toward destino, speeds up on the road and slows off it and in
 * tight turns, and animates the wheels and engine pitch. Each trigger entered points destino one
 * waypoint lower. reseteo moves the car seven waypoints above the player's Car09.mipunto when it
 * is stuck, flipped, at way01 or way02, or more than four below the player, and removes the car
 * near the end of the list.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class waypoints09 : MonoBehaviour
{
    /// <summary>
    /// References to way01 through way99, filled in Start and chosen by number in the switch
    /// statements below.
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

    private GameObject way59;

    private GameObject way60;

    private GameObject way61;

    private GameObject way62;

    private GameObject way63;

    private GameObject way64;

    private GameObject way65;

    private GameObject way66;

    private GameObject way67;

    private GameObject way68;

    private GameObject way69;

    private GameObject way70;

    private GameObject way71;

    private GameObject way72;

    private GameObject way73;

    private GameObject way74;

    private GameObject way75;

    private GameObject way76;

    private GameObject way77;

    private GameObject way78;

    private GameObject way79;

    private GameObject way80;

    private GameObject way81;

    private GameObject way82;

    private GameObject way83;

    private GameObject way84;

    private GameObject way85;

    private GameObject way86;

    private GameObject way87;

    private GameObject way88;

    private GameObject way89;

    private GameObject way90;

    private GameObject way91;

    private GameObject way92;

    private GameObject way93;

    private GameObject way94;

    private GameObject way95;

    private GameObject way96;

    private GameObject way97;

    private GameObject way98;

    
    private GameObject way99;
    
    /// <summary>
    /// Waypoint number: the start slot after Start, then the number of the waypoint being headed
    /// for. It is compared with Car09.mipunto for respawns, and the drive block needs it above 1.
    /// </summary>
    private int punto;
    
    /// <summary>
    /// Point the car turns toward: the next lower waypoint after each trigger, or the reset
    /// waypoint after reseteo.
    /// </summary>
    private Vector3 destino;
    
    /// <summary>
    /// Turn rate for the Slerp, actualSpeed / 10 while accelerating.
    /// </summary>
    private float rotationSpeed;
    
    /// <summary>
    /// Cruise speed, 18 plus a random integer, which gives 15 to 20.
    /// </summary>
    private float moveSpeed;
    
    /// <summary>
    /// Speed in units per second, raised 0.5 per physics step and cut by 0.3 off road or in sharp
    /// turns.
    /// </summary>
    private float actualSpeed;
    
    private float frenada;
    
    /// <summary>
    /// Distance covered in the last step; it sets the wheel spin and, on the next step, the engine
    /// pitch.
    /// </summary>
    private float distancia;
    
    /// <summary>
    /// Positions before and after this step's move.
    /// </summary>
    private Vector3 estadoInicio;
    
    private Vector3 estadoFinal;
    
    /// <summary>
    /// Waypoint count; a reset target at or above it removes the car.
    /// </summary>
    private int totalPoints;
    
    /// <summary>
    /// Yaw from the last step and this step; their difference sets the front wheel steering angle.
    /// </summary>
    private float rrotacion;
    
    private float nrotacion;
    
    private float rposVolante;
    
    /// <summary>
    /// Latched true once the race clock starts outside slow motion.
    /// </summary>
    private bool moviendose;
    
    /// <summary>
    /// False while the car lies past 80 degrees of roll; this stops driving and starts the reset
    /// timer.
    /// </summary>
    private bool moviendose2;
    
    /// <summary>
    /// Seconds spent flipped; more than 3 calls reseteo.
    /// </summary>
    private float tiempoReset;
    
    /// <summary>
    /// 1, 2 or 3 for start slot way07, way14 or way21; it picks which Rival object reseteo
    /// destroys, and stays 0 if the car started elsewhere.
    /// </summary>
    private int yoSoyRival;
    
    /// <summary>
    /// Guards the start slot checks so that only the first match applies.
    /// </summary>
    private bool asignacion;
    
    /// <summary>
    /// Accumulated roll angle of the wheels, wrapped past 360 and applied as pitch to the front
    /// wheels.
    /// </summary>
    private float anguloRot;
    
    /// <summary>
    /// Seconds spent below speed 1 while driving; more than 4 calls reseteo.
    /// </summary>
    private float tiempoParado;
    
    public waypoints09()
    {
        // Starts upright so that FixedUpdate may begin driving.
        moviendose2 = true;
    }
    
    /// <summary>
    /// Caches the waypoints, sets a random cruise speed and finds the start slot from the car's
    /// position.
    /// </summary>
    public virtual void  Start()
    {
        // Each name is looked up once; GameObject.Find returns null for any name that is missing.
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
        way59 = GameObject.Find("way59");
        way60 = GameObject.Find("way60");
        way61 = GameObject.Find("way61");
        way62 = GameObject.Find("way62");
        way63 = GameObject.Find("way63");
        way64 = GameObject.Find("way64");
        way65 = GameObject.Find("way65");
        way66 = GameObject.Find("way66");
        way67 = GameObject.Find("way67");
        way68 = GameObject.Find("way68");
        way69 = GameObject.Find("way69");
        way70 = GameObject.Find("way70");
        way71 = GameObject.Find("way71");
        way72 = GameObject.Find("way72");
        way73 = GameObject.Find("way73");
        way74 = GameObject.Find("way74");
        way75 = GameObject.Find("way75");
        way76 = GameObject.Find("way76");
        way77 = GameObject.Find("way77");
        way78 = GameObject.Find("way78");
        way79 = GameObject.Find("way79");
        way80 = GameObject.Find("way80");
        way81 = GameObject.Find("way81");
        way82 = GameObject.Find("way82");
        way83 = GameObject.Find("way83");
        way84 = GameObject.Find("way84");
        way85 = GameObject.Find("way85");
        way86 = GameObject.Find("way86");
        way87 = GameObject.Find("way87");
        way88 = GameObject.Find("way88");
        way89 = GameObject.Find("way89");
        way90 = GameObject.Find("way90");
        way91 = GameObject.Find("way91");
        way92 = GameObject.Find("way92");
        way93 = GameObject.Find("way93");
        way94 = GameObject.Find("way94");
        way95 = GameObject.Find("way95");
        way96 = GameObject.Find("way96");
        way97 = GameObject.Find("way97");
        way98 = GameObject.Find("way98");
        way99 = GameObject.Find("way99");
        anguloRot = 0;
        moveSpeed = 18;
        frenada = 1.1f;
        totalPoints = 99;
        tiempoParado = 0;
        // Random.Range with integer bounds excludes the upper one, so -3 to 2 is added, giving a
        // cruise speed of 15 to 20.
        moveSpeed += UnityEngine.Random.Range(- 3, 3);
        // The turn rate is a tenth of cruise speed until driving updates it.
        rotationSpeed = moveSpeed / 10f;
        // The yaw history starts at the current heading, so the first steering delta is 0.
        nrotacion = this.transform.rotation.eulerAngles.y;
        rrotacion = nrotacion;
        rposVolante = 0;
        tiempoReset = 0;
        actualSpeed = 0;
        asignacion = false;
        this.transform.position = this.transform.position + this.transform.forward * actualSpeed * UnityEngine.Time.deltaTime;
        var dist = 0.0f;
        // Car09.Awake has already moved the chosen rivals onto way07, way14 and way21, since every
        // Awake runs before any Start, so a car within 2 units of one of them takes that slot.
        dist = Vector3.Distance(this.transform.position, way07.transform.position);
        
        if (dist < 2)
        {
            // Slot 1: head for way06 next. The object named Rival01 is set on way07 and turned 180
            // degrees about world up.
            yoSoyRival = 1;
            GameObject.Find("Rival01").transform.position = way07.transform.position;
            GameObject.Find("Rival01").transform.rotation = way07.transform.rotation;
            GameObject.Find("Rival01").transform.Rotate(Vector3.up * 180, Space.World);
            punto = 7;
            destino = way06.transform.position;
            asignacion = true;
        }
        
        // Later slots are checked only if no earlier one matched.
        if (asignacion == false)
        {
            dist = Vector3.Distance(this.transform.position, way14.transform.position);
            if (dist < 2)
            {
                yoSoyRival = 2;
                GameObject.Find("Rival02").transform.position = way14.transform.position;
                GameObject.Find("Rival02").transform.rotation = way14.transform.rotation;
                GameObject.Find("Rival02").transform.Rotate(Vector3.up * 180, Space.World);
                punto = 14;
                destino = way13.transform.position;
                asignacion = true;
            }
            
        }
        
        if (asignacion == false)
        {
            dist = Vector3.Distance(this.transform.position, way21.transform.position);
            if (dist < 2)
            {
                yoSoyRival = 3;
                GameObject.Find("Rival03").transform.position = way21.transform.position;
                GameObject.Find("Rival03").transform.rotation = way21.transform.rotation;
                GameObject.Find("Rival03").transform.Rotate(Vector3.up * 180, Space.World);
                punto = 21;
                destino = way20.transform.position;
                asignacion = true;
            }
            
        }
        
    }
    
    /// <summary>
    /// One physics step of rival driving: the start latch, stuck and off-road handling, steering
    /// toward destino, the move, wheel animation and the flip timer.
    /// </summary>
    public virtual void  FixedUpdate()
    {
        // Driving begins on the first step when the clock runs outside slow motion and the car is
        // upright; the engine sound starts with it.
        if (Car09.cronoFunciona == true && moviendose == false && moviendose2 == true && Car09.controlCLenta == false)
        {
            moviendose = true;
            audio.Play();
        }
        
        Vector3 velocidad = Vector3.zero;
        Vector3 volante = Vector3.zero;
        // Position before moving, used to measure the step.
        estadoInicio = this.transform.position;
        // The drive block runs only while started, upright and with punto above 1.
        if (moviendose == true && moviendose2 == true && punto > 1)
        {
            // Stuck check: below speed 1 for more than 4 s respawns the car.
            if (actualSpeed < 1)
            {
                tiempoParado += UnityEngine.Time.deltaTime;
                if (tiempoParado > 4)
                {
                    reseteo();
                    tiempoParado = 0;
                }
                
            }
            else
            {
                tiempoParado = 0;
            }
            
            RaycastHit hit;
            bool fueraCarretera = false;
            // Floor for speed cuts; at 0 the car can be slowed to a stop, which after 4 s counts
            // as stuck.
            float velocidades = 0;
            // A ray 0.8 down from the child sombra; no hit means off road, so pitch goes to 1.4
            // and speed falls by 0.3 per step down to 0.
            if (Physics.Raycast(this.transform.Find("sombra").transform.position, - Vector3.up, out hit, 0.8f) == false)
            {
                fueraCarretera = true;
                audio.pitch = 1.4f;
                if (actualSpeed > velocidades)
                {
                    actualSpeed -= 0.3f;
                    if (actualSpeed < velocidades)
                    {
                        actualSpeed = velocidades;
                    }
                    
                }
                
            }
            
            // On the road speed rises 0.5 per step until it reaches moveSpeed, which it can pass
            // by less than 0.5, and the turn rate follows as speed / 10.
            if (actualSpeed < moveSpeed && fueraCarretera == false)
            {
                actualSpeed += 0.5f;
                rotationSpeed = actualSpeed / 10;
            }
            
            float dt = rotationSpeed * UnityEngine.Time.deltaTime;
            // Turns a fraction rotationSpeed × step time of the way toward destino, then moves
            // along the new forward.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(destino - this.transform.position), dt);
            this.transform.position = this.transform.position + this.transform.forward * actualSpeed * UnityEngine.Time.deltaTime;
            // velocidad starts as rueda1's current angles; only its y is used before the vector is
            // rebuilt below.
            velocidad = this.transform.FindChild("rueda1").transform.localEulerAngles;
            nrotacion = this.transform.rotation.eulerAngles.y;
            // Steering angle is the yaw change this step, rounded to 0.01, times 30. A change of
            // 0.5 degrees gives 15, and above 10 either way the car slows by 0.3.
            velocidad.y = Mathf.Round((nrotacion - rrotacion) * 100) / 100;
            velocidad.y = velocidad.y * 30f;
            if (Mathf.Abs(velocidad.y) > 10)
            {
                actualSpeed -= 0.3f;
                if (actualSpeed < velocidades)
                {
                    actualSpeed = velocidades;
                }
                
            }
            
            // On the road the engine pitch is last step's distance × 3, capped at 1.4; a step of
            // 0.3 gives 0.9.
            if (fueraCarretera == false)
            {
                float dd1 = distancia * 3;
                if (dd1 > 1.4f)
                {
                    dd1 = 1.4f;
                }
                
                audio.pitch = dd1;
            }
            
            // The steering shown on the wheels is capped at ±30 degrees.
            if (velocidad.y > 30)
            {
                velocidad.y = 30;
            }
            
            if (velocidad.y < - 30)
            {
                velocidad.y = - 30;
            }
            
            // distancia is measured after the move, so the pitch line above used the previous
            // step's value.
            estadoFinal = this.transform.position;
            distancia = Vector3.Distance(estadoInicio, estadoFinal);
            // The rear wheels spin 2 × distance radians, converted to degrees; 0.3 units gives
            // about 34.4 degrees.
            volante = Vector3.right * ((2 * distancia * 57.29578f));
            this.transform.Find("rueda3").transform.Rotate(volante);
            this.transform.Find("rueda4").transform.Rotate(volante);
            // The front wheels carry the same total roll plus the steering yaw, set as absolute
            // angles.
            anguloRot += volante.x;
            if (anguloRot > 360)
            {
                anguloRot -= 360;
            }
            
            velocidad = new Vector3(anguloRot, velocidad.y, 0);
            this.transform.FindChild("rueda1").transform.localEulerAngles = velocidad;
            this.transform.FindChild("rueda2").transform.localEulerAngles = velocidad;
            // A roll between 80 and 280 degrees counts as flipped.
            if (this.transform.localEulerAngles.z > 80 && this.transform.localEulerAngles.z < 280)
            {
                moviendose2 = false;
            }
            
        }
        
        // Flipped: the car is held at speed 0 and respawned after 3 s.
        if (moviendose2 == false)
        {
            actualSpeed = 0;
            // tiempoReset keeps growing across steps because only reseteo clears it.
            tiempoReset += UnityEngine.Time.deltaTime;
            velocidad.y = 0;
            if (tiempoReset > 3)
            {
                reseteo();
            }
            
        }
        
        // Yaw is stored for the next step's steering delta.
        rrotacion = nrotacion;
    }
    
    /// <summary>
    /// Moves the car to a waypoint ahead of the player's progress, or removes it when that would
    /// pass the last waypoint.
    /// </summary>
    public virtual void  reseteo()
    {
        Transform destinoReset = null;
        // The target is seven waypoints above the player's last one: with mipunto 20 the car goes
        // to way27.
        int reinicio = Car09.mipunto + 7;
        
        // At 99 or more no waypoint is used; the car's own Rival object, chosen by yoSoyRival, is
        // destroyed instead.
        if (reinicio >= totalPoints)
        {
            if (yoSoyRival == 1)
            {
                Destroy(GameObject.Find("Rival01"));
            }
            
            if (yoSoyRival == 2)
            {
                Destroy(GameObject.Find("Rival02"));
            }
            
            if (yoSoyRival == 3)
            {
                Destroy(GameObject.Find("Rival03"));
            }
            
        }
        else
        {
            // Maps the number to its cached waypoint, 1 to 99.
            switch (reinicio)
            {
                case 1:
                    destinoReset = way01.transform;
                    break;
                case 2:
                    destinoReset = way02.transform;
                    break;
                case 3:
                    destinoReset = way03.transform;
                    break;
                case 4:
                    destinoReset = way04.transform;
                    break;
                case 5:
                    destinoReset = way05.transform;
                    break;
                case 6:
                    destinoReset = way06.transform;
                    break;
                case 7:
                    destinoReset = way07.transform;
                    break;
                case 8:
                    destinoReset = way08.transform;
                    break;
                case 9:
                    destinoReset = way09.transform;
                    break;
                case 10:
                    destinoReset = way10.transform;
                    break;
                case 11:
                    destinoReset = way11.transform;
                    break;
                case 12:
                    destinoReset = way12.transform;
                    break;
                case 13:
                    destinoReset = way13.transform;
                    break;
                case 14:
                    destinoReset = way14.transform;
                    break;
                case 15:
                    destinoReset = way15.transform;
                    break;
                case 16:
                    destinoReset = way16.transform;
                    break;
                case 17:
                    destinoReset = way17.transform;
                    break;
                case 18:
                    destinoReset = way18.transform;
                    break;
                case 19:
                    destinoReset = way19.transform;
                    break;
                case 20:
                    destinoReset = way20.transform;
                    break;
                case 21:
                    destinoReset = way21.transform;
                    break;
                case 22:
                    destinoReset = way22.transform;
                    break;
                case 23:
                    destinoReset = way23.transform;
                    break;
                case 24:
                    destinoReset = way24.transform;
                    break;
                case 25:
                    destinoReset = way25.transform;
                    break;
                case 26:
                    destinoReset = way26.transform;
                    break;
                case 27:
                    destinoReset = way27.transform;
                    break;
                case 28:
                    destinoReset = way28.transform;
                    break;
                case 29:
                    destinoReset = way29.transform;
                    break;
                case 30:
                    destinoReset = way30.transform;
                    break;
                case 31:
                    destinoReset = way31.transform;
                    break;
                case 32:
                    destinoReset = way32.transform;
                    break;
                case 33:
                    destinoReset = way33.transform;
                    break;
                case 34:
                    destinoReset = way34.transform;
                    break;
                case 35:
                    destinoReset = way35.transform;
                    break;
                case 36:
                    destinoReset = way36.transform;
                    break;
                case 37:
                    destinoReset = way37.transform;
                    break;
                case 38:
                    destinoReset = way38.transform;
                    break;
                case 39:
                    destinoReset = way39.transform;
                    break;
                case 40:
                    destinoReset = way40.transform;
                    break;
                case 41:
                    destinoReset = way41.transform;
                    break;
                case 42:
                    destinoReset = way42.transform;
                    break;
                case 43:
                    destinoReset = way43.transform;
                    break;
                case 44:
                    destinoReset = way44.transform;
                    break;
                case 45:
                    destinoReset = way45.transform;
                    break;
                case 46:
                    destinoReset = way46.transform;
                    break;
                case 47:
                    destinoReset = way47.transform;
                    break;
                case 48:
                    destinoReset = way48.transform;
                    break;
                case 49:
                    destinoReset = way49.transform;
                    break;
                case 50:
                    destinoReset = way50.transform;
                    break;
                case 51:
                    destinoReset = way51.transform;
                    break;
                case 52:
                    destinoReset = way52.transform;
                    break;
                case 53:
                    destinoReset = way53.transform;
                    break;
                case 54:
                    destinoReset = way54.transform;
                    break;
                case 55:
                    destinoReset = way55.transform;
                    break;
                case 56:
                    destinoReset = way56.transform;
                    break;
                case 57:
                    destinoReset = way57.transform;
                    break;
                case 58:
                    destinoReset = way58.transform;
                    break;
                case 59:
                    destinoReset = way59.transform;
                    break;
                case 60:
                    destinoReset = way60.transform;
                    break;
                case 61:
                    destinoReset = way61.transform;
                    break;
                case 62:
                    destinoReset = way62.transform;
                    break;
                case 63:
                    destinoReset = way63.transform;
                    break;
                case 64:
                    destinoReset = way64.transform;
                    break;
                case 65:
                    destinoReset = way65.transform;
                    break;
                case 66:
                    destinoReset = way66.transform;
                    break;
                case 67:
                    destinoReset = way67.transform;
                    break;
                case 68:
                    destinoReset = way68.transform;
                    break;
                case 69:
                    destinoReset = way69.transform;
                    break;
                case 70:
                    destinoReset = way70.transform;
                    break;
                case 71:
                    destinoReset = way71.transform;
                    break;
                case 72:
                    destinoReset = way72.transform;
                    break;
                case 73:
                    destinoReset = way73.transform;
                    break;
                case 74:
                    destinoReset = way74.transform;
                    break;
                case 75:
                    destinoReset = way75.transform;
                    break;
                case 76:
                    destinoReset = way76.transform;
                    break;
                case 77:
                    destinoReset = way77.transform;
                    break;
                case 78:
                    destinoReset = way78.transform;
                    break;
                case 79:
                    destinoReset = way79.transform;
                    break;
                case 80:
                    destinoReset = way80.transform;
                    break;
                case 81:
                    destinoReset = way81.transform;
                    break;
                case 82:
                    destinoReset = way82.transform;
                    break;
                case 83:
                    destinoReset = way83.transform;
                    break;
                case 84:
                    destinoReset = way84.transform;
                    break;
                case 85:
                    destinoReset = way85.transform;
                    break;
                case 86:
                    destinoReset = way86.transform;
                    break;
                case 87:
                    destinoReset = way87.transform;
                    break;
                case 88:
                    destinoReset = way88.transform;
                    break;
                case 89:
                    destinoReset = way89.transform;
                    break;
                case 90:
                    destinoReset = way90.transform;
                    break;
                case 91:
                    destinoReset = way91.transform;
                    break;
                case 92:
                    destinoReset = way92.transform;
                    break;
                case 93:
                    destinoReset = way93.transform;
                    break;
                case 94:
                    destinoReset = way94.transform;
                    break;
                case 95:
                    destinoReset = way95.transform;
                    break;
                case 96:
                    destinoReset = way96.transform;
                    break;
                case 97:
                    destinoReset = way97.transform;
                    break;
                case 98:
                    destinoReset = way98.transform;
                    break;
                case 99:
                    destinoReset = way99.transform;
                    break;
            }
            
            // The car is placed on the waypoint and turned 180 degrees from it about world up;
            // destino stays on that point until a waypoint trigger replaces it.
            destino = destinoReset.position;
            // Restarts the engine sound for the respawned car.
            audio.Play();
            this.transform.position = destino;
            this.transform.rotation = destinoReset.rotation;
            this.transform.Rotate(Vector3.up * 180, Space.World);
            // Rigidbody motion is cleared so that physics adds nothing to the teleport.
            this.rigidbody.velocity = Vector3.zero;
            this.rigidbody.angularVelocity = Vector3.zero;
            // Driving state is reset: upright, stopped, timers at 0, and the yaw history set to
            // the waypoint's heading.
            moviendose2 = true;
            actualSpeed = 0;
            tiempoReset = 0;
            tiempoParado = 0;
            rrotacion = destinoReset.rotation.eulerAngles.y;
            // punto takes the target number, so the OnTriggerEnter checks compare from there.
            punto = reinicio;
        }
    }
    
    /// <summary>
    /// Advances the target on waypoint triggers, flags a rival finish and respawns the car when its
    /// progress falls outside the range around the player.
    /// </summary>
    public virtual void  OnTriggerEnter(Collider disparador)
    {
        string ob = disparador.gameObject.name;
        // Entering wayNN aims the car at way(NN-1) and sets punto to NN-1; way01 and way02 both
        // lead to way01 and punto 1. Other names leave both unchanged.
        switch (ob)
        {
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
            case "way59":
                destino = way58.transform.position;
                punto = 58;
                break;
            case "way60":
                destino = way59.transform.position;
                punto = 59;
                break;
            case "way61":
                destino = way60.transform.position;
                punto = 60;
                break;
            case "way62":
                destino = way61.transform.position;
                punto = 61;
                break;
            case "way63":
                destino = way62.transform.position;
                punto = 62;
                break;
            case "way64":
                destino = way63.transform.position;
                punto = 63;
                break;
            case "way65":
                destino = way64.transform.position;
                punto = 64;
                break;
            case "way66":
                destino = way65.transform.position;
                punto = 65;
                break;
            case "way67":
                destino = way66.transform.position;
                punto = 66;
                break;
            case "way68":
                destino = way67.transform.position;
                punto = 67;
                break;
            case "way69":
                destino = way68.transform.position;
                punto = 68;
                break;
            case "way70":
                destino = way69.transform.position;
                punto = 69;
                break;
            case "way71":
                destino = way70.transform.position;
                punto = 70;
                break;
            case "way72":
                destino = way71.transform.position;
                punto = 71;
                break;
            case "way73":
                destino = way72.transform.position;
                punto = 72;
                break;
            case "way74":
                destino = way73.transform.position;
                punto = 73;
                break;
            case "way75":
                destino = way74.transform.position;
                punto = 74;
                break;
            case "way76":
                destino = way75.transform.position;
                punto = 75;
                break;
            case "way77":
                destino = way76.transform.position;
                punto = 76;
                break;
            case "way78":
                destino = way77.transform.position;
                punto = 77;
                break;
            case "way79":
                destino = way78.transform.position;
                punto = 78;
                break;
            case "way80":
                destino = way79.transform.position;
                punto = 79;
                break;
            case "way81":
                destino = way80.transform.position;
                punto = 80;
                break;
            case "way82":
                destino = way81.transform.position;
                punto = 81;
                break;
            case "way83":
                destino = way82.transform.position;
                punto = 82;
                break;
            case "way84":
                destino = way83.transform.position;
                punto = 83;
                break;
            case "way85":
                destino = way84.transform.position;
                punto = 84;
                break;
            case "way86":
                destino = way85.transform.position;
                punto = 85;
                break;
            case "way87":
                destino = way86.transform.position;
                punto = 86;
                break;
            case "way88":
                destino = way87.transform.position;
                punto = 87;
                break;
            case "way89":
                destino = way88.transform.position;
                punto = 88;
                break;
            case "way90":
                destino = way89.transform.position;
                punto = 89;
                break;
            case "way91":
                destino = way90.transform.position;
                punto = 90;
                break;
            case "way92":
                destino = way91.transform.position;
                punto = 91;
                break;
            case "way93":
                destino = way92.transform.position;
                punto = 92;
                break;
            case "way94":
                destino = way93.transform.position;
                punto = 93;
                break;
            case "way95":
                destino = way94.transform.position;
                punto = 94;
                break;
            case "way96":
                destino = way95.transform.position;
                punto = 95;
                break;
            case "way97":
                destino = way96.transform.position;
                punto = 96;
                break;
            case "way98":
                destino = way97.transform.position;
                punto = 97;
                break;
        }
        
        // A rival crossing the finish trigger sets the shared flag global.rivalLlego.
        if (ob == "triggerLlegada")
        {
            @global.rivalLlego = true;
        }
        
        // These checks run on every trigger using the current punto. Reaching punto 1 respawns the
        // car, and reseteo recomputes its own target from Car09.mipunto, so the value set here is
        // overwritten.
        if (punto == 1)
        {
            punto = Car09.mipunto + 6;
            reseteo();
        }
        else
        {
            // The car also respawns when punto is more than four below the player's: with mipunto
            // 20, a trigger that gives punto 15 or less sends the car to way27.
            if (punto < Car09.mipunto - 4)
            {
                punto = Car09.mipunto + 7;
                reseteo();
            }
            
        }
        
    }
    
    public virtual void  Main()
    {
    }
}
