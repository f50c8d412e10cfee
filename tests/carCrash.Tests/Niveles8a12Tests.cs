using System.IO;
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
        Assert.True(PlayerPrefs.GetFloat("salvado08") > 0); // the first best time of the level
        Assert.Equal("escena00", j.escena);
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error: Car08.OnGUI"));
    }

    // the default car (2) has no camera button: lifting a finger must not trip over it
    [Theory]
    [InlineData("escena08")]
    [InlineData("escena09")]
    [InlineData("escena10")]
    [InlineData("escena11")]
    [InlineData("escena12")]
    public void SoltarElAceleradorSinBotonDeCamaraNoDaError(string escena)
    {
        var j = Carrera(escena, 0, "lastSalvadoCadena" + escena.Substring(6) + "=" + Fantasma(500)).Ordenes("hold GUIacelerador 1");
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error: entradaTactil"));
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

    // a ghost record as the server keeps it: the last index, then the samples (6 values each), padded
    static string Fantasma(int muestras) => muestras * 6 + "," + string.Concat(Enumerable.Repeat("0,", muestras * 6 + 30));

    [Fact]
    public void SiElFantasmaLlegaAntesLaCarreraSePierde()
    {
        var j = Carrera("escena10", 0, "lastSalvadoCadena10=" + Fantasma(10), "nick10=Ghosty", "pais10=Spain");
        j.Ordenes("wait 1");
        Assert.True(Car10.enemigoLlego);
        j.Ordenes("wait 8");
        Assert.Contains("GUImensaje1a: Your opponent reached the finish", j.salida);
        Assert.Equal("escena00", j.escena);
        Assert.Equal("-111000000000", PlayerPrefs.GetString("visibles"));
    }

    [Fact]
    public void QuienLlegaAntesQueElFantasmaGanaAunqueElAnteriorLlegara()
    {
        Car10.enemigoLlego = true;
        var j = Carrera("escena12", 8, "lastSalvadoCadena12=" + Fantasma(500), "nick12=Geist", "pais12=Germany");
        j.Ordenes("show", "enter triggerLlegada", "wait 9");
        Assert.Contains("  nombre (3D): Geist\\n(Germany)", j.salida);
        Assert.Contains("GUImensaje1a: YOU WIN", j.salida);
        Assert.Equal('1', PlayerPrefs.GetString("superados")[12]);
    }

    [Fact]
    public void SinServidorNiCopiaGuardadaVuelveAlMenu()
    {
        var j = Partida.Nueva();
        j.Arranca("escena11");
        j.Ordenes("wait 3.5");
        Assert.Contains("msgerror: You need now internet connection", j.salida);
        Assert.Equal("escena11", j.escena);
        j.Ordenes("wait 1");
        Assert.Equal("escena00", j.escena);
    }

    // the record changed on the server since the start, and its ghost run fails to download: the stored ghost runs
    [Theory]
    [InlineData("10")]
    [InlineData("11")]
    [InlineData("12")]
    public void SiFallaLaDescargaDelFantasmaNuevoCorreElGuardado(string nivel)
    {
        var j = Partida.Nueva(online: true);
        j.Arranca("escena00");
        var guardado = PlayerPrefs.GetString("lastSalvadoCadena" + nivel).Split(',');
        var servidor = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(servidor, "carCrash"));
        File.WriteAllText(Path.Combine(servidor, "carCrash", "array" + nivel + "Data.txt"), "Nuevo,Chile,30.00,01/01/2015,");
        WWW.carpetaServidor = servidor;
        j.Carga("escena" + nivel);
        j.Ordenes("wait 1");
        Assert.Equal(float.Parse(guardado[3]) / 1000, GameObject.Find("enemigo").transform.position.z, 3);
    }

    // on a device whose language writes decimals with a comma, the record time of the server (32.48) is kept as it is
    [Fact]
    public void ElTiempoDelRecordSeLeeIgualConComaDecimal()
    {
        var j = Partida.Nueva(online: true);
        j.Arranca("escena00");
        @global.lastTiempo10 = 0; // a new record on the server since the start
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
        j.Carga("escena10");
        j.Ordenes("wait 1");
        Assert.Equal(32.48f, PlayerPrefs.GetFloat("tiempo10"));
    }

    // on a device whose language writes the minus sign otherwise (Hebrew), the ghost run of the server ("-") is read as it is
    [Theory]
    [InlineData("10")]
    [InlineData("11")]
    [InlineData("12")]
    public void ElFantasmaSeLeeIgualConOtroSignoMenos(string nivel)
    {
        var j = Partida.Nueva(false, SystemLanguage.English, "lastSalvadoCadena" + nivel + "=6,-1000,500,2000,0,0,0," + Fantasma(5).Substring(3));
        j.Arranca("escena00");
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("he-IL");
        j.Carga("escena" + nivel);
        j.Ordenes("wait 1");
        Assert.Equal(new Vector3(-1, 0.5f, 2), GameObject.Find("enemigo").transform.position);
    }
}
