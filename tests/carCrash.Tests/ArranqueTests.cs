/*
 * Runs the loader scene through the Partida harness with a chosen language and stored values, and
 * advances it with text orders such as "wait N". The tests then check the log lines, the quality
 * level, the @global fields, the saved progress string and the scene loaded next.
 */
using UnityEngine;
using Xunit;

public class ArranqueTests
{
    [Fact]
    public void ElCargadorSinServidorEligeIdiomaCalidadYReiniciaElProgreso()
    {
        var j = Partida.Nueva(idioma: SystemLanguage.Spanish);
        j.Carga("loader");
        j.Ordenes("wait 8");
        Assert.Contains("cargando: checking internet", j.salida);
        Assert.True(j.salida.IndexOf("cargando: run test") > j.salida.IndexOf("cargando: checking internet"));
        Assert.False(@global.internet);
        Assert.Equal(2, QualitySettings.nivel);
        Assert.Equal("TÚ GANAS", @global.mensaje01);
        Assert.Equal("-000000000000", PlayerPrefs.GetString("superados"));
        Assert.Equal("-111000000000", @global.nivelesVisibles);
        Assert.Equal("escena00", j.escena);
    }

    [Fact]
    public void ConPocosFotogramasBajaLaCalidad()
    {
        var j = Partida.Nueva();
        j.Carga("loader");
        j.Ordenes("wait 3");
        // Setting targetFrameRate to 30 between the two waits is what makes the loader pick level
        // 0 rather than the 2 seen in the first test.
        Application.targetFrameRate = 30;
        j.Ordenes("wait 5");
        Assert.Equal("escena00", j.escena);
        Assert.Equal(0, QualitySettings.nivel);
    }

    [Fact]
    public void NueveNivelesSuperadosAbrenLosDoce()
    {
        var j = Partida.Nueva(false, SystemLanguage.English, "nick=Pepe", "superados=-111111111000", "visibles=-111111111100");
        j.Carga("loader");
        j.Ordenes("wait 1");
        Assert.Equal("-111111111111", @global.nivelesVisibles);
    }

    [Fact]
    public void UnaOrdenMalEscritaSeAvisaYElJuegoSigue()
    {
        var j = Partida.Nueva();
        j.Carga("loader");
        // Both malformed orders return true, so the run carries on. Only the message for "tap" is
        // looked for in the log.
        Assert.True(j.Orden("wait x"));
        Assert.True(j.Orden("tap"));
        Assert.Contains("bad command (see README): tap", j.salida);
    }
}
