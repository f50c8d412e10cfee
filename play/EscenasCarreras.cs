// The race scenes (escena01..escena12) of the scene table: the player's car with its controls and sound,
// the skid marks, the ghost (enemigo) and the rivals on a straight stand-in track along +z.
using System;
using UnityEngine;

static partial class Escenas
{
    // the car rests on the flat ground (centre at y = 0.5) facing +z; waypoints wayNN every 20 m ahead
    static void Carrera(Juego j, Type coche, Type entrada, Type sonido, Type enemigo, Type waypoints, int puntos = 30)
    {
        var car = j.Objeto("Car", new Vector3(0, 0.5f, 0), coche, j.teclado && entrada == typeof(entradaTactil01) ? typeof(entradaTeclado01) : entrada, sonido, typeof(Rigidbody), typeof(AudioSource));
        for (int i = 0; i < 4; i++) j.Hijo(car, "gizmoRueda" + i, new Vector3(i % 2 == 0 ? -0.8f : 0.8f, -0.1f, i < 2 ? 1.3f : -1.3f), typeof(WheelCollider));
        foreach (var n in new[] { "centroDeMasa", "gizmoCamaraOut", "volantePlano", "conductor", "casco" }) j.Hijo(car, n, Vector3.zero);
        j.Objeto("cam1");
        j.Objeto("cam2");
        j.Hijo(j.Objeto("Skidmarks", typeof(Skidmarks)), "humo", Vector3.zero, typeof(ParticleEmitter));
        if (enemigo != null)
        {
            var fantasma = j.Objeto("enemigo", new Vector3(0, 0.5f, 0), enemigo);
            j.Hijo(fantasma, "nombre", new Vector3(0, 2, 0), typeof(TextMesh));
            enemigo.GetField("yo")?.SetValue(fantasma.GetComponent(enemigo), car);
        }
        for (int k = 1; k <= 3; k++) j.Objeto("gizmoRival" + k.ToString("00"), new Vector3(4 * k, 0.5f, 0));
        for (int k = 1; k <= 4; k++) j.Objeto("Rival" + k.ToString("00"), new Vector3(4 * k, 0.5f, -6), waypoints, typeof(Rigidbody));
        for (int k = 1; k <= puntos; k++) j.Objeto("way" + k.ToString("00"), new Vector3(0, 0.5f, 20 * k));
        // the race GUI's buttons, apart so that a touch hits one
        j.Boton("GUIreset", 0.05f, 0.9f);
        j.Boton("GUIexit", 0.25f, 0.9f);
        j.Boton("GUIcamara", 0.45f, 0.9f);
        j.Boton("GUIfantasma", 0.65f, 0.9f);
        j.Boton("GUIacelerador", 0.95f, 0.1f);
        j.Boton("GUIfreno", 0.05f, 0.1f);
        j.Boton("GUIvolante", 0.5f, 0.1f);
    }

    static void escena01(Juego j) => Carrera(j, typeof(Car01), typeof(entradaTactil01), typeof(SoundController01), typeof(enemigo01), typeof(waypoints01));

    // level 2's track runs from way14 to way43
    static void escena02(Juego j)
    {
        Carrera(j, typeof(Car02), typeof(entradaTactil02), typeof(SoundController02), typeof(enemigo02), typeof(waypoints02), puntos: 0);
        for (int k = 14; k <= 43; k++) j.Objeto("way" + k, new Vector3(0, 0.5f, 20 * (k - 13)));
    }

    static void escena03(Juego j) => Carrera(j, typeof(Car03), typeof(entradaTactil03), typeof(SoundController03), typeof(enemigo03), typeof(waypoints03), puntos: 59);

    static void escena04(Juego j) => Carrera(j, typeof(Car04), typeof(entradaTactil04), typeof(SoundController04), null, typeof(waypoints04), puntos: 58);

    static void escena05(Juego j) => Carrera(j, typeof(Car05), typeof(entradaTactil05), typeof(SoundController05), typeof(enemigo05), typeof(waypoints05), puntos: 58);

    static void escena06(Juego j) => Carrera(j, typeof(Car06), typeof(entradaTactil06), typeof(SoundController06), typeof(enemigo06), typeof(waypoints06));

    // level 7's finish offers retry and menu (GUI texts)
    static void escena07(Juego j)
    {
        Carrera(j, typeof(Car07), typeof(entradaTactil07), typeof(SoundController07), typeof(enemigo07), typeof(waypoints07));
        j.Objeto("GUIreintento", new Vector3(0.35f, 0.5f, 0), typeof(GUIText));
        j.Objeto("GUIvolverMenu", new Vector3(0.65f, 0.5f, 0), typeof(GUIText));
    }

    static void escena08(Juego j) => Carrera(j, typeof(Car08), typeof(entradaTactil08), typeof(SoundController08), null, typeof(waypoints08));

    // and the AI car (Car09IA), which the race start puts on the track
    static void escena09(Juego j)
    {
        Carrera(j, typeof(Car09), typeof(entradaTactil09), typeof(SoundController09), null, typeof(waypoints09), puntos: 99);
        j.Objeto("RivalIA", new Vector3(-4, 0.5f, -6), typeof(Car09IA), typeof(Rigidbody));
    }

    // levels 10-12: level 8's car (Car10..Car12 derive from Car08, with its sound and rivals) against the online ghost
    static void escena10(Juego j) => Carrera(j, typeof(Car10), typeof(entradaTactil10), typeof(SoundController08), typeof(enemigo10), typeof(waypoints08));

    static void escena11(Juego j) => Carrera(j, typeof(Car11), typeof(entradaTactil11), typeof(SoundController08), typeof(enemigo11), typeof(waypoints08));

    static void escena12(Juego j) => Carrera(j, typeof(Car12), typeof(entradaTactil12), typeof(SoundController08), typeof(enemigo12), typeof(waypoints08));
}
