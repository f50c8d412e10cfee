// Levels 6 and 7: their own finishes (Car06's 16 checkpoints, Car07's three laps, retry and menu) and the ghost they save.
using System.Linq;
using UnityEngine;
using Xunit;

public class Niveles6y7Tests
{
    /// <summary>
    /// A second's wait, the start trigger and 2 s of throttle; the level 7 retry test compares
    /// speeds at the end of this sequence.
    /// </summary>
    static readonly string[] arranque = { "wait 1", "enter triggerSalida", "hold GUIacelerador 2" };

    /// <summary>
    /// Pasos(3) gives "enter paso01", "enter paso02", "enter paso03".
    /// </summary>
    static string[] Pasos(int n) => Enumerable.Range(1, n).Select(i => "enter paso" + i.ToString("00")).ToArray();

    static Juego Nivel(string escena)
    {
        var j = Partida.Nueva();
        j.Arranca(escena);
        return j;
    }

    // the race started and its clock put near the level's limit
    static Juego SinTiempo(string escena, float crono, float espera)
    {
        var j = Nivel(escena).Ordenes("wait 1", "enter triggerSalida");
        // The clock is set after the start trigger, so the race runs on from that value and the
        // wait takes it past the level's limit.
        @global.crono = crono;
        return j.Ordenes("wait " + espera);
    }

    static Vector3 Posicion(string nombre) => GameObject.Find(nombre).transform.position;

    // the three laps of level 7, the last triggerLlegadaX left to the caller
    static Juego TresVueltas(Juego j)
    {
        // Each lap enters paso01 to paso12; the first two end with triggerLlegadaX, the third with
        // a no-op "wait 0", so the caller chooses how the last lap ends.
        for (int v = 0; v < 3; v++) j.Ordenes(Pasos(12)).Ordenes(v < 2 ? "enter triggerLlegadaX" : "wait 0");
        return j;
    }

    [Fact]
    public void GanarElNivel6GuardaElFantasmaQueLuegoRepiteLaCarrera()
    {
        var j = Nivel("escena06");
        j.Ordenes(arranque);
        // The car's position 2 s into the run is compared later with the ghost's position about 2
        // s into the replay.
        var enDos = Posicion("Car");
        j.Ordenes("hold GUIacelerador 4").Ordenes(Pasos(16)).Ordenes("enter triggerLlegada", "wait 9");
        Assert.Contains("GUImensaje4: YOU WIN, NEW \\n LEVEL UNLOCKED", j.salida);
        Assert.Equal("escena00", j.escena);
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error: entradaTactil06")); // the default car has no camera button
        // Winning level 6 sets index 6 of the passed levels and index 7 of the visible ones.
        Assert.Equal("-000001000000", @global.nivelesSuperados);
        Assert.Equal('1', @global.nivelesVisibles[7]);

        j.Carga("escena06");
        j.Ordenes("wait 1");
        // Before the start the saved ghost waits at (0, 0.5, 0).
        Assert.Equal(new Vector3(0, 0.5f, 0), Posicion("enemigo"));
        j.Ordenes("enter triggerSalida", "wait 2.0333");
        Assert.True(Vector3.Distance(enDos, Posicion("enemigo")) < 1f, $"{enDos} {Posicion("enemigo")}");
    }

    [Fact]
    public void ElNivel6ConUnPasoSaltadoNoGanaNiGuardaFantasma()
    {
        var j = Nivel("escena06");
        // paso02 is skipped, so the finish is invalid, no ghost string is saved and level 6 stays
        // unpassed.
        j.Ordenes(arranque).Ordenes("enter paso01", "enter paso03", "enter triggerLlegada", "wait 9");
        Assert.Contains("GUImensaje4: INVALID CHECKPOINTS", j.salida);
        Assert.Equal("", PlayerPrefs.GetString("lastSalvadoCadena06"));
        Assert.Equal('0', @global.nivelesSuperados[6]);
        Assert.Equal("escena00", j.escena);
    }

    // the ghost's recording near its end, where about 222 s with three crashes (slow motion records faster) leave it
    [Fact]
    public void UnaCarreraLargaConChoquesAunGanaYGuardaElFantasma()
    {
        var j = Nivel("escena06").Ordenes(arranque);
        // The index is set near the end of the recording; the sixteen checkpoints and the finish
        // still win, and the saved string starts at 22969, six values past 22963.
        Car06.salvadoInd = 22963;
        j.Ordenes(Pasos(16)).Ordenes("enter triggerLlegada", "wait 9");
        Assert.Contains("GUImensaje4: YOU WIN, NEW \\n LEVEL UNLOCKED", j.salida);
        Assert.StartsWith("22969,", PlayerPrefs.GetString("lastSalvadoCadena06"));
        j = Nivel("escena07").Ordenes(arranque);
        // The same is tried on level 7 at 34963 through three laps, and it must win with no Car07
        // error.
        Car07.salvadoInd = 34963;
        TresVueltas(j).Ordenes("enter triggerLlegadaX", "wait 5");
        Assert.Contains("GUI_finBonito: YOU WIN, NEW \\n LEVEL UNLOCKED", j.salida);
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error: Car07"));
    }

    [Fact]
    public void ElFantasmaDeUnaCarreraLargaAcabaDondeAcaboElCoche()
    {
        var j = Nivel("escena06").Ordenes(arranque).Ordenes("hold GUIacelerador 60", "wait 5").Ordenes(Pasos(16)).Ordenes("enter triggerLlegada");
        var llegada = Posicion("Car");
        j.Ordenes("wait 9");
        j.Carga("escena06");
        j.Ordenes("wait 1", "enter triggerSalida", "wait 70");
        Assert.InRange(Vector3.Distance(llegada, Posicion("enemigo")), 0, 0.25f); // coasting to the line; 0.5 m behind when each step lost its fraction of a millimetre
    }

    [Fact]
    public void SinTiempoElNivel6AcabaConMensaje03()
    {
        // The clock is set to 226 s and then runs 14 s more, ending level 6 with the time-out
        // message and a return to the menu.
        var j = SinTiempo("escena06", 226, 14);
        Assert.Contains("GUImensaje3: TIME IS FINISH", j.salida);
        Assert.Equal("escena00", j.escena);
    }

    [Fact]
    public void TrasTresVueltasReintentarDevuelveElNivel7ConElMismoCocheYSuFantasma()
    {
        var j = Nivel("escena07");
        j.Ordenes(arranque);
        // Speed and cvMotor after the first start are kept to compare with the retried run.
        float velocidad = GameObject.Find("Car").rigidbody.velocity.magnitude, motor = @global.cvMotor;
        TresVueltas(j.Ordenes("hold GUIacelerador 4"));
        // Clone keeps a snapshot of the recording as it stood when the laps ended, and fin marks
        // how far it was filled.
        var recorrido = (float[])Car07.salvadoValores.Clone();
        int fin = Car07.salvadoInd;
        j.Ordenes("enter triggerLlegadaX", "wait 5");
        Assert.Contains("GUI_finBonito: YOU WIN, NEW \\n LEVEL UNLOCKED", j.salida);
        Assert.Equal('1', @global.nivelesVisibles[8]);
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error: entradaTactil07"));

        // GUIreintento reloads escena07 with the same engine value.
        j.Ordenes("tap GUIreintento");
        Assert.Equal("escena07", j.escena);
        j.Ordenes(arranque);
        Assert.Equal(motor, @global.cvMotor);
        Assert.True(GameObject.Find("Car").rigidbody.velocity.magnitude > 0.95f * velocidad); // 0.88 once more would show
        // Every recorded value up to fin must match the value loaded into enemigo07 within 0.2.
        for (int i = 1; i < fin; i++) Assert.True(Mathf.Abs(recorrido[i] - enemigo07.salvadoValores[i]) < 0.2f, $"{i}: {recorrido[i]} {enemigo07.salvadoValores[i]}");
    }

    [Fact]
    public void TrasTresVueltasElMenuAbreLaEscena00()
    {
        var j = Nivel("escena07");
        TresVueltas(j.Ordenes("wait 1", "enter triggerSalida")).Ordenes("enter triggerLlegadaX", "wait 4", "tap GUIvolverMenu");
        Assert.Equal("escena00", j.escena);
    }

    [Fact]
    public void ElNivel7PerdidoCuentaAtrasYVuelveAEmpezar()
    {
        // With the clock at 346 s, 9 s more lose level 7: the countdown reaches 1, escena07 loads
        // a second time and the clock label reads 0.
        var j = SinTiempo("escena07", 346, 9);
        Assert.Contains("GUI_finFeo: RESTART IN 1", j.salida);
        Assert.Equal(2, j.salida.Count(l => l == "== scene escena07"));
        Assert.Equal("0", GameObject.Find("GUIcrono").guiText.text);
    }

    [Theory]
    [InlineData("escena06", typeof(waypoints06), 0, "way99")]
    [InlineData("escena07", typeof(waypoints07), 6, "way57")] // after its three laps
    public void ElRivalTrasSuUltimoPuntoSeQuedaParado(string escena, System.Type waypoints, int llegadas, string ultimo)
    {
        var j = Nivel(escena).Ordenes("wait 1", "enter triggerSalida", "wait 2");
        var rival = ((MonoBehaviour)Object.FindObjectOfType(waypoints)).transform;
        // The rival crosses triggerLlegadaX llegadas times before being sent to its last waypoint.
        for (int v = 0; v < llegadas; v++) j.Orden("enter triggerLlegadaX " + rival.name);
        j.Ordenes("enter " + ultimo + " " + rival.name, "wait 2");
        var parado = rival.position;
        j.Ordenes("wait 1");
        Assert.Equal(parado, rival.position);
    }
}
