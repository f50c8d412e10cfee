// The menu (escena00): screen 2 chooses the car, screen 3 the level, which it then loads when open.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    // the menu as the loader leaves it: car 2, level 1, levels 1-3 open, no internet
    static Juego Menu(string idioma = "English")
    {
        // The globals are set before the scene is loaded, and the one-second wait lets the menu
        // settle before the first order.
        @global.idioma = idioma;
        @global.coche = 2;
        @global.nivel = 1;
        @global.nivelesVisibles = "-111000000000";
        @global.internet = false;
        @global.visibleNada = true;
        var j = Partida.Nueva();
        j.Carga("escena00");
        return j.Ordenes("wait 1");
    }

    static bool Visible(string nombre) => GameObject.Find(nombre).guiTexture.enabled;
    /// <summary>
    /// Returns null for a disabled label, so an assert can tell a hidden text from an empty one.
    /// </summary>
    static string Texto(string nombre) => GameObject.Find(nombre).guiText.enabled ? GameObject.Find(nombre).guiText.text : null;

    [Fact]
    public void LaPantalla2RecorreLosCochesYSaleOPasaALaDeNiveles()
    {
        // From car 2 one tap down gives car 1 with cvMotor 0.9; three taps up from car 1 end on
        // car 3, so the choice stops at 3 instead of going further.
        var j = Menu().Ordenes("tap GUIcambioMenos");
        Assert.Equal(1, @global.coche);
        Assert.Equal(0.9f, @global.cvMotor);
        Assert.Equal("160CV / 600kg", Texto("GUImensaje1a"));
        j.Ordenes("tap GUIcambioMas", "tap GUIcambioMas", "tap GUIcambioMas", "wait 1");
        Assert.Equal(3, @global.coche);
        Assert.Equal("270CV / 1230Kg", Texto("GUImensaje1a"));
        Assert.Equal(0.38f, GameObject.Find("WheelFL.2").transform.position.y, 3);
        // GUIprior2 and escape each write a "Quit" line, so both quit from this screen.
        j.Ordenes("tap GUIprior2", "key escape");
        Assert.Equal(2, j.salida.Count(l => l == "Quit"));
        j.Ordenes("tap GUInext2", "wait 1");
        Assert.True(Visible("GUInext3"));
        Assert.False(Visible("GUInext2"));
    }

    [Fact]
    public void LaPantalla3MueveElNivelVuelveYCargaElAbierto()
    {
        var j = Menu().Ordenes("tap GUInext2", "wait 1");
        Assert.Equal("  NO INTERNET CONNECTION DETECTED!", Texto("salida3"));
        // One tap up moves from level 1 to level 2 and slides CONTENEDOR to x 0.29; level 2 is
        // open in "-111000000000", so bloqueoNo shows.
        j.Ordenes("tap GUIcambioMas", "wait 1");
        Assert.Equal(2, @global.nivel);
        Assert.Equal(0.29f, GameObject.Find("CONTENEDOR").transform.position.x, 3);
        Assert.True(Visible("GUInivel2") && !Visible("GUInivel1") && Visible("bloqueoNo"));
        // Two taps down from level 2 end on level 1, so the choice does not go below 1.
        j.Ordenes("tap GUIcambioMenos", "wait 1", "tap GUIcambioMenos", "wait 1");
        Assert.Equal(1, @global.nivel);
        j.Ordenes("tap GUIprior3", "wait 1");
        Assert.True(Visible("GUInext2") && !Visible("GUInext3"));
        j.Ordenes("tap GUInext2", "wait 1");
        // On the second visit to the level screen the no-internet label is disabled.
        Assert.Null(Texto("salida3"));
        j.Ordenes("tap GUInext3", "wait 0.1");
        Assert.Equal("escena01", j.escena);
    }

    [Fact]
    public void SinInternetElAvisoSaleEnJapones()
    {
        Menu("Japanese").Ordenes("tap GUInext2", "wait 1");
        Assert.Equal("  いいえ、インターネット接続が検出されません！", Texto("salida3"));
    }

    [Fact]
    public void UnNivelCerradoMuestraElCandadoYNoSeCarga()
    {
        var j = Menu();
        // Starting from level 3, one tap up reaches level 4, which "-111000000000" leaves closed,
        // so the lock shows and GUInext3 stays in escena00.
        @global.nivel = 3;
        j.Ordenes("tap GUInext2", "wait 1", "tap GUIcambioMas", "wait 1", "tap GUInext3", "wait 1");
        Assert.Equal(4, @global.nivel);
        Assert.True(Visible("bloqueoSi") && !Visible("bloqueoNo"));
        Assert.Equal("escena00", j.escena);
    }

    [Fact]
    public void ConInternetSeVeElTopTenDelNivelElegido()
    {
        var j = Menu();
        @global.internet = true;
        CultureInfo.CurrentCulture = new CultureInfo("es-ES"); // a device with a decimal comma
        // Entry i is "0" + (40 + i) + ".50", "Piloto" with i padded to 8 characters, then "Spain"
        // padded, e.g. "041.50Piloto1       Spain     |".
        @global.topten01 = @global.topten02 = "top|" + string.Concat(Enumerable.Range(1, 10).Select(i => $"0{40 + i}.50Piloto{i,-8}Spain     |"));
        j.Ordenes("tap GUInext2", "wait 1", "tap GUIcambioMas", "wait 1");
        // The menu shows each entry with a rank and a space after the time.
        Assert.Equal(" 1) 041.50 Piloto1        Spain     ", Texto("salida1"));
        // The time to beat is the tenth entry's 050.50, read as 50.5 even under a comma-decimal
        // culture.
        Assert.Equal(50.5f, @global.tiempoABatir);
    }
}
