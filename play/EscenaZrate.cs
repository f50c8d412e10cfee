// The rate screen: rateit asks for a rating; the big plate (GUIplaca) rates, the small one (GUIplacaMini) declines.
using UnityEngine;

static partial class Escenas
{
    static void zrate(Juego j)
    {
        j.Objeto("rateit", typeof(rateit));
        j.Boton("GUIplaca", 0.5f, 0.55f);     // 512x200 px centred here: 0.41..0.69 of the height at 720
        j.Boton("GUIplacaMini", 0.5f, 0.2f);  // 512x100 px centred here: 0.13..0.27
    }
}
