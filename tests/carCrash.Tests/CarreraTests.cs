// The races of levels 1-5 (issue 5), driven through the race scenes as the start program joins them.
using System.Linq;
using UnityEngine;
using Xunit;

public class CarreraTests
{
    /// <summary>
    /// Each call builds a new Juego with its own temporary prefs file, so values one test saves do
    /// not carry into the next.
    /// </summary>
    static Juego Nivel(string escena, params string[] prefs)
    {
        var j = Partida.Nueva(false, SystemLanguage.English, prefs);
        j.Arranca(escena);
        return j;
    }

    /// <summary>
    /// Reads the text of a named label; the asserts compare it with the level's message fields and
    /// with the checkpoint counter.
    /// </summary>
    static string Texto(string nombre) => GameObject.Find(nombre).guiText.text;

    [Fact]
    public void UnaCarreraGanadaConControlesPasosYLlegadaAbreElNivelSiguiente()
    {
        var j = Nivel("escena03");
        // Holding the throttle for 3 s after the start trigger starts the race clock and brings
        // the car up to fifth gear, which the "show" dump reports on its car line.
        j.Ordenes("enter triggerSalida", "hold GUIacelerador 3");
        Assert.True(Car03.cronoFunciona);
        j.Ordenes("show");
        Assert.Contains(j.salida, l => l.StartsWith("  car: speed") && l.Contains("gear 5 "));
        // The touch is placed 1 pixel inside the corner of the brake button's screen rectangle and
        // added to Input.toques directly, so it stays on the button through the orders that
        // follow.
        var freno = GameObject.Find("GUIfreno").guiTexture.Pantalla();
        Input.toques.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(freno.x + 1, freno.y + 1) }); // held on the brake
        // With the brake held and a tilt of 0.3, half a second is enough for both brake lights to
        // come on and for the front wheel gizmo to turn past 5 degrees.
        j.Ordenes("tilt 0.3", "wait 0.5");
        Assert.True(GameObject.Find("luzFrenosA").renderer.enabled && GameObject.Find("luzFrenosB").renderer.enabled);
        Assert.True(GameObject.Find("gizmoRueda0").transform.localEulerAngles.y > 5);
        // Entering paso01 to paso12 in order leaves the next-checkpoint label at 13, one past the
        // last.
        foreach (var k in Enumerable.Range(1, 12)) j.Orden("enter paso" + k.ToString("00"));
        Assert.Equal("13", Texto("siguiente"));
        // The finish trigger plus 2.1 s brings up mensaje06; the short held-throttle run saves a
        // best time under 10 s.
        j.Ordenes("enter triggerLlegada", "wait 2.1");
        Assert.Equal(@global.mensaje06, Texto("GUImensaje1a"));
        Assert.True(PlayerPrefs.GetFloat("salvado03") < 10);
        // Both strings are indexed from 1 after a leading '-': winning level 3 sets index 3 of
        // "superados" and index 4 of "visibles" to '1'.
        Assert.StartsWith("-001", PlayerPrefs.GetString("superados"));
        Assert.StartsWith("-1111", PlayerPrefs.GetString("visibles"));
        // Six more seconds after the result take the game back to escena00.
        j.Ordenes("wait 6");
        Assert.Equal("escena00", j.escena);
    }

    [Fact]
    public void AlAcabarseElTiempoLaCarreraSePierde()
    {
        var j = Nivel("escena01");
        // The clock runs out within 42.5 s of the start, so the level ends with mensaje03 rather
        // than a win.
        j.Ordenes("enter triggerSalida", "enter paso01", "wait 42.5");
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error")); // the run recorded for the ghost fits its array
        Assert.Equal(@global.mensaje03, Texto("GUImensaje1b"));
        j.Ordenes("wait 6");
        Assert.Equal("escena00", j.escena);
        // A lost race stores 999.99 as the level's time and marks no level as passed.
        Assert.Equal(999.99f, PlayerPrefs.GetFloat("salvado01"));
        Assert.Equal("-000000000000", PlayerPrefs.GetString("superados"));
    }

    [Fact]
    public void LosPasosCuentanEnOrdenYLlegarSinTodosEsInvalido()
    {
        var j = Nivel("escena05");
        // Checkpoints count only in order: paso02 before paso01 leaves the counter at 1, then
        // paso01 moves it to 2, and paso03, skipping paso02, leaves it there.
        j.Ordenes("enter triggerSalida", "enter paso02");
        Assert.Equal("1", Texto("siguiente"));
        j.Ordenes("enter paso01", "enter paso03");
        Assert.Equal("2", Texto("siguiente"));
        // Finishing with checkpoints missing gives mensaje04 and passes nothing.
        j.Ordenes("enter triggerLlegada", "wait 2.1");
        Assert.Equal(@global.mensaje04, Texto("GUImensaje1a"));
        Assert.Equal("-000000000000", PlayerPrefs.GetString("superados"));
    }

    [Fact]
    public void ElRivalEsperaLaSalidaAvanzaPorSusPuntosYSeReponeAlVolcar()
    {
        var j = Nivel("escena01");
        j.Ordenes("wait 1");
        var rival = ((waypoints01)Object.FindObjectOfType(typeof(waypoints01))).transform;
        // Before the start the rival waits at (4, 0.5, 0); two seconds after the start trigger it
        // is past z 10.
        Assert.Equal(new Vector3(4, 0.5f, 0), rival.position);
        j.Ordenes("enter triggerSalida", "wait 2");
        Assert.True(rival.position.z > 10);
        // An "enter" order with a second name makes that object, the rival here, enter the
        // waypoint trigger instead of the player's car.
        j.Ordenes("enter way05 " + rival.name);
        Assert.Equal(0.8925f, GameObject.Find("GUIrival1").transform.position.x, 4);
        // Flipped 180 degrees on z, the rival is set upright within 3.2 s, and GUIrival1's x drops
        // from 0.8925 to 0.83.
        rival.eulerAngles = new Vector3(0, 0, 180);
        j.Ordenes("wait 3.2");
        Assert.Equal(0, rival.eulerAngles.z, 2);
        Assert.Equal(0.83f, GameObject.Find("GUIrival1").transform.position.x, 4);
    }

    [Theory]
    [InlineData("escena01", typeof(waypoints01), "way14")]
    [InlineData("escena02", typeof(waypoints02), "way42")]
    [InlineData("escena03", typeof(waypoints03), "way58")]
    [InlineData("escena05", typeof(waypoints05), "way57")]
    public void ElRivalQueLlegaAlUltimoPuntoSeQuedaParado(string escena, System.Type waypoints, string ultimo)
    {
        // Ordenes returns the same Juego, so a level can be started and driven in one expression.
        var j = Nivel(escena).Ordenes("enter triggerSalida", "wait 2");
        var rival = ((MonoBehaviour)Object.FindObjectOfType(waypoints)).transform;
        // After the rival reaches its level's last waypoint, its position must stay exactly the
        // same over one more second.
        j.Ordenes("enter " + ultimo + " " + rival.name, "wait 2");
        var parado = rival.position;
        j.Ordenes("wait 1");
        Assert.Equal(parado, rival.position);
    }

    [Fact]
    public void ElFantasmaRepiteLaCarreraGuardada()
    {
        var j = Nivel("escena02");
        j.Ordenes("enter triggerSalida", "hold GUIacelerador 3");
        // The car's z after 3 s of throttle is kept as the point the ghost should reach 3 s into
        // the replay.
        float z = GameObject.Find("Car").transform.position.z;
        j.Ordenes("hold GUIacelerador 3");
        foreach (var k in Enumerable.Range(1, 5)) j.Orden("enter paso0" + k);
        j.Ordenes("enter triggerLlegada");
        var llegada = GameObject.Find("Car").transform.position;
        j.Ordenes("wait 9");
        // Nine seconds after the finish, the run has been saved as a string under
        // lastSalvadoCadena02.
        Assert.NotEqual("", PlayerPrefs.GetString("lastSalvadoCadena02"));
        j.Carga("escena02");
        j.Ordenes("wait 1");
        var fantasma = GameObject.Find("enemigo").transform;
        // On reloading, the ghost starts near z 0 with the mensaje20 name label, reaches the
        // recorded z within 1 m by 3 s, and finally rests within 5 m of where the car finished.
        Assert.Equal(0, fantasma.position.z, 1);
        Assert.Equal(@global.mensaje20, ((TextMesh)GameObject.Find("nombre").GetComponent(typeof(TextMesh))).text);
        j.Ordenes("enter triggerSalida", "wait 3");
        Assert.InRange(fantasma.position.z, z - 1, z + 1);
        j.Ordenes("wait 6"); // past the end of the run it stays where that run ended
        var fin = fantasma.position;
        j.Ordenes("wait 1");
        Assert.Equal(fin, fantasma.position);
        Assert.InRange(Vector3.Distance(fin, llegada), 0, 5);
    }

    [Fact]
    public void ElBotonDeReseteoRecargaElNivel()
    {
        var j = Nivel("escena04");
        j.Ordenes("enter triggerSalida", "hold GUIacelerador 2", "enter paso01", "tap GUIreset", "wait 0.1");
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error")); // GUIcamara is hidden (not found) but for the first car
        // The scene header appearing twice shows escena04 was loaded again; the reload stops and
        // zeroes the clock, sets the counter back to 1 and puts the car back near z 0.
        Assert.Equal(2, j.salida.Count(l => l == "== scene escena04"));
        Assert.False(Car04.cronoFunciona);
        Assert.Equal(0, @global.crono);
        Assert.Equal("1", Texto("siguiente"));
        Assert.Equal(0, GameObject.Find("Car").transform.position.z, 1);
    }

    [Fact]
    public void LosBotonesCambianCamaraYFantasmaYSalenAlMenuOAValorar()
    {
        // "salvado01=30.5" contains a point, so Nueva stores it as a float, giving level 1 a saved
        // best time.
        var j = Nivel("escena01", "salvado01=30.5");
        @global.coche = 1;
        var tactil = (entradaTactil01)Object.FindObjectOfType(typeof(entradaTactil01));
        // GUIcamara switches from cam1 to cam2 and GUIfantasma hides the ghost's body; GUIexit
        // then returns to escena00.
        j.Ordenes("wait 0.1", "tap GUIcamara", "tap GUIfantasma");
        Assert.True(tactil.cam2.activeSelf && !tactil.cam1.activeSelf);
        Assert.False(GameObject.Find("fantasmaCarroceria").renderer.enabled);
        j.Ordenes("tap GUIexit");
        Assert.Equal("escena00", j.escena);
        j.Carga("escena01");
        // On a fresh escena01, escape goes to the zrate scene rather than to the menu.
        j.Ordenes("wait 0.1", "key escape");
        Assert.Equal("zrate", j.escena);
    }

    [Fact]
    public void SinFantasmaGuardadoSuBotonOcultoNoResponde()
    {
        var j = Nivel("escena02");
        // Level 2 has no saved ghost here, so tapping the ghost button must write no error line.
        j.Ordenes("wait 0.1", "tap GUIfantasma");
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error"));
    }

    [Fact]
    public void ElNivel1SeJuegaConElTeclado()
    {
        var j = Partida.Nueva();
        // Setting teclado before Arranca makes the level start with the entradaTeclado01 input
        // object.
        j.teclado = true;
        j.Arranca("escena01");
        var teclado = (entradaTeclado01)Object.FindObjectOfType(typeof(entradaTeclado01));
        // Full vertical axis for 2 s takes the car past 10 m/s.
        j.Ordenes("enter triggerSalida", "axis Vertical 1", "wait 2");
        Assert.True(GameObject.Find("Car").rigidbody.velocity.magnitude > 10);
        // Negative vertical axis lights the brakes, and "c" switches that input object to cam2.
        j.Ordenes("axis Vertical -1", "axis Horizontal 0.5", "key c");
        Assert.True(GameObject.Find("luzFrenosA").renderer.enabled);
        Assert.True(teclado.cam2.activeSelf);
        // "r" reloads escena01, shown by its header appearing twice, and escape returns to the
        // menu.
        j.Ordenes("axis Vertical 0", "key r");
        Assert.Equal(2, j.salida.Count(l => l == "== scene escena01"));
        j.Ordenes("key escape");
        Assert.Equal("escena00", j.escena);
    }
}
