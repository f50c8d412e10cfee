/*
 * Runs the loader against the stub server folder and checks what it stores: the top-ten strings,
 * the levels 10-12 record nick, time and ghost string, and the internet flag. Each test loads
 * "loader" and waits 10 s, so the downloads end and escena00 is reached. Expected values come
 * straight from the server files through Archivo, so the asserts follow whatever those files hold.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class ServidorTests
{
    static string Archivo(string nombre) => File.ReadAllText(Path.Combine(Partida.servidor, "carCrash", nombre));

    [Fact]
    public void ElArranqueOnlineGuardaLosTopTenYLosRecordsDeLosNiveles10a12()
    {
        var j = Partida.Nueva(online: true);
        // Set after Nueva and before the loader runs, so the record time is parsed under the comma
        // culture and must still give 32.48.
        CultureInfo.CurrentCulture = new CultureInfo("es-ES"); // a device with a decimal comma: the server writes 32.48
        j.Carga("loader");
        j.Ordenes("wait 10");
        Assert.True(@global.internet);
        Assert.Equal(32.48f, @global.lastTiempo10);
        Assert.Contains("cargando: level 10", j.salida);
        Assert.Equal(Archivo("lev01.txt"), @global.topten01);
        Assert.Equal("Rallyman", @global.lastNick10);
        Assert.Equal(Archivo("array10Datos.txt"), @global.lastSalvadoCadena10);
        Assert.Equal(Archivo("array12Datos.txt"), PlayerPrefs.GetString("lastSalvadoCadena12"));
        Assert.Equal("escena00", j.escena);
    }

    [Fact]
    public void UnRecordYaGuardadoNoSeDescargaOtraVez()
    {
        // The stored nick, country, date and time match level 10's record, so its ghost string
        // "guardada" is kept while level 11's is downloaded.
        var j = Partida.Nueva(true, SystemLanguage.English, "nick10=Rallyman", "pais10=USA", "fecha10=05/17/2014", "lastSalvadoCadena10=guardada");
        PlayerPrefs.SetFloat("tiempo10", 32.48f);
        j.Carga("loader");
        j.Ordenes("wait 10");
        Assert.Equal("guardada", PlayerPrefs.GetString("lastSalvadoCadena10"));
        Assert.Equal(Archivo("array11Datos.txt"), PlayerPrefs.GetString("lastSalvadoCadena11"));
    }

    [Fact]
    public void UnaDescargaFallidaNoDetieneElCargador()
    {
        var copia = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(copia, "carCrash"));
        foreach (var f in Directory.GetFiles(Path.Combine(Partida.servidor, "carCrash"))) File.Copy(f, Path.Combine(copia, "carCrash", Path.GetFileName(f)));
        // Deleting lev05.txt makes one download fail, yet the loader still reaches escena00, with
        // internet left false.
        File.Delete(Path.Combine(copia, "carCrash", "lev05.txt"));
        var j = Partida.Nueva();
        // Set after Nueva, so it replaces the server folder for this game only.
        WWW.carpetaServidor = copia;
        j.Carga("loader");
        j.Ordenes("wait 10");
        Assert.False(@global.internet); // the menu then shows its no-internet notice, as with no server at all
        Assert.Equal("escena00", j.escena);
        j.Ordenes("wait 1", "tap GUInext2", "wait 1");
        Assert.Equal("  NO INTERNET CONNECTION DETECTED!", GameObject.Find("salida3").guiText.text);
        Assert.DoesNotContain(j.salida, l => l.StartsWith("error"));
    }
}
