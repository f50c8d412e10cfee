/*
 * Checks the rating screen reached after the loader. Its texts appear in the chosen language, and
 * rating stores rateit 1 and opens the store link. Declining or escape returns to the menu with
 * rateit left at 0, and a player who has already rated goes straight to escena00.
 */
using UnityEngine;
using Xunit;

public class ZrateTests
{
    // zrate is reached after the loader, which sets the texts (idiomas) and global.rateit
    static Juego TrasElCargador(SystemLanguage idioma, params string[] prefs)
    {
        var j = Partida.Nueva(false, idioma, prefs);
        j.Carga("loader");
        // Eight seconds let the loader set the texts and rateit before zrate is loaded.
        j.Ordenes("wait 8");
        j.Carga("zrate");
        j.Ordenes("wait 0.5");
        return j;
    }

    [Fact]
    public void MuestraLaPeticionEnElIdiomaElegido()
    {
        var j = TrasElCargador(SystemLanguage.Spanish);
        Assert.Equal("zrate", j.escena);
        Assert.Contains("GUImensaje1a: ¿TE GUSTA \\n ESTE JUEGO?", j.salida);
        Assert.Contains("GUImensaje2a: Por favor, danos 5 estrellas", j.salida);
        Assert.Contains("GUImensaje4a: No en este momento", j.salida);
        Assert.Contains("GUImensaje3: ¡Ayúdanos a mejorarlo!", j.salida);
    }

    [Fact]
    public void ValorarGuarda1AbreLaTiendaYVuelveAlMenu()
    {
        var j = TrasElCargador(SystemLanguage.English).Ordenes("tap GUIplaca");
        Assert.Equal(1, PlayerPrefs.GetInt("rateit"));
        Assert.Contains("OpenURL market://details?id=com.landefen.carCrash", j.salida);
        Assert.Equal("escena00", j.escena);
    }

    [Theory]
    [InlineData("tap GUIplacaMini")]
    [InlineData("key escape")]
    public void AhoraNoVuelveAlMenuSinGuardar(string orden)
    {
        var j = TrasElCargador(SystemLanguage.English).Ordenes(orden);
        // Nothing was stored, so GetInt returns 0.
        Assert.Equal(0, PlayerPrefs.GetInt("rateit"));
        Assert.DoesNotContain(j.salida, l => l.StartsWith("OpenURL"));
        Assert.Equal("escena00", j.escena);
    }

    [Fact]
    public void QuienYaValoroPasaDirectoAlMenu()
    {
        // "rateit=1" parses as an int, so Nueva stores it as an int, which the scene reads as
        // already rated.
        var j = TrasElCargador(SystemLanguage.English, "nick=Pepe", "rateit=1");
        Assert.Equal("escena00", j.escena);
        Assert.DoesNotContain(j.salida, l => l.StartsWith("GUImensaje1a: DO YOU LIKE"));
    }
}
