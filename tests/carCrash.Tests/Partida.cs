// Drives scenes through the start program's own host (play/Juego), with a PlayerPrefs file of the test's own.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Partida
{
    public static readonly string servidor = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/server"));

    // prefs: "key=value" pairs stored before the game starts (a value that parses as an int is stored as one, one with a point as a float)
    public static Juego Nueva(bool online = false, SystemLanguage idioma = SystemLanguage.English, params string[] prefs)
    {
        var archivo = Path.GetTempFileName();
        File.WriteAllLines(archivo, prefs.Select(p => p.Split('=', 2)).Select(p => p[0] + (int.TryParse(p[1], out _) ? "\ti\t" : p[1].Contains('.') && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? "\tf\t" : "\ts\t") + p[1]));
        return new Juego(online ? servidor : null, archivo, idioma) { consola = null };
    }

    public static Juego Ordenes(this Juego j, params string[] ordenes)
    {
        foreach (var o in ordenes) j.Orden(o);
        return j;
    }
}
