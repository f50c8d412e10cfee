// The scene table: which scripts sit on which named objects in each scene, with the Inspector wiring
// they read. Everything else in a scene (art, GUI, props) is a blank placeholder of the stand-in.
using UnityEngine;

static partial class Escenas
{
    // the loader scene holds global, which opens escena00
    static void loader(Juego j)
    {
        j.Objeto("global", typeof(@global));
    }
}
