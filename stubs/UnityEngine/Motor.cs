// Stand-in for Unity (UnityEngine): time, input, application, screen, PlayerPrefs, WWW, Debug, quality.
// The host sets what the device would give (input, time, settings); the scripts read it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Plain fields that only the host changes. Unity advances time and deltaTime by itself and
        /// makes them read-only.
        /// </summary>
        public static float deltaTime = 1 / 60f, time, fixedDeltaTime = 0.02f, timeScale = 1;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, C = 99, R = 114, Escape = 27 }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static readonly List<Touch> toques = new List<Touch>();
        public static readonly HashSet<string> teclas = new HashSet<string>(), teclasPulsadas = new HashSet<string>();
        public static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();
        public static Vector3 acceleration = Vector3.zero;
        public static int touchCount => toques.Count;
        public static Touch GetTouch(int i) => toques[i];
        public static bool GetKey(KeyCode tecla) => GetKey(tecla.ToString());
        public static bool GetKey(string tecla) => teclas.Contains(tecla.ToLowerInvariant());
        public static bool GetKeyDown(KeyCode tecla) => GetKeyDown(tecla.ToString());
        public static bool GetKeyDown(string tecla) => teclasPulsadas.Contains(tecla.ToLowerInvariant());
        /// <summary>
        /// An axis that was never set gives 0 here. In Unity an axis that is not set up throws an
        /// ArgumentException.
        /// </summary>
        public static float GetAxis(string eje) => ejes.TryGetValue(eje, out var v) ? v : 0;
    }

    public enum SystemLanguage { English, Spanish, Portuguese, French, German, Russian, Japanese }

    public static class Application
    {
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate = -1;
        public static string nivelPendiente;    // read by the host at the end of the frame
        public static Action<string> avisos; // what the host reports (URLs opened, quit)
        public static void LoadLevel(string nombre) => nivelPendiente = nombre;
        public static void OpenURL(string url) => avisos?.Invoke("OpenURL " + url);
        public static void Quit() => avisos?.Invoke("Quit");
    }

    public static class Screen
    {
        public static int width = 1280, height = 720, sleepTimeout;
    }

    public static class QualitySettings
    {
        public static int nivel;
        /// <summary>
        /// Only the index is stored. The second argument is ignored and no rendering setting
        /// changes.
        /// </summary>
        public static void SetQualityLevel(int n, bool cambiosCaros) => nivel = n;
    }

    public static class Debug
    {
        public static Action<string> salida = Console.WriteLine;
        public static void Log(object mensaje) => salida(mensaje?.ToString());
    }

    // A real key/value store kept in a file (one "key<TAB>type<TAB>value" a line).
    public static class PlayerPrefs
    {
        static string archivo;
        static readonly Dictionary<string, object> valores = new Dictionary<string, object>();
        public static readonly List<string> escritas = new List<string>();

        public static void Abre(string ruta)
        {
            archivo = ruta;
            valores.Clear();
            if (ruta == null || !File.Exists(ruta)) return;
            foreach (var campos in File.ReadAllLines(ruta).Select(l => l.Split('\t', 3)).Where(c => c.Length == 3))
                valores[campos[0]] = campos[1] == "i" ? int.Parse(campos[2]) : campos[1] == "f" ? float.Parse(campos[2], CultureInfo.InvariantCulture) : (object)campos[2].Replace("\\n", "\n");
        }

        static T Lee<T>(string clave, T defecto) => valores.TryGetValue(clave, out var valor) && valor is T leido ? leido : defecto;
        static void Pon(string clave, object valor) { valores[clave] = valor; escritas.Add(clave); }
        public static string GetString(string clave) => Lee(clave, "");
        public static int GetInt(string clave) => Lee(clave, 0);
        public static float GetFloat(string clave) => Lee(clave, 0f);
        public static void SetString(string clave, string valor) => Pon(clave, valor);
        public static void SetInt(string clave, int valor) => Pon(clave, valor);
        public static void SetFloat(string clave, float valor) => Pon(clave, valor);

        public static void Save()
        {
            if (archivo == null) return;
            File.WriteAllLines(archivo, valores.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" +
                (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : p.Value.ToString().Replace("\n", "\\n"))));
        }
    }

    // The game's hosts are placeholders: a URL's path is read from the folder that stands in for the server.
    public class WWW
    {
        public static string carpetaServidor; // null: no internet
        public readonly string text, error;

        /// <summary>
        /// The file is read at once in the constructor, so text or error is ready as soon as it
        /// returns. Unity's WWW downloads in the background.
        /// </summary>
        public WWW(string url)
        {
            var ruta = carpetaServidor == null ? null : Path.Combine(carpetaServidor, new Uri(url).AbsolutePath.TrimStart('/'));
            if (ruta != null && File.Exists(ruta)) text = File.ReadAllText(ruta);
            else error = carpetaServidor == null ? "no internet" : "404 Not Found";
        }
    }
}
