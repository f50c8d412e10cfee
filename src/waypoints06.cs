/*
 * Drives one opponent car along a chain of scene objects named way01 to way100 by setting its
 * transform directly in each physics step. Start looks up the waypoints and sets starting speeds.
 * It then picks which of three GUI markers this car owns, by how close the car is to gizmo
 * objects, and sets the first target. FixedUpdate waits for Car06.cronoFunciona, then accelerates,
 * steers toward destino, turns the wheel children, and brakes once punto reaches totalPoints.
 * OnTriggerEnter advances destino and punto as waypoint triggers are entered, and reseteo moves
 * the car back to an earlier waypoint after it stalls or overturns.
 */
using System;


[Serializable]
public class waypoints06 : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Waypoint objects looked up by name in Start. wayN becomes the target after the car enters
    /// the trigger named way(N-1), and reseteo places the car on one of them. A name absent from
    /// the scene leaves its field null, which matters only when that field is read.
    /// </summary>
    private UnityEngine.GameObject way01;
    private UnityEngine.GameObject way02;
    private UnityEngine.GameObject way03;
    private UnityEngine.GameObject way04;
    private UnityEngine.GameObject way05;
    private UnityEngine.GameObject way06;
    private UnityEngine.GameObject way07;
    private UnityEngine.GameObject way08;
    private UnityEngine.GameObject way09;
    private UnityEngine.GameObject way10;
    private UnityEngine.GameObject way11;
    private UnityEngine.GameObject way12;
    private UnityEngine.GameObject way13;
    private UnityEngine.GameObject way14;
    private UnityEngine.GameObject way15;
    private UnityEngine.GameObject way16;
    private UnityEngine.GameObject way17;
    private UnityEngine.GameObject way18;
    private UnityEngine.GameObject way19;
    private UnityEngine.GameObject way20;
    private UnityEngine.GameObject way21;
    private UnityEngine.GameObject way22;
    private UnityEngine.GameObject way23;
    private UnityEngine.GameObject way24;
    private UnityEngine.GameObject way25;
    private UnityEngine.GameObject way26;
    private UnityEngine.GameObject way27;
    private UnityEngine.GameObject way28;
    private UnityEngine.GameObject way29;
    private UnityEngine.GameObject way30;
    private UnityEngine.GameObject way31;
    private UnityEngine.GameObject way32;
    private UnityEngine.GameObject way33;
    private UnityEngine.GameObject way34;
    private UnityEngine.GameObject way35;
    private UnityEngine.GameObject way36;
    private UnityEngine.GameObject way37;
    private UnityEngine.GameObject way38;
    private UnityEngine.GameObject way39;
    private UnityEngine.GameObject way40;
    private UnityEngine.GameObject way41;
    private UnityEngine.GameObject way42;
    private UnityEngine.GameObject way43;
    private UnityEngine.GameObject way44;
    private UnityEngine.GameObject way45;
    private UnityEngine.GameObject way46;
    private UnityEngine.GameObject way47;
    private UnityEngine.GameObject way48;
    private UnityEngine.GameObject way49;
    private UnityEngine.GameObject way50;
    private UnityEngine.GameObject way51;
    private UnityEngine.GameObject way52;
    private UnityEngine.GameObject way53;
    private UnityEngine.GameObject way54;
    private UnityEngine.GameObject way55;
    private UnityEngine.GameObject way56;
    private UnityEngine.GameObject way57;
    private UnityEngine.GameObject way58;
    private UnityEngine.GameObject way59;
    private UnityEngine.GameObject way60;
    private UnityEngine.GameObject way61;
    private UnityEngine.GameObject way62;
    private UnityEngine.GameObject way63;
    private UnityEngine.GameObject way64;
    private UnityEngine.GameObject way65;
    private UnityEngine.GameObject way66;
    private UnityEngine.GameObject way67;
    private UnityEngine.GameObject way68;
    private UnityEngine.GameObject way69;
    private UnityEngine.GameObject way70;
    private UnityEngine.GameObject way71;
    private UnityEngine.GameObject way72;
    private UnityEngine.GameObject way73;
    private UnityEngine.GameObject way74;
    private UnityEngine.GameObject way75;
    private UnityEngine.GameObject way76;
    private UnityEngine.GameObject way77;
    private UnityEngine.GameObject way78;
    private UnityEngine.GameObject way79;
    private UnityEngine.GameObject way80;
    private UnityEngine.GameObject way81;
    private UnityEngine.GameObject way82;
    private UnityEngine.GameObject way83;
    private UnityEngine.GameObject way84;
    private UnityEngine.GameObject way85;
    private UnityEngine.GameObject way86;
    private UnityEngine.GameObject way87;
    private UnityEngine.GameObject way88;
    private UnityEngine.GameObject way89;
    private UnityEngine.GameObject way90;
    private UnityEngine.GameObject way91;
    private UnityEngine.GameObject way92;
    private UnityEngine.GameObject way93;
    private UnityEngine.GameObject way94;
    private UnityEngine.GameObject way95;
    private UnityEngine.GameObject way96;
    private UnityEngine.GameObject way97;
    private UnityEngine.GameObject way98;
    private UnityEngine.GameObject way99;
    private UnityEngine.GameObject way100;
    /// <summary>
    /// Number of the waypoint currently targeted, from 1 to 100. It sets the GUI marker offset, the
    /// point reseteo falls back from, and the finish check against totalPoints.
    /// </summary>
    private int punto;
    /// <summary>
    /// World position the car turns toward in each step. Start, each waypoint case in
    /// OnTriggerEnter, and reseteo always set it to the position of the waypoint whose number they
    /// store in punto.
    /// </summary>
    private UnityEngine.Vector3 destino;
    /// <summary>
    /// Fraction per second of the remaining turn toward destino, fed to Slerp. While accelerating
    /// it is recomputed as actualSpeed / 10, so the car turns more quickly as it gains speed.
    /// </summary>
    private float rotationSpeed;
    /// <summary>
    /// Top speed in units per second: 21 plus a random integer offset chosen in Start.
    /// </summary>
    private float moveSpeed;
    /// <summary>
    /// Current forward speed in units per second. The movement step multiplies it by Time.deltaTime
    /// to get the distance for that step.
    /// </summary>
    private float actualSpeed;
    /// <summary>
    /// Amount taken off actualSpeed in each physics step while braking after the last waypoint.
    /// </summary>
    private float frenada;
    /// <summary>
    /// Distance moved during the latest completed driving step. It drives the engine pitch and the
    /// wheel spin.
    /// </summary>
    private float distancia;
    /// <summary>
    /// Position at the start of the current FixedUpdate. It is compared with estadoFinal after the
    /// move to get distancia.
    /// </summary>
    private UnityEngine.Vector3 estadoInicio;
    /// <summary>
    /// Position after this step's move, the second end of the distancia measurement.
    /// </summary>
    private UnityEngine.Vector3 estadoFinal;
    /// <summary>
    /// Waypoint count. Once punto reaches it, the car stops following waypoints and brakes to a
    /// halt.
    /// </summary>
    private int totalPoints;
    /// <summary>
    /// Yaw in degrees at the end of the previous step. It is subtracted from nrotacion to get the
    /// turn made in one step, which sets the front wheel steer angle.
    /// </summary>
    private float rrotacion;
    /// <summary>
    /// Yaw in degrees after this step's turn. It is copied into rrotacion at the end of
    /// FixedUpdate.
    /// </summary>
    private float nrotacion;
    private float rposVolante;
    /// <summary>
    /// Set once the start conditions in FixedUpdate hold. It is cleared only when the car has
    /// braked to zero after the last waypoint.
    /// </summary>
    private bool moviendose;
    /// <summary>
    /// True while the car counts as upright. The roll check clears it, which halts driving and
    /// starts the tiempoReset countdown; reseteo sets it back to true.
    /// </summary>
    private bool moviendose2;
    /// <summary>
    /// Seconds spent overturned. More than 3 triggers reseteo, which sets it back to zero.
    /// </summary>
    private float tiempoReset;
    /// <summary>
    /// Which GUI marker this car moves, 1 to 3. It stays 0 when Start finds no gizmo nearby, and
    /// then no marker update ever runs for this car.
    /// </summary>
    private int yoSoyRival;
    /// <summary>
    /// Set on the first gizmo match in Start so that the later gizmo checks are skipped.
    /// </summary>
    private bool asignacion;
    /// <summary>
    /// Accumulated spin angle of the front wheels in degrees. It is kept from growing by
    /// subtracting 360 once it passes 360.
    /// </summary>
    private float anguloRot;
    /// <summary>
    /// Seconds spent below speed 1 while racing. More than 4 triggers reseteo.
    /// </summary>
    private float tiempoParado;
    /// <summary>
    /// Only moviendose2 starts true, so a new car counts as upright before Start or its first
    /// physics step runs.
    /// </summary>
    public waypoints06() 
    {
        moviendose2 = true;
    }
    /// <summary>
    /// Runs once before the first FixedUpdate. FixedUpdate depends on the waypoint fields, destino,
    /// nrotacion and rrotacion that are set here.
    /// </summary>
    public virtual  void Start()
    {
        this.way01 = UnityEngine.GameObject.Find(("way01"));
        this.way02 = UnityEngine.GameObject.Find(("way02"));
        this.way03 = UnityEngine.GameObject.Find(("way03"));
        this.way04 = UnityEngine.GameObject.Find(("way04"));
        this.way05 = UnityEngine.GameObject.Find(("way05"));
        this.way06 = UnityEngine.GameObject.Find(("way06"));
        this.way07 = UnityEngine.GameObject.Find(("way07"));
        this.way08 = UnityEngine.GameObject.Find(("way08"));
        this.way09 = UnityEngine.GameObject.Find(("way09"));
        this.way10 = UnityEngine.GameObject.Find(("way10"));
        this.way11 = UnityEngine.GameObject.Find(("way11"));
        this.way12 = UnityEngine.GameObject.Find(("way12"));
        this.way13 = UnityEngine.GameObject.Find(("way13"));
        this.way14 = UnityEngine.GameObject.Find(("way14"));
        this.way15 = UnityEngine.GameObject.Find(("way15"));
        this.way16 = UnityEngine.GameObject.Find(("way16"));
        this.way17 = UnityEngine.GameObject.Find(("way17"));
        this.way18 = UnityEngine.GameObject.Find(("way18"));
        this.way19 = UnityEngine.GameObject.Find(("way19"));
        this.way20 = UnityEngine.GameObject.Find(("way20"));
        this.way21 = UnityEngine.GameObject.Find(("way21"));
        this.way22 = UnityEngine.GameObject.Find(("way22"));
        this.way23 = UnityEngine.GameObject.Find(("way23"));
        this.way24 = UnityEngine.GameObject.Find(("way24"));
        this.way25 = UnityEngine.GameObject.Find(("way25"));
        this.way26 = UnityEngine.GameObject.Find(("way26"));
        this.way27 = UnityEngine.GameObject.Find(("way27"));
        this.way28 = UnityEngine.GameObject.Find(("way28"));
        this.way29 = UnityEngine.GameObject.Find(("way29"));
        this.way30 = UnityEngine.GameObject.Find(("way30"));
        this.way31 = UnityEngine.GameObject.Find(("way31"));
        this.way32 = UnityEngine.GameObject.Find(("way32"));
        this.way33 = UnityEngine.GameObject.Find(("way33"));
        this.way34 = UnityEngine.GameObject.Find(("way34"));
        this.way35 = UnityEngine.GameObject.Find(("way35"));
        this.way36 = UnityEngine.GameObject.Find(("way36"));
        this.way37 = UnityEngine.GameObject.Find(("way37"));
        this.way38 = UnityEngine.GameObject.Find(("way38"));
        this.way39 = UnityEngine.GameObject.Find(("way39"));
        this.way40 = UnityEngine.GameObject.Find(("way40"));
        this.way41 = UnityEngine.GameObject.Find(("way41"));
        this.way42 = UnityEngine.GameObject.Find(("way42"));
        this.way43 = UnityEngine.GameObject.Find(("way43"));
        this.way44 = UnityEngine.GameObject.Find(("way44"));
        this.way45 = UnityEngine.GameObject.Find(("way45"));
        this.way46 = UnityEngine.GameObject.Find(("way46"));
        this.way47 = UnityEngine.GameObject.Find(("way47"));
        this.way48 = UnityEngine.GameObject.Find(("way48"));
        this.way49 = UnityEngine.GameObject.Find(("way49"));
        this.way50 = UnityEngine.GameObject.Find(("way50"));
        this.way51 = UnityEngine.GameObject.Find(("way51"));
        this.way52 = UnityEngine.GameObject.Find(("way52"));
        this.way53 = UnityEngine.GameObject.Find(("way53"));
        this.way54 = UnityEngine.GameObject.Find(("way54"));
        this.way55 = UnityEngine.GameObject.Find(("way55"));
        this.way56 = UnityEngine.GameObject.Find(("way56"));
        this.way57 = UnityEngine.GameObject.Find(("way57"));
        this.way58 = UnityEngine.GameObject.Find(("way58"));
        this.way59 = UnityEngine.GameObject.Find(("way59"));
        this.way60 = UnityEngine.GameObject.Find(("way60"));
        this.way61 = UnityEngine.GameObject.Find(("way61"));
        this.way62 = UnityEngine.GameObject.Find(("way62"));
        this.way63 = UnityEngine.GameObject.Find(("way63"));
        this.way64 = UnityEngine.GameObject.Find(("way64"));
        this.way65 = UnityEngine.GameObject.Find(("way65"));
        this.way66 = UnityEngine.GameObject.Find(("way66"));
        this.way67 = UnityEngine.GameObject.Find(("way67"));
        this.way68 = UnityEngine.GameObject.Find(("way68"));
        this.way69 = UnityEngine.GameObject.Find(("way69"));
        this.way70 = UnityEngine.GameObject.Find(("way70"));
        this.way71 = UnityEngine.GameObject.Find(("way71"));
        this.way72 = UnityEngine.GameObject.Find(("way72"));
        this.way73 = UnityEngine.GameObject.Find(("way73"));
        this.way74 = UnityEngine.GameObject.Find(("way74"));
        this.way75 = UnityEngine.GameObject.Find(("way75"));
        this.way76 = UnityEngine.GameObject.Find(("way76"));
        this.way77 = UnityEngine.GameObject.Find(("way77"));
        this.way78 = UnityEngine.GameObject.Find(("way78"));
        this.way79 = UnityEngine.GameObject.Find(("way79"));
        this.way80 = UnityEngine.GameObject.Find(("way80"));
        this.way81 = UnityEngine.GameObject.Find(("way81"));
        this.way82 = UnityEngine.GameObject.Find(("way82"));
        this.way83 = UnityEngine.GameObject.Find(("way83"));
        this.way84 = UnityEngine.GameObject.Find(("way84"));
        this.way85 = UnityEngine.GameObject.Find(("way85"));
        this.way86 = UnityEngine.GameObject.Find(("way86"));
        this.way87 = UnityEngine.GameObject.Find(("way87"));
        this.way88 = UnityEngine.GameObject.Find(("way88"));
        this.way89 = UnityEngine.GameObject.Find(("way89"));
        this.way90 = UnityEngine.GameObject.Find(("way90"));
        this.way91 = UnityEngine.GameObject.Find(("way91"));
        this.way92 = UnityEngine.GameObject.Find(("way92"));
        this.way93 = UnityEngine.GameObject.Find(("way93"));
        this.way94 = UnityEngine.GameObject.Find(("way94"));
        this.way95 = UnityEngine.GameObject.Find(("way95"));
        this.way96 = UnityEngine.GameObject.Find(("way96"));
        this.way97 = UnityEngine.GameObject.Find(("way97"));
        this.way98 = UnityEngine.GameObject.Find(("way98"));
        this.way99 = UnityEngine.GameObject.Find(("way99"));
        this.way100 = UnityEngine.GameObject.Find(("way100"));
        this.anguloRot = 0;
        // Clears the shared arrival flag, so it reads false until some car enters triggerLlegada.
        @global.rivalLlego = false;
        this.moveSpeed = 21;
        this.frenada = 1.2f;
        // Default target is way03 with punto 3. The gizmo checks below may replace both.
        this.destino = this.way03.transform.position;
        this.punto = 3;
        this.totalPoints = 100;
        this.tiempoParado = 0;
        // Random.Range with two int arguments excludes the upper bound. The offset is therefore
        // -2, -1, 0 or 1, and moveSpeed ends up between 19 and 22.
        this.moveSpeed = (float)((double)this.moveSpeed + UnityEngine.Random.Range(-2, 2));
        // First turning rate, taken from the top speed. FixedUpdate overwrites it from actualSpeed
        // as soon as the car accelerates on the ground.
        this.rotationSpeed = (float)((float)this.moveSpeed / 10);
        // Both yaw fields start from the current heading, so the first measured steering turn is
        // zero and the front wheels start straight.
        this.nrotacion = (float)((UnityEngine.Component)this).transform.rotation.eulerAngles.y;
        this.rrotacion = this.nrotacion;
        this.rposVolante = 0;
        this.tiempoReset = 0;
        // Speed starts at zero, so the car stays where it was placed until FixedUpdate starts it
        // and it accelerates.
        this.actualSpeed = 0;
        this.asignacion = false;
        ((UnityEngine.Component)this).transform.position = ((UnityEngine.Component)this).transform.position + ((UnityEngine.Component)this).transform.forward * this.actualSpeed * UnityEngine.Time.deltaTime;
        float distanciaGizmo;
        // The gizmo within 2 units of the spawn point decides this car's marker slot and first
        // waypoint. The checks run in the order 1, 2, 3 and the first match wins.
        distanciaGizmo = UnityEngine.Vector3.Distance(((UnityEngine.Component)this).transform.position, UnityEngine.GameObject.Find("gizmoRival01").transform.position);
        if ((double)distanciaGizmo < 2)
        {
            this.yoSoyRival = 1;
            // Cars on gizmo 1 or 2 start toward way02 with punto 2.
            this.destino = this.way02.transform.position;
            this.punto = 2;
            float posicion1;
            // Marker x grows linearly with punto. For punto 2 it is 0.83 + 1 × 0.0015463918 =
            // 0.8315463918. reseteo and OnTriggerEnter repeat the same formula.
            posicion1 = 0.83f + (this.punto - 1) * 0.0015463918f;
            UnityEngine.Vector3 marcador1;
            // Only x is replaced. The marker keeps its y and z because the whole position is read,
            // edited and written back.
            marcador1 = UnityEngine.GameObject.Find("GUIrival1").transform.position;
            marcador1.x = posicion1;
            UnityEngine.GameObject.Find("GUIrival1").transform.position = marcador1;
            this.asignacion = true;
        }
        // Skipped when gizmo 1 already matched.
        if (!this.asignacion)
        {
            distanciaGizmo = UnityEngine.Vector3.Distance(((UnityEngine.Component)this).transform.position, UnityEngine.GameObject.Find("gizmoRival02").transform.position);
            if ((double)distanciaGizmo < 2)
            {
                this.yoSoyRival = 2;
                this.destino = this.way02.transform.position;
                this.punto = 2;
                float posicion2;
                posicion2 = 0.83f + (this.punto - 1) * 0.0015463918f;
                UnityEngine.Vector3 marcador2;
                marcador2 = UnityEngine.GameObject.Find("GUIrival2").transform.position;
                marcador2.x = posicion2;
                UnityEngine.GameObject.Find("GUIrival2").transform.position = marcador2;
                this.asignacion = true;
            }
        }
        // Skipped when gizmo 1 or 2 already matched.
        if (!this.asignacion)
        {
            distanciaGizmo = UnityEngine.Vector3.Distance(((UnityEngine.Component)this).transform.position, UnityEngine.GameObject.Find("gizmoRival03").transform.position);
            if ((double)distanciaGizmo < 2)
            {
                this.yoSoyRival = 3;
                // The car on gizmo 3 keeps way03 and punto 3, so its marker starts one step
                // further along than the other two.
                this.destino = this.way03.transform.position;
                this.punto = 3;
                float posicion3;
                posicion3 = 0.83f + (this.punto - 1) * 0.0015463918f;
                UnityEngine.Vector3 marcador3;
                marcador3 = UnityEngine.GameObject.Find("GUIrival3").transform.position;
                marcador3.x = posicion3;
                UnityEngine.GameObject.Find("GUIrival3").transform.position = marcador3;
                this.asignacion = true;
            }
        }
    }
    
    /// <summary>
    /// Runs every physics step. It checks the start conditions, then either drives toward destino
    /// or brakes after the last waypoint, and counts down to reseteo while overturned. It ends by
    /// storing the current yaw in rrotacion so the next step can measure how far the car turned.
    /// </summary>
    public virtual  void FixedUpdate()
    {
        // Starts the car when Car06.cronoFunciona is true and Car06.controlCLenta is false,
        // provided it is upright and not finished. moviendose is set at the same time, so
        // audio.Play runs only on this transition and not in every step.
        if (Car06.cronoFunciona && !this.moviendose && this.moviendose2  ==  true && !Car06.controlCLenta && this.punto < this.totalPoints)
        {
            this.moviendose = true;
            ((UnityEngine.Component)this).audio.Play();
        }
        UnityEngine.Vector3 giro;
        // giro and angulosRueda start at zero in each step and get filled only in the driving
        // branch.
        giro = new UnityEngine.Vector3();
        UnityEngine.Vector3 angulosRueda;
        angulosRueda = new UnityEngine.Vector3();
        // Captured before any movement, so distancia below measures only this step.
        this.estadoInicio = ((UnityEngine.Component)this).transform.position;
        if (this.moviendose && this.moviendose2 )
        {
            // Braking branch: speed drops by frenada in each step while the car keeps moving
            // forward. From 20 with frenada 1.2 it takes 17 steps to reach zero or below. Audio
            // then stops and moviendose is cleared, and the start check never passes again because
            // punto is no longer below totalPoints.
            if ((int)this.punto >= (int)this.totalPoints)
            {
                this.actualSpeed = (float)((double)this.actualSpeed - (double)this.frenada);
                ((UnityEngine.Component)this).transform.position = ((UnityEngine.Component)this).transform.position + ((UnityEngine.Component)this).transform.forward * this.actualSpeed * UnityEngine.Time.deltaTime;
                if ((float)this.actualSpeed <= 0)
                {
                    this.actualSpeed = 0;
                    ((UnityEngine.Component)this).audio.Stop();
                    this.moviendose = false;
                }
            }
            if ((int)this.punto < (int)this.totalPoints)
            {
                // Stall watchdog: time spent below speed 1 accumulates, and any step at speed 1 or
                // above sets it back to zero. After more than 4 seconds, reseteo moves the car
                // back.
                if ((double)this.actualSpeed < 1)
                {
                    this.tiempoParado = (float)((double)this.tiempoParado + UnityEngine.Time.deltaTime);
                    if ((double)this.tiempoParado > 4)
                    {
                        this.reseteo();
                        this.tiempoParado = 0;
                    }
                }
                else
                {
                    this.tiempoParado = 0;
                }
                UnityEngine.RaycastHit golpe;
                golpe = new UnityEngine.RaycastHit();
                System.Boolean enElAire;
                enElAire = (bool)false;
                float minimo;
                minimo = (float)0;
                // Ground check: a ray cast straight down for 0.8 units from the child named
                // sombra. A miss counts as airborne. The pitch is then set to 1.4 and speed drops
                // by 0.25 per step, but never below minimo, which is 0.
                if (!(UnityEngine.Physics.Raycast(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find(("sombra"))).transform.position, -UnityEngine.Vector3.up, out golpe, (float)0.8f)))
                {
                    enElAire = (bool)true;
                    ((UnityEngine.Component)this).audio.pitch = (float)1.4f;
                    if ((double)this.actualSpeed > minimo)
                    {
                        this.actualSpeed = (float)((double)this.actualSpeed - (double)0.25f);
                        if ((double)this.actualSpeed < minimo)
                        {
                            this.actualSpeed = minimo;
                        }
                    }
                }
                // The car accelerates only on the ground, by 0.5 per step, until it reaches
                // moveSpeed. From 0 it takes 40 steps to reach 20, or 38 steps to reach 19.
                // rotationSpeed follows the speed, so turning is gentler at low speed.
                if ((double)this.actualSpeed < (double)this.moveSpeed && !(enElAire))
                {
                    this.actualSpeed = (float)((double)this.actualSpeed + 0.5f);
                    this.rotationSpeed = (float)((float)this.actualSpeed / 10);
                }
                float paso;
                paso = (float)0;
                // The Slerp fraction for this step. actualSpeed 20 gives rotationSpeed 2, and with
                // a 0.02 s step paso is 0.04, so the car turns 4% of the way toward destino.
                // Rotation changes first and the move uses the new forward vector, so the car
                // advances in the direction it just turned to.
                paso = (float)((double)this.rotationSpeed * UnityEngine.Time.deltaTime);
                ((UnityEngine.Component)this).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component)this).transform.rotation, UnityEngine.Quaternion.LookRotation(this.destino - ((UnityEngine.Component)this).transform.position), paso);
                ((UnityEngine.Component)this).transform.position = ((UnityEngine.Component)this).transform.position + ((UnityEngine.Component)this).transform.forward * this.actualSpeed * UnityEngine.Time.deltaTime;
                // Steer angle for the front wheels from this step's yaw change. The difference
                // from rrotacion is rounded to two decimals and multiplied by 30. A turn of 1.234
                // degrees gives 1.23 × 30 = 36.9, later clamped to 30. A turn of 0.3 gives 9.
                angulosRueda = ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild(("rueda1"))).transform.localEulerAngles;
                this.nrotacion = (float)((UnityEngine.Component)this).transform.rotation.eulerAngles.y;
                angulosRueda.y = (float)(UnityEngine.Mathf.Round((this.nrotacion - this.rrotacion) * 100) / 100);
                angulosRueda.y = (float)(angulosRueda.y * 30);
                // A steer value beyond 10 either way, meaning more than about a third of a degree
                // of turn in one step, costs 0.3 speed in that step. The limit of 0 still applies.
                if ((double)UnityEngine.Mathf.Abs(angulosRueda.y) > 10)
                {
                    this.actualSpeed = (float)((double)this.actualSpeed - (double)0.3f);
                    if ((double)this.actualSpeed < minimo)
                    {
                        this.actualSpeed = minimo;
                    }
                }
                float tono;
                // On the ground, engine pitch is three times distancia, capped at 1.4. distancia
                // is recomputed further down, so this reads the previous step's distance. For
                // example, 0.3 units moved gives pitch 0.9.
                if (!(enElAire))
                {
                    tono = (float)((float)this.distancia * 3);
                    if ((double)tono > 1.4f)
                    {
                        tono = (float)1.4f;
                    }
                    ((UnityEngine.Component)this).audio.pitch = tono;
                }
                // The clamp to ±30 comes after the slowdown check, so that check sees the
                // unclamped value.
                if ((double)angulosRueda.y > 30)
                {
                    angulosRueda.y = (float)30;
                }
                if ((double)angulosRueda.y < -30)
                {
                    angulosRueda.y = (float)-30;
                }
                this.estadoFinal = ((UnityEngine.Component)this).transform.position;
                // distancia runs from estadoInicio to the position after this step's move,
                // including any rotation-driven change of direction.
                this.distancia = UnityEngine.Vector3.Distance(this.estadoInicio, this.estadoFinal);
                // The rear wheels spin about their local x axis by 2 × distancia × 57.29578
                // degrees per step. For example, 0.4 units gives about 45.8 degrees.
                giro = UnityEngine.Vector3.right * (2 * (float)this.distancia * 57.29578f);
                ((UnityEngine.Component)((UnityEngine.Component)this).transform.Find(("rueda3"))).transform.Rotate(giro);
                ((UnityEngine.Component)((UnityEngine.Component)this).transform.Find(("rueda4"))).transform.Rotate(giro);
                // The same spin is added into anguloRot because the front wheel angles are set
                // absolutely and not with Rotate. A single subtraction wraps it, so 370 becomes
                // 10.
                this.anguloRot = (float)((double)this.anguloRot + (double)giro.x);
                if ((double)this.anguloRot > 360)
                {
                    this.anguloRot = (float)((double)this.anguloRot - 360);
                }
                // The front wheels get absolute local angles: spin from anguloRot, steer from the
                // clamped value, and 0 for z.
                angulosRueda = new UnityEngine.Vector3((float)this.anguloRot, (float)angulosRueda.y, (float)0);
                ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild(("rueda1"))).transform.localEulerAngles = angulosRueda;
                ((UnityEngine.Component)((UnityEngine.Component)this).transform.FindChild(("rueda2"))).transform.localEulerAngles = angulosRueda;
                // Roll check: a local z angle strictly between 80 and 280 degrees counts as
                // overturned and clears moviendose2. Angles near 0 or 360 count as upright.
                if ((double)((UnityEngine.Component)this).transform.localEulerAngles.z > 80)
                {
                    if ((double)((UnityEngine.Component)this).transform.localEulerAngles.z < 280)
                    {
                        this.moviendose2  = (bool)false;
                    }
                }
            }
        }
        // While overturned, speed is held at 0 and tiempoReset grows. After more than 3 seconds,
        // reseteo restores the car.
        if (!(this.moviendose2 ))
        {
            this.actualSpeed = 0;
            this.tiempoReset = (float)((double)this.tiempoReset + UnityEngine.Time.deltaTime);
            angulosRueda.y = 0;
            if ((double)this.tiempoReset > 3)
            {
                this.reseteo();
            }
        }
        // Runs in every step, even when the car is idle. nrotacion changes only while driving, so
        // after an idle spell the next turn is measured from the last driving heading.
        this.rrotacion = this.nrotacion;
    }
    
    /// <summary>
    /// Picks a waypoint behind the car and places the car on it with that waypoint's rotation and
    /// zeroed Rigidbody velocities. It also resets speed, both timers and the upright flag.
    /// FixedUpdate calls it after a stall of more than 4 seconds or after more than 3 seconds
    /// overturned.
    /// </summary>
    public virtual  void reseteo()
    {
        UnityEngine.Transform way;
        way = null;
        int nuevo;
        nuevo = (int)0;
        // The target depends on Car06.mipunto. When punto is below it or more than 5 ahead of it,
        // the car goes back 2 from punto; otherwise it goes back 2 from mipunto. With mipunto 12:
        // punto 10 gives 8, punto 20 gives 18, and punto 15 or 17 gives 10.
        if ((int)this.punto < (int)Car06.mipunto)
        {
            nuevo = (int)((int)this.punto - 2);
        }
        else
        {
            if ((int)this.punto > (int)Car06.mipunto + 5)
            {
                nuevo = (int)((int)this.punto - 2);
            }
            else
            {
                nuevo = (int)((int)Car06.mipunto - 2);
            }
        }
        // Results below 2 become 1, so the car never lands before way01. For example, punto 3 with
        // mipunto 5 gives 1 - 1 = 0, which becomes 1.
        if ((int)nuevo < 2)
        {
            nuevo = (int)1;
        }
        int indice;
        indice = (int)nuevo;
        // Maps the number to its waypoint field. Only the values 1 to 100 have a branch.
        if (indice == 1) way = this.way01.transform;
        else if (indice == 2) way = this.way02.transform;
        else if (indice == 3) way = this.way03.transform;
        else if (indice == 4) way = this.way04.transform;
        else if (indice == 5) way = this.way05.transform;
        else if (indice == 6) way = this.way06.transform;
        else if (indice == 7) way = this.way07.transform;
        else if (indice == 8) way = this.way08.transform;
        else if (indice == 9) way = this.way09.transform;
        else if (indice == 10) way = this.way10.transform;
        else if (indice == 11) way = this.way11.transform;
        else if (indice == 12) way = this.way12.transform;
        else if (indice == 13) way = this.way13.transform;
        else if (indice == 14) way = this.way14.transform;
        else if (indice == 15) way = this.way15.transform;
        else if (indice == 16) way = this.way16.transform;
        else if (indice == 17) way = this.way17.transform;
        else if (indice == 18) way = this.way18.transform;
        else if (indice == 19) way = this.way19.transform;
        else if (indice == 20) way = this.way20.transform;
        else if (indice == 21) way = this.way21.transform;
        else if (indice == 22) way = this.way22.transform;
        else if (indice == 23) way = this.way23.transform;
        else if (indice == 24) way = this.way24.transform;
        else if (indice == 25) way = this.way25.transform;
        else if (indice == 26) way = this.way26.transform;
        else if (indice == 27) way = this.way27.transform;
        else if (indice == 28) way = this.way28.transform;
        else if (indice == 29) way = this.way29.transform;
        else if (indice == 30) way = this.way30.transform;
        else if (indice == 31) way = this.way31.transform;
        else if (indice == 32) way = this.way32.transform;
        else if (indice == 33) way = this.way33.transform;
        else if (indice == 34) way = this.way34.transform;
        else if (indice == 35) way = this.way35.transform;
        else if (indice == 36) way = this.way36.transform;
        else if (indice == 37) way = this.way37.transform;
        else if (indice == 38) way = this.way38.transform;
        else if (indice == 39) way = this.way39.transform;
        else if (indice == 40) way = this.way40.transform;
        else if (indice == 41) way = this.way41.transform;
        else if (indice == 42) way = this.way42.transform;
        else if (indice == 43) way = this.way43.transform;
        else if (indice == 44) way = this.way44.transform;
        else if (indice == 45) way = this.way45.transform;
        else if (indice == 46) way = this.way46.transform;
        else if (indice == 47) way = this.way47.transform;
        else if (indice == 48) way = this.way48.transform;
        else if (indice == 49) way = this.way49.transform;
        else if (indice == 50) way = this.way50.transform;
        else if (indice == 51) way = this.way51.transform;
        else if (indice == 52) way = this.way52.transform;
        else if (indice == 53) way = this.way53.transform;
        else if (indice == 54) way = this.way54.transform;
        else if (indice == 55) way = this.way55.transform;
        else if (indice == 56) way = this.way56.transform;
        else if (indice == 57) way = this.way57.transform;
        else if (indice == 58) way = this.way58.transform;
        else if (indice == 59) way = this.way59.transform;
        else if (indice == 60) way = this.way60.transform;
        else if (indice == 61) way = this.way61.transform;
        else if (indice == 62) way = this.way62.transform;
        else if (indice == 63) way = this.way63.transform;
        else if (indice == 64) way = this.way64.transform;
        else if (indice == 65) way = this.way65.transform;
        else if (indice == 66) way = this.way66.transform;
        else if (indice == 67) way = this.way67.transform;
        else if (indice == 68) way = this.way68.transform;
        else if (indice == 69) way = this.way69.transform;
        else if (indice == 70) way = this.way70.transform;
        else if (indice == 71) way = this.way71.transform;
        else if (indice == 72) way = this.way72.transform;
        else if (indice == 73) way = this.way73.transform;
        else if (indice == 74) way = this.way74.transform;
        else if (indice == 75) way = this.way75.transform;
        else if (indice == 76) way = this.way76.transform;
        else if (indice == 77) way = this.way77.transform;
        else if (indice == 78) way = this.way78.transform;
        else if (indice == 79) way = this.way79.transform;
        else if (indice == 80) way = this.way80.transform;
        else if (indice == 81) way = this.way81.transform;
        else if (indice == 82) way = this.way82.transform;
        else if (indice == 83) way = this.way83.transform;
        else if (indice == 84) way = this.way84.transform;
        else if (indice == 85) way = this.way85.transform;
        else if (indice == 86) way = this.way86.transform;
        else if (indice == 87) way = this.way87.transform;
        else if (indice == 88) way = this.way88.transform;
        else if (indice == 89) way = this.way89.transform;
        else if (indice == 90) way = this.way90.transform;
        else if (indice == 91) way = this.way91.transform;
        else if (indice == 92) way = this.way92.transform;
        else if (indice == 93) way = this.way93.transform;
        else if (indice == 94) way = this.way94.transform;
        else if (indice == 95) way = this.way95.transform;
        else if (indice == 96) way = this.way96.transform;
        else if (indice == 97) way = this.way97.transform;
        else if (indice == 98) way = this.way98.transform;
        else if (indice == 99) way = this.way99.transform;
        else if (indice == 100) way = this.way100.transform;
        // destino is set to the waypoint the car is placed on, not the next one. It moves on only
        // when OnTriggerEnter reports a waypoint name. The position, rotation and zeroed
        // velocities that follow stop any motion left over from the stall or roll.
        this.destino = way.position;
        ((UnityEngine.Component)this).audio.Play();
        ((UnityEngine.Component)this).transform.position = this.destino;
        ((UnityEngine.Component)this).transform.rotation = way.rotation;
        ((UnityEngine.Component)this).rigidbody.velocity = UnityEngine.Vector3.zero;
        ((UnityEngine.Component)this).rigidbody.angularVelocity = UnityEngine.Vector3.zero;
        // The car is upright again and starts from rest. Both timers are cleared so neither
        // watchdog fires again right away.
        this.moviendose2  = (bool)true;
        this.actualSpeed = 0;
        this.tiempoReset = 0;
        this.tiempoParado = 0;
        // The heading baseline comes from the waypoint, so the next steer value measures the turn
        // from the new rotation and not from the heading before the move.
        this.rrotacion = way.rotation.eulerAngles.y;
        // punto is updated before the marker code below, so the marker shows the waypoint the car
        // was moved to.
        this.punto = (int)nuevo;
        float posicion1;
        UnityEngine.Vector3 marcador1;
        float posicion2;
        UnityEngine.Vector3 marcador2;
        float posicion3;
        UnityEngine.Vector3 marcador3;
        // Same marker formula as in Start. For example, nuevo 8 gives 0.83 + 7 × 0.0015463918 =
        // 0.8408247426.
        if ((int)this.yoSoyRival == (int)1)
        {
            posicion1 = 0.83f + (this.punto - 1) * 0.0015463918f;
            marcador1 = UnityEngine.GameObject.Find("GUIrival1").transform.position;
            marcador1.x = posicion1;
            UnityEngine.GameObject.Find("GUIrival1").transform.position = marcador1;
        }
        if ((int)this.yoSoyRival == (int)2)
        {
            posicion2 = 0.83f + (this.punto - 1) * 0.0015463918f;
            marcador2 = UnityEngine.GameObject.Find("GUIrival2").transform.position;
            marcador2.x = posicion2;
            UnityEngine.GameObject.Find("GUIrival2").transform.position = marcador2;
        }
        if ((int)this.yoSoyRival == (int)3)
        {
            posicion3 = 0.83f + (this.punto - 1) * 0.0015463918f;
            marcador3 = UnityEngine.GameObject.Find("GUIrival3").transform.position;
            marcador3.x = posicion3;
            UnityEngine.GameObject.Find("GUIrival3").transform.position = marcador3;
        }
    }
    
    /// <summary>
    /// Advances the car along the chain when it enters a trigger, keyed on the other object's name.
    /// It then refreshes this car's GUI marker and raises the shared arrival flag for
    /// triggerLlegada.
    /// </summary>
    public virtual  void OnTriggerEnter(UnityEngine.Collider disparador)
    {
        System.String nom;
        nom = null;
        // Matching uses the exact name. Any other name leaves destino and punto unchanged,
        // although the marker update below still runs with the current punto.
        nom = (string)((UnityEngine.Component)disparador).gameObject.name;
        switch (nom)
        {
            // Each wayN case sets the target to the next waypoint and punto to N+1, whatever punto
            // was before. Entering an earlier waypoint again therefore moves punto backwards.
            case ("way01"):
            {
                this.destino = this.way02.transform.position;
                this.punto = 2;
                break;
            }
            case ("way02"):
            {
                this.destino = this.way03.transform.position;
                this.punto = 3;
                break;
            }
            case ("way03"):
            {
                this.destino = this.way04.transform.position;
                this.punto = 4;
                break;
            }
            case ("way04"):
            {
                this.destino = this.way05.transform.position;
                this.punto = 5;
                break;
            }
            case ("way05"):
            {
                this.destino = this.way06.transform.position;
                this.punto = 6;
                break;
            }
            case ("way06"):
            {
                this.destino = this.way07.transform.position;
                this.punto = 7;
                break;
            }
            case ("way07"):
            {
                this.destino = this.way08.transform.position;
                this.punto = 8;
                break;
            }
            case ("way08"):
            {
                this.destino = this.way09.transform.position;
                this.punto = 9;
                break;
            }
            case ("way09"):
            {
                this.destino = this.way10.transform.position;
                this.punto = 10;
                break;
            }
            case ("way10"):
            {
                this.destino = this.way11.transform.position;
                this.punto = 11;
                break;
            }
            case ("way11"):
            {
                this.destino = this.way12.transform.position;
                this.punto = 12;
                break;
            }
            case ("way12"):
            {
                this.destino = this.way13.transform.position;
                this.punto = 13;
                break;
            }
            case ("way13"):
            {
                this.destino = this.way14.transform.position;
                this.punto = 14;
                break;
            }
            case ("way14"):
            {
                this.destino = this.way15.transform.position;
                this.punto = 15;
                break;
            }
            case ("way15"):
            {
                this.destino = this.way16.transform.position;
                this.punto = 16;
                break;
            }
            case ("way16"):
            {
                this.destino = this.way17.transform.position;
                this.punto = 17;
                break;
            }
            case ("way17"):
            {
                this.destino = this.way18.transform.position;
                this.punto = 18;
                break;
            }
            case ("way18"):
            {
                this.destino = this.way19.transform.position;
                this.punto = 19;
                break;
            }
            case ("way19"):
            {
                this.destino = this.way20.transform.position;
                this.punto = 20;
                break;
            }
            case ("way20"):
            {
                this.destino = this.way21.transform.position;
                this.punto = 21;
                break;
            }
            case ("way21"):
            {
                this.destino = this.way22.transform.position;
                this.punto = 22;
                break;
            }
            case ("way22"):
            {
                this.destino = this.way23.transform.position;
                this.punto = 23;
                break;
            }
            case ("way23"):
            {
                this.destino = this.way24.transform.position;
                this.punto = 24;
                break;
            }
            case ("way24"):
            {
                this.destino = this.way25.transform.position;
                this.punto = 25;
                break;
            }
            case ("way25"):
            {
                this.destino = this.way26.transform.position;
                this.punto = 26;
                break;
            }
            case ("way26"):
            {
                this.destino = this.way27.transform.position;
                this.punto = 27;
                break;
            }
            case ("way27"):
            {
                this.destino = this.way28.transform.position;
                this.punto = 28;
                break;
            }
            case ("way28"):
            {
                this.destino = this.way29.transform.position;
                this.punto = 29;
                break;
            }
            case ("way29"):
            {
                this.destino = this.way30.transform.position;
                this.punto = 30;
                break;
            }
            case ("way30"):
            {
                this.destino = this.way31.transform.position;
                this.punto = 31;
                break;
            }
            case ("way31"):
            {
                this.destino = this.way32.transform.position;
                this.punto = 32;
                break;
            }
            case ("way32"):
            {
                this.destino = this.way33.transform.position;
                this.punto = 33;
                break;
            }
            case ("way33"):
            {
                this.destino = this.way34.transform.position;
                this.punto = 34;
                break;
            }
            case ("way34"):
            {
                this.destino = this.way35.transform.position;
                this.punto = 35;
                break;
            }
            case ("way35"):
            {
                this.destino = this.way36.transform.position;
                this.punto = 36;
                break;
            }
            case ("way36"):
            {
                this.destino = this.way37.transform.position;
                this.punto = 37;
                break;
            }
            case ("way37"):
            {
                this.destino = this.way38.transform.position;
                this.punto = 38;
                break;
            }
            case ("way38"):
            {
                this.destino = this.way39.transform.position;
                this.punto = 39;
                break;
            }
            case ("way39"):
            {
                this.destino = this.way40.transform.position;
                this.punto = 40;
                break;
            }
            case ("way40"):
            {
                this.destino = this.way41.transform.position;
                this.punto = 41;
                break;
            }
            case ("way41"):
            {
                this.destino = this.way42.transform.position;
                this.punto = 42;
                break;
            }
            case ("way42"):
            {
                this.destino = this.way43.transform.position;
                this.punto = 43;
                break;
            }
            case ("way43"):
            {
                this.destino = this.way44.transform.position;
                this.punto = 44;
                break;
            }
            case ("way44"):
            {
                this.destino = this.way45.transform.position;
                this.punto = 45;
                break;
            }
            case ("way45"):
            {
                this.destino = this.way46.transform.position;
                this.punto = 46;
                break;
            }
            case ("way46"):
            {
                this.destino = this.way47.transform.position;
                this.punto = 47;
                break;
            }
            case ("way47"):
            {
                this.destino = this.way48.transform.position;
                this.punto = 48;
                break;
            }
            case ("way48"):
            {
                this.destino = this.way49.transform.position;
                this.punto = 49;
                break;
            }
            case ("way49"):
            {
                this.destino = this.way50.transform.position;
                this.punto = 50;
                break;
            }
            case ("way50"):
            {
                this.destino = this.way51.transform.position;
                this.punto = 51;
                break;
            }
            case ("way51"):
            {
                this.destino = this.way52.transform.position;
                this.punto = 52;
                break;
            }
            case ("way52"):
            {
                this.destino = this.way53.transform.position;
                this.punto = 53;
                break;
            }
            case ("way53"):
            {
                this.destino = this.way54.transform.position;
                this.punto = 54;
                break;
            }
            case ("way54"):
            {
                this.destino = this.way55.transform.position;
                this.punto = 55;
                break;
            }
            case ("way55"):
            {
                this.destino = this.way56.transform.position;
                this.punto = 56;
                break;
            }
            case ("way56"):
            {
                this.destino = this.way57.transform.position;
                this.punto = 57;
                break;
            }
            case ("way57"):
            {
                this.destino = this.way58.transform.position;
                this.punto = 58;
                break;
            }
            case ("way58"):
            {
                this.destino = this.way59.transform.position;
                this.punto = 59;
                break;
            }
            case ("way59"):
            {
                this.destino = this.way60.transform.position;
                this.punto = 60;
                break;
            }
            case ("way60"):
            {
                this.destino = this.way61.transform.position;
                this.punto = 61;
                break;
            }
            case ("way61"):
            {
                this.destino = this.way62.transform.position;
                this.punto = 62;
                break;
            }
            case ("way62"):
            {
                this.destino = this.way63.transform.position;
                this.punto = 63;
                break;
            }
            case ("way63"):
            {
                this.destino = this.way64.transform.position;
                this.punto = 64;
                break;
            }
            case ("way64"):
            {
                this.destino = this.way65.transform.position;
                this.punto = 65;
                break;
            }
            case ("way65"):
            {
                this.destino = this.way66.transform.position;
                this.punto = 66;
                break;
            }
            case ("way66"):
            {
                this.destino = this.way67.transform.position;
                this.punto = 67;
                break;
            }
            case ("way67"):
            {
                this.destino = this.way68.transform.position;
                this.punto = 68;
                break;
            }
            case ("way68"):
            {
                this.destino = this.way69.transform.position;
                this.punto = 69;
                break;
            }
            case ("way69"):
            {
                this.destino = this.way70.transform.position;
                this.punto = 70;
                break;
            }
            case ("way70"):
            {
                this.destino = this.way71.transform.position;
                this.punto = 71;
                break;
            }
            case ("way71"):
            {
                this.destino = this.way72.transform.position;
                this.punto = 72;
                break;
            }
            case ("way72"):
            {
                this.destino = this.way73.transform.position;
                this.punto = 73;
                break;
            }
            case ("way73"):
            {
                this.destino = this.way74.transform.position;
                this.punto = 74;
                break;
            }
            case ("way74"):
            {
                this.destino = this.way75.transform.position;
                this.punto = 75;
                break;
            }
            case ("way75"):
            {
                this.destino = this.way76.transform.position;
                this.punto = 76;
                break;
            }
            case ("way76"):
            {
                this.destino = this.way77.transform.position;
                this.punto = 77;
                break;
            }
            case ("way77"):
            {
                this.destino = this.way78.transform.position;
                this.punto = 78;
                break;
            }
            case ("way78"):
            {
                this.destino = this.way79.transform.position;
                this.punto = 79;
                break;
            }
            case ("way79"):
            {
                this.destino = this.way80.transform.position;
                this.punto = 80;
                break;
            }
            case ("way80"):
            {
                this.destino = this.way81.transform.position;
                this.punto = 81;
                break;
            }
            case ("way81"):
            {
                this.destino = this.way82.transform.position;
                this.punto = 82;
                break;
            }
            case ("way82"):
            {
                this.destino = this.way83.transform.position;
                this.punto = 83;
                break;
            }
            case ("way83"):
            {
                this.destino = this.way84.transform.position;
                this.punto = 84;
                break;
            }
            case ("way84"):
            {
                this.destino = this.way85.transform.position;
                this.punto = 85;
                break;
            }
            case ("way85"):
            {
                this.destino = this.way86.transform.position;
                this.punto = 86;
                break;
            }
            case ("way86"):
            {
                this.destino = this.way87.transform.position;
                this.punto = 87;
                break;
            }
            case ("way87"):
            {
                this.destino = this.way88.transform.position;
                this.punto = 88;
                break;
            }
            case ("way88"):
            {
                this.destino = this.way89.transform.position;
                this.punto = 89;
                break;
            }
            case ("way89"):
            {
                this.destino = this.way90.transform.position;
                this.punto = 90;
                break;
            }
            case ("way90"):
            {
                this.destino = this.way91.transform.position;
                this.punto = 91;
                break;
            }
            case ("way91"):
            {
                this.destino = this.way92.transform.position;
                this.punto = 92;
                break;
            }
            case ("way92"):
            {
                this.destino = this.way93.transform.position;
                this.punto = 93;
                break;
            }
            case ("way93"):
            {
                this.destino = this.way94.transform.position;
                this.punto = 94;
                break;
            }
            case ("way94"):
            {
                this.destino = this.way95.transform.position;
                this.punto = 95;
                break;
            }
            case ("way95"):
            {
                this.destino = this.way96.transform.position;
                this.punto = 96;
                break;
            }
            case ("way96"):
            {
                this.destino = this.way97.transform.position;
                this.punto = 97;
                break;
            }
            case ("way97"):
            {
                this.destino = this.way98.transform.position;
                this.punto = 98;
                break;
            }
            case ("way98"):
            {
                this.destino = this.way99.transform.position;
                this.punto = 99;
                break;
            }
            // way99 is the last case. punto becomes 100, equal to totalPoints, which switches
            // FixedUpdate to its braking branch. No case names way100, so entering it changes
            // nothing here.
            case ("way99"):
            {
                this.destino = this.way100.transform.position;
                this.punto = 100;
                break;
            }
        }
        float posicion1;
        UnityEngine.Vector3 marcador1;
        float posicion2;
        UnityEngine.Vector3 marcador2;
        float posicion3;
        UnityEngine.Vector3 marcador3;
        // Marker update for this car's slot. For example, punto 100 gives 0.83 + 99 × 0.0015463918
        // = 0.983092788.
        if ((int)this.yoSoyRival == (int)1)
        {
            posicion1 = 0.83f + (this.punto - 1) * 0.0015463918f;
            marcador1 = UnityEngine.GameObject.Find("GUIrival1").transform.position;
            marcador1.x = posicion1;
            UnityEngine.GameObject.Find("GUIrival1").transform.position = marcador1;
        }
        if ((int)this.yoSoyRival == (int)2)
        {
            posicion2 = 0.83f + (this.punto - 1) * 0.0015463918f;
            marcador2 = UnityEngine.GameObject.Find("GUIrival2").transform.position;
            marcador2.x = posicion2;
            UnityEngine.GameObject.Find("GUIrival2").transform.position = marcador2;
        }
        if ((int)this.yoSoyRival == (int)3)
        {
            posicion3 = 0.83f + (this.punto - 1) * 0.0015463918f;
            marcador3 = UnityEngine.GameObject.Find("GUIrival3").transform.position;
            marcador3.x = posicion3;
            UnityEngine.GameObject.Find("GUIrival3").transform.position = marcador3;
        }
        // Checked after the switch and the marker update. triggerLlegada matches no waypoint case,
        // so only this flag changes.
        if (nom == "triggerLlegada")
        {
            // The flag is set through @global and not on this instance, so code elsewhere can read
            // it. Start in each instance sets it back to false.
            @global.rivalLlego = true;
        }
    }
}
