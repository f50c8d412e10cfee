// The host: Unity's part. Loads a scene from the scene table, runs frames and feeds typed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Hosts one scene at a time. Carga builds the scene from the Escenas table and wires it. Each
/// Fotograma runs the Unity-style phases in a fixed order. Orden turns one typed line into input
/// events and frames. All engine state lives in static members of the UnityEngine types, so the
/// constructor resets them before anything else.
/// </summary>
public class Juego
{
    /// <summary>
    /// Every line passed to Escribe, in order, whether or not it is echoed; the same list collects
    /// log lines, errors, scene headers and GUI text changes.
    /// </summary>
    public readonly List<string> salida = new List<string>();
    /// <summary>
    /// Setting this to null silences the echo, because Escribe writes through consola?.WriteLine;
    /// salida still gets every line.
    /// </summary>
    public TextWriter consola = Console.Out;
    public bool teclado; // level 1 played from the keyboard (entradaTeclado01)
    public string escena { get; private set; }
    /// <summary>
    /// Scripts that have already had Start called; Carga empties it, so scripts in a newly loaded
    /// scene get Start again.
    /// </summary>
    readonly HashSet<MonoBehaviour> arrancados = new HashSet<MonoBehaviour>();
    /// <summary>
    /// Keys of errors already printed, built from type, method, exception type and first source
    /// frame, so a failure that repeats every frame is printed only once per Juego.
    /// </summary>
    readonly HashSet<string> errores = new HashSet<string>();
    /// <summary>
    /// For each GUIText, the text seen at the last check and the last text printed; AvisaTextos
    /// compares against both.
    /// </summary>
    readonly Dictionary<Component, (string texto, string avisado)> textos = new Dictionary<Component, (string, string)>();
    /// <summary>
    /// Scaled time not yet used up by fixed steps; it carries over between frames, so fixed steps
    /// don't line up one-to-one with frames.
    /// </summary>
    float acumuladoFijo;

    // settings: the folder that stands in for the score server, the PlayerPrefs file, the language, the screen
    public Juego(string servidor = null, string prefs = null, SystemLanguage idioma = SystemLanguage.English, int ancho = 1280, int alto = 720)
    {
        // Invariant culture means float-to-string conversions in the scripts (such as the clock
        // text) use '.' as the decimal point whatever the machine's locale is.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        WWW.carpetaServidor = servidor;
        PlayerPrefs.Abre(prefs);
        // Muestra lists only keys written since the last show, so writes left over from a previous
        // Juego in the same process are dropped here.
        PlayerPrefs.escritas.Clear();
        Application.systemLanguage = idioma;
        // A value of -1 means no target; Fotograma and Espera then step at 60 frames a second
        // until a script sets a rate.
        Application.targetFrameRate = -1;
        Application.nivelPendiente = null;
        Screen.width = ancho;
        Screen.height = alto;
        Time.time = 0;
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.03f; // the project's fixed step (the scripts restore 0.03 after slow motion)
        Input.toques.Clear();
        Input.teclas.Clear();
        Input.ejes.Clear();
        Input.acceleration = Vector3.zero;
        // Debug.Log output goes through Escribe with a "log: " prefix, so it lands in salida in
        // step with everything else.
        Debug.salida = m => Escribe("log: " + m);
        Application.avisos = Escribe;
        // The scene list and the coroutine list are static, so clearing them lets a second Juego
        // in the same process start empty.
        GameObject.escena.Clear();
        Coroutine.activas.Clear();
    }

    /// <summary>
    /// Unset variables fall back to defaults. A language name that Enum.TryParse can't read
    /// (ignoring case) also becomes English.
    /// </summary>
    public static Juego DesdeEntorno() => new Juego(
        Environment.GetEnvironmentVariable("CARCRASH_SERVIDOR"),
        Environment.GetEnvironmentVariable("CARCRASH_PREFS"),
        Enum.TryParse(Environment.GetEnvironmentVariable("CARCRASH_IDIOMA"), true, out SystemLanguage idioma) ? idioma : SystemLanguage.English,
        Medida(0, 1280), Medida(1, 720));

    static int Medida(int lado, int defecto)
    {
        // CARCRASH_PANTALLA is read as WIDTHxHEIGHT. "1920x1080" gives 1920 for side 0 and 1080
        // for side 1. Each side is parsed on its own, so "1920xabc" gives width 1920 and the
        // default height 720. "1920" alone has one part and gives both defaults.
        var lados = (Environment.GetEnvironmentVariable("CARCRASH_PANTALLA") ?? "").Split('x');
        return lados.Length == 2 && int.TryParse(lados[lado], out var medida) ? medida : defecto;
    }

    public void Escribe(string linea)
    {
        salida.Add(linea);
        consola?.WriteLine(linea);
    }

    // --- scenes ---
    public void Carga(string nombre)
    {
        // Texts of the outgoing scene that changed but had not yet held for a frame are printed
        // before they are destroyed.
        AvisaTextos(true);
        // The loop walks a snapshot of the scene list taken by ToArray.
        foreach (var g in GameObject.escena.ToArray()) Object.Destroy(g);
        Object.DestruyePendientes();
        GameObject.destruidos.Clear();
        // Per-scene state is reset here. Keys, axes and tilt are not cleared, so a tilt set
        // earlier still applies in the new scene.
        Coroutine.activas.Clear();
        arrancados.Clear();
        acumuladoFijo = 0;
        textos.Clear();
        Input.toques.Clear();
        escena = nombre;
        // The scene builder is found by name, as a static method of Escenas. A name with no such
        // method still loads, as an empty scene, and says so in its header line.
        var montaje = typeof(Escenas).GetMethod(nombre, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        Escribe("== scene " + nombre + (montaje == null ? " (not in the scene table: empty)" : ""));
        montaje?.Invoke(null, new object[] { this });
        // Scripts are listed only from objects that are active now; an object deactivated during
        // building gets no wiring, Main or Awake.
        var scripts = Scripts();
        // Inspector wiring: a script's GameObject or Transform field that names an object of the scene gets it
        foreach (var s in scripts)
            foreach (var f in s.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(s) == null))
            {
                var g = GameObject.escena.FirstOrDefault(x => x.name == f.Name);
                if (g != null && f.FieldType == typeof(GameObject)) f.SetValue(s, g);
                if (g != null && f.FieldType == typeof(Transform)) f.SetValue(s, g.transform);
            }
        // Main runs on every script before Awake runs on any of them, so Car03 has its
        // SoundController03 by the time any Awake runs.
        foreach (var s in scripts) Llama(s, "Main");
        foreach (var s in scripts) Llama(s, "Awake");
    }

    // the game always boots through the loader (global); then it goes on to the scene asked for, if another
    public void Arranca(string nombre = "loader")
    {
        // The loop waits up to 1200 frames (20 s at the default 60 fps) for the loader to move on.
        // If the scene it reached is not the one asked for, that scene is then loaded directly. If
        // it is the same, it is not loaded a second time.
        Carga("loader");
        for (int i = 0; i < 1200 && escena == "loader" && nombre != "loader"; i++) Fotograma();
        if (nombre != "loader" && nombre != escena) Carga(nombre);
    }

    // an object of the scene with the scripts (and engine components) that sit on it
    public GameObject Objeto(string nombre, params Type[] componentes) => Objeto(nombre, Vector3.zero, componentes);
    /// <summary>
    /// Components are added in the order given.
    /// </summary>
    public GameObject Objeto(string nombre, Vector3 posicion, params Type[] componentes)
    {
        var g = new GameObject(nombre);
        g.transform.position = posicion;
        foreach (var t in componentes) g.AddComponent(t);
        return g;
    }
    /// <summary>
    /// The parent is set before localPosition, so posicionLocal is taken relative to the parent.
    /// </summary>
    public GameObject Hijo(GameObject padre, string nombre, Vector3 posicionLocal, params Type[] componentes)
    {
        var g = Objeto(nombre, componentes);
        g.transform.parent = padre.transform;
        g.transform.localPosition = posicionLocal;
        return g;
    }
    // a GUI element of the scene's layout, placed in viewport coordinates (0..1)
    public GameObject Boton(string nombre, float x, float y) => Objeto(nombre, new Vector3(x, y, 0), typeof(GUITexture));

    // the components of that type on the object itself, and on every active object of the scene
    static IEnumerable<T> Propios<T>(GameObject g) => g.GetComponentsInChildren(typeof(T)).Where(c => c.gameObject == g).Cast<T>();
    /// <summary>
    /// Only objects active in the hierarchy count, so an object turned off with SetActive(false)
    /// drops out of every phase.
    /// </summary>
    static List<T> Activos<T>() => GameObject.escena.Where(g => g.activeInHierarchy).SelectMany(Propios<T>).ToList();
    static List<MonoBehaviour> Scripts() => Activos<MonoBehaviour>();

    /// <summary>
    /// Walks from the script's own type up its base types, stopping before MonoBehaviour. At each
    /// level it looks only at methods declared there, so the most derived declaration wins; Car10
    /// therefore runs Car08's methods unless it declares its own. Methods match on name and
    /// parameter count only.
    /// </summary>
    static MethodInfo Metodo(Type t, string nombre, int parametros)
    {
        for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .FirstOrDefault(x => x.Name == nombre && x.GetParameters().Length == parametros);
            if (m != null) return m;
        }
        return null;
    }

    // Start runs before a script's first frame or physics event
    List<MonoBehaviour> ArrancaNuevos()
    {
        // HashSet.Add is true only the first time, so Start runs once per script per scene. A
        // script that is disabled now gets its Start in the first frame it is found enabled.
        var scripts = Scripts().Where(s => s.enabled).ToList();
        foreach (var s in scripts.Where(s => arrancados.Add(s))) Llama(s, "Start");
        return scripts;
    }

    // as Unity: an exception is printed and the frame goes on
    public void Llama(MonoBehaviour s, string nombre, params object[] args)
    {
        var metodo = Metodo(s.GetType(), nombre, args.Length);
        if (metodo == null || s == null) return;
        try
        {
            // A method that returns an IEnumerator is started as a coroutine on the same script,
            // the way Unity treats an IEnumerator Start.
            if (metodo.Invoke(s, args) is IEnumerator rutina) s.StartCoroutine(rutina);
        }
        catch (TargetInvocationException e)
        {
            var fallo = e.InnerException;
            // The first stack line containing " in " carries file and line information. When there
            // is none, the place is empty and errors are keyed by type, method and exception
            // alone.
            var lugar = fallo.StackTrace?.Split('\n').FirstOrDefault(l => l.Contains(" in ")) ?? "";
            if (errores.Add(s.GetType().Name + "." + nombre + fallo.GetType().Name + lugar))
                Escribe($"error: {s.GetType().Name}.{nombre}: {fallo.GetType().Name}: {fallo.Message} {lugar.Trim()}");
        }
    }

    // --- the frame ---
    public void Fotograma()
    {
        // Frame length is taken from the target rate, not from a clock. At 30 fps (Car03 sets
        // this) real is 0.0333 s. With fixedDeltaTime 0.03 a frame usually runs one fixed step and
        // keeps 0.0033, and every ninth or tenth frame runs two.
        float real = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
        float dt = real * Time.timeScale;
        // Start for newly found scripts runs before this frame's FixedUpdate. The list is taken
        // once, so a script created during the frame waits for the next one.
        var scripts = ArrancaNuevos();
        acumuladoFijo += dt;
        // The positive-step check keeps a zero fixedDeltaTime from looping forever.
        while (Time.fixedDeltaTime > 0 && acumuladoFijo >= Time.fixedDeltaTime)
        {
            acumuladoFijo -= Time.fixedDeltaTime;
            // Scripts read Time.deltaTime inside FixedUpdate (Car03's drag and thrust do), so it
            // holds the fixed step while they run.
            Time.deltaTime = Time.fixedDeltaTime;
            // The s filter drops destroyed scripts. FixedUpdate is not filtered on enabled, unlike
            // Update and OnGUI below.
            foreach (var s in scripts.Where(s => s)) Llama(s, "FixedUpdate");
            // Physics integrates once per fixed step, after every script's FixedUpdate for that
            // step.
            Rigidbody.PasoFisico(Time.fixedDeltaTime);
        }
        // Time advances by the scaled frame time only after the fixed steps, so Update sees the
        // new time.
        Time.deltaTime = dt;
        Time.time += dt;
        foreach (var s in scripts.Where(s => s && s.enabled)) Llama(s, "Update");
        // Coroutines move on after all Updates and before OnGUI.
        Coroutine.AvanzaTodas();
        foreach (var s in scripts.Where(s => s && s.enabled)) Llama(s, "OnGUI");
        // Objects destroyed during the frame go only after OnGUI, so every phase of this frame
        // still finds them.
        Object.DestruyePendientes();
        // Texts are printed only once they have held for a frame, so a clock that changes every
        // frame is not printed.
        AvisaTextos(false);
        // The loop runs backwards so RemoveAt does not skip an entry. Ended touches leave, and the
        // others turn Stationary, so a touch shows Began for exactly one frame.
        for (int i = Input.toques.Count - 1; i >= 0; i--)
        {
            if (Input.toques[i].phase == TouchPhase.Ended) Input.toques.RemoveAt(i);
            else Input.toques[i] = new Touch { phase = TouchPhase.Stationary, position = Input.toques[i].position };
        }
        // Keys last one frame.
        Input.teclasPulsadas.Clear();
        Input.teclas.Clear();
        // A level asked for during the frame is loaded at its end. The request is cleared first,
        // so a request made while the new scene builds stays pending for the next frame.
        if (Application.nivelPendiente != null)
        {
            var nivel = Application.nivelPendiente;
            Application.nivelPendiente = null;
            Carga(nivel);
        }
    }

    // a GUI text is printed when it changes and then holds for a frame (a running clock is not)
    void AvisaTextos(bool todos)
    {
        foreach (var t in Activos<GUIText>())
        {
            string ahora = t.enabled && (t.text ?? "").Trim() != "" ? t.text : null;
            textos.TryGetValue(t, out var antes);
            if ((ahora == antes.texto || todos) && ahora != antes.avisado)
            {
                Escribe($"{t.name}: {(ahora == null ? "(hidden)" : ahora.Replace("\n", "\\n"))}");
                antes.avisado = ahora;
            }
            textos[t] = (ahora, antes.avisado);
        }
    }

    /// <summary>
    /// Counts unscaled frame time, so a wait spans the same number of frames in slow motion. The
    /// 1e-4 tolerance absorbs float drift: at 60 fps, sixty additions of 1/60 can fall just short
    /// of 1 and would otherwise add a 61st frame. The rate is reread every frame, so a Start that
    /// sets 30 fps mid-wait changes the step.
    /// </summary>
    public void Espera(float segundos)
    {
        float real = 0;
        while (real < segundos - 1e-4f)
        {
            real += 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            Fotograma();
        }
    }

    Vector2 Centro(string nombre)
    {
        // Centre of the named GUITexture's screen rectangle. A missing object gives an empty rect,
        // so a touch lands at 0,0.
        var r = GameObject.Find(nombre)?.guiTexture.Pantalla() ?? new Rect();
        return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
    }

    GameObject Coche() => GameObject.Find("Car");

    // --- typed commands ---
    public bool Orden(string linea)
    {
        // Words split on any whitespace. Blank lines and lines starting with '#' are skipped, and
        // the loop continues.
        var palabras = linea.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (palabras.Length == 0 || palabras[0].StartsWith("#")) return true;
        // Absent numbers take the default. Mistyped ones throw FormatException, which the catch
        // below turns into a message.
        float Num(int i, float defecto) => palabras.Length > i ? float.Parse(palabras[i], CultureInfo.InvariantCulture) : defecto;
        try
        {
            switch (palabras[0])
            {
                case "wait": Espera(Num(1, 1)); break;
                // A tap is two frames: Began at the button's centre, then Ended. The list is
                // cleared in between so the first touch, by then Stationary, does not linger.
                case "tap":
                    Input.toques.Add(new Touch { phase = TouchPhase.Began, position = Centro(palabras[1]) });
                    Fotograma();
                    Input.toques.Clear();
                    Input.toques.Add(new Touch { phase = TouchPhase.Ended, position = Centro(palabras[1]) });
                    Fotograma();
                    break;
                // Hold keeps the touch down for Num(2, 1) seconds of frames; it turns Stationary
                // after the first one.
                case "hold":
                    Input.toques.Add(new Touch { phase = TouchPhase.Began, position = Centro(palabras[1]) });
                    Espera(Num(2, 1));
                    Input.toques.Clear();
                    Input.toques.Add(new Touch { phase = TouchPhase.Ended, position = Centro(palabras[1]) });
                    Fotograma();
                    break;
                // Tilt and axis values persist until set again.
                case "tilt": Input.acceleration = new Vector3(Num(1, 0), 0, 0); break;
                // The key name is lower-cased and goes into both the held and the pressed list;
                // both are cleared at the end of the one frame run here.
                case "key":
                    Input.teclas.Add(palabras[1].ToLowerInvariant());
                    Input.teclasPulsadas.Add(palabras[1].ToLowerInvariant());
                    Fotograma();
                    break;
                case "axis": Input.ejes[palabras[1]] = Num(2, 0); break;
                // Start runs first, so the scripts have their references before the event. For
                // example, "enter way05" gives Car's scripts OnTriggerEnter with way05's collider,
                // and Car03 moves its marker to point 5. A third word picks a receiver other than
                // Car.
                case "enter":
                    ArrancaNuevos();
                    var nombreQuien = palabras.Length > 2 ? palabras[2] : "Car";
                    var quien = GameObject.Find(nombreQuien);
                    var disparador = GameObject.Find(palabras[1]);
                    if (quien == null || disparador == null) { Escribe("no object " + (quien == null ? nombreQuien : palabras[1])); break; }
                    foreach (var s in Propios<MonoBehaviour>(quien))
                        Llama(s, "OnTriggerEnter", disparador.collider);
                    Fotograma();
                    break;
                // The collision speed is placed on z. Car03 reacts only above 30 and only to names
                // starting "Riv", so "hit Rival02 31" starts slow motion and "hit Rival02 30" does
                // nothing.
                case "hit":
                    ArrancaNuevos();
                    var contra = GameObject.Find(palabras[1]);
                    if (contra == null) { Escribe("no object " + palabras[1]); break; } // destroyed in this scene
                    var choque = new Collision { gameObject = contra, relativeVelocity = new Vector3(0, 0, Num(2, 0)) };
                    foreach (var s in Propios<MonoBehaviour>(Coche()))
                        Llama(s, "OnCollisionEnter", choque);
                    Fotograma();
                    break;
                case "show": Muestra(); break;
                // Returning false ends Program's read loop.
                case "quit": return false;
                default: Escribe("unknown command: " + palabras[0]); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Escribe("bad command (see README): " + linea.Trim()); // a number missing or mistyped
        }
        // After every command, texts that changed are printed at once, without waiting a frame.
        AvisaTextos(true);
        return true;
    }

    void Muestra()
    {
        Escribe("scene: " + escena);
        foreach (var t in Activos<GUIText>())
            if (t.enabled && (t.text ?? "").Trim() != "") Escribe($"  {t.name}: {t.text.Replace("\n", "\\n")}");
        // 3D texts in view, e.g. the name over the ghost
        foreach (var texto3D in Activos<TextMesh>())
            if (texto3D.renderer.enabled && (texto3D.text ?? "").Trim() != "") Escribe($"  {texto3D.name} (3D): {texto3D.text.Replace("\n", "\\n")}");
        var coche = GameObject.escena.FirstOrDefault(g => g.name == "Car");
        // The gear script is whichever component on Car or its children declares or inherits a
        // parameterless CambioDeMarchas.
        var script = coche?.GetComponentsInChildren(typeof(MonoBehaviour)).FirstOrDefault(s => Metodo(s.GetType(), "CambioDeMarchas", 0) != null);
        if (script != null)
        {
            FieldInfo marcha = null;
            // GetField does not return private fields of base types, so the loop walks up the base
            // chain; Car10's gear lives in Car08's private marchaActual.
            for (var t = script.GetType(); marcha == null && t != null; t = t.BaseType) marcha = t.GetField("marchaActual", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            Escribe($"  car: speed {coche.rigidbody.velocity.magnitude:F1} gear {marcha?.GetValue(script)} at {coche.transform.position}");
        }
        // the ghost and the rivals
        foreach (var g in GameObject.escena.Where(g => g.name == "enemigo" || g.name.StartsWith("Rival")))
            Escribe($"  {g.name} at {g.transform.position}");
        foreach (var clave in PlayerPrefs.escritas.Distinct())
        {
            var valor = PlayerPrefs.GetString(clave);
            // A key is shown as a string when it has one, cut to 40 characters plus "...".
            // Otherwise it is shown as an int when that is nonzero, and otherwise as a float, so
            // an int stored as 0 shows as the float 0.
            Escribe($"  prefs {clave} = {(valor != "" ? valor.Length > 40 ? valor.Substring(0, 40) + "..." : valor : PlayerPrefs.GetInt(clave) != 0 ? PlayerPrefs.GetInt(clave).ToString() : PlayerPrefs.GetFloat(clave).ToString(CultureInfo.InvariantCulture))}");
        }
        // The next show lists only keys written after this one.
        PlayerPrefs.escritas.Clear();
    }
}
