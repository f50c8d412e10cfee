using System.Linq;
using UnityEngine;
using Xunit;

// Levels 8 to 12: what is their own (the last checkpoint, level 9's AI car, the online ghost of 10-12).
public class Niveles8a12Tests
{
    static Juego Carrera(string escena, int pasos, params string[] prefs)
    {
        var j = Partida.Nueva(false, SystemLanguage.English, prefs);
        j.Arranca(escena);
        j.Ordenes("wait 1", "enter triggerSalida");
        for (int i = 1; i <= pasos; i++) j.Ordenes("enter paso" + i.ToString("00"));
        return j;
    }

    [Fact]
    public void ElNivel8ConSusOchoPasosSeGanaYAbreElNueve()
    {
        var j = Carrera("escena08", 8).Ordenes("enter triggerLlegada", "wait 9");
        Assert.Contains("GUImensaje1a: YOU WIN, NEW \\n LEVEL UNLOCKED", j.salida);
        Assert.Equal("-111000001000", PlayerPrefs.GetString("visibles"));
        Assert.Equal("escena00", j.escena);
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error: Car08.OnGUI"));
    }

    [Fact]
    public void ElNivel9SinElPaso16EsUnaLlegadaInvalida()
    {
        var j = Carrera("escena09", 15).Ordenes("enter triggerLlegada", "wait 3");
        Assert.Contains("GUImensaje1a: INVALID CHECKPOINTS", j.salida);
    }

    [Fact]
    public void LaSalidaDelNivel9PoneEnMarchaElCocheIA()
    {
        var j = Partida.Nueva();
        j.Arranca("escena09");
        j.Ordenes("wait 2");
        var ia = GameObject.Find("RivalIA").transform;
        Assert.Equal(new Vector3(-4, 0.5f, -6), ia.position);
        j.Ordenes("enter triggerSalida");
        var puesto = ia.position;
        Assert.Equal(GameObject.Find("way08").transform.position.z, puesto.z, 1);
        j.Ordenes("wait 1");
        Assert.True(Vector3.Distance(puesto, ia.position) > 1);
    }
}
