// escena00, the menu: capturaDatosTactil, the display car on the flat ground and the buttons the script hit-tests.
using UnityEngine;

static partial class Escenas
{
    static void escena00(Juego j)
    {
        j.Objeto("menu", typeof(capturaDatosTactil));
        // dropped from 1 m: its body rests at y = 0.5, the wheel gizmos 0.1 below its centre
        var coche = j.Objeto("Car", new Vector3(0, 1, 0), typeof(Rigidbody));
        string[] ruedas = { "WheelFL.2", "WheelFR.2", "WheelRL.2", "WheelRR.2" };
        for (int i = 0; i < 4; i++)
        {
            var sitio = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, -0.1f, i < 2 ? 1.3f : -1.3f);
            j.Hijo(coche, "gizmoRueda" + i, sitio, typeof(WheelCollider));
            j.Hijo(coche, ruedas[i], sitio, typeof(MeshRenderer));
        }
        foreach (var modelo in new[] { "buggyMilitar", "buggyDeportivo", "buggySubaru", "buggyFuego", "buggyPorche" })
            j.Hijo(coche, modelo, Vector3.zero, typeof(MeshRenderer));
        j.Objeto("CONTENEDOR");
        j.Boton("GUIcambioMenos", 0.1f, 0.5f);
        j.Boton("GUIcambioMas", 0.9f, 0.5f);
        j.Boton("GUIprior2", 0.1f, 0.1f);
        j.Boton("GUInext2", 0.9f, 0.1f);
        j.Boton("GUIprior3", 0.25f, 0.1f);
        j.Boton("GUInext3", 0.75f, 0.1f);
    }
}
