/*
 * Boots the game and prepares shared state for the later scenes. The Start coroutine sets frame
 * rate and quality, then loads the player name, level progress and cached records from
 * PlayerPrefs. It picks UI text for the system language and sizes the loading screen, then checks
 * connectivity and downloads the top-ten texts for levels 1–9 and the latest records for levels
 * 10–12. Update follows that download through the nivelesALeer flags, then counts frames for about
 * one second, chooses a quality level and loads escena00. Static fields keep their values through
 * that scene load. At race end, finCarrera saves the best time and path and calls superaNivel to
 * update the two progress strings.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class @global : MonoBehaviour
{
    [NonSerialized]
    public static float tiempoMio;
    /// <summary>
    /// Race time that finCarrera compares with the stored best for the level.
    /// </summary>
    [NonSerialized]
    public static float crono;
    /// <summary>
    /// Set true before the connectivity check so Update shows download progress. Any failed request
    /// sets it false, and Update then stops waiting for downloads.
    /// </summary>
    [NonSerialized]
    public static bool internet;
    [NonSerialized]
    public static bool verListado;
    [NonSerialized]
    public static string miLecturaWeb;
    [NonSerialized]
    public static float tiempoABatir;
    /// <summary>
    /// Thirteen characters: a leading dash, then a '0' or '1' for each of levels 1–12, at the index
    /// equal to the level number. A '1' means the level is open.
    /// </summary>
    [NonSerialized]
    public static string nivelesVisibles;
    /// <summary>
    /// Same layout as nivelesVisibles, where a '1' at index n marks level n as completed.
    /// </summary>
    [NonSerialized]
    public static string nivelesSuperados;
    [NonSerialized]
    public static int nivel;
    [NonSerialized]
    public static int coche;
    [NonSerialized]
    public static float cvMotor;
    [NonSerialized]
    public static bool statusBarHidden;
    /// <summary>
    /// Screen width over 1280, later rounded to two decimals and set equal to coefV.
    /// </summary>
    private float coefH;
    /// <summary>
    /// Screen height over 720, later rounded to two decimals and set equal to coefH.
    /// </summary>
    private float coefV;
    [NonSerialized]
    public static string mensajeLong;
    [NonSerialized]
    public static bool rivalLlego;
    /// <summary>
    /// Frames counted by Update in the fourth second of the frame test; the count chooses the
    /// quality level.
    /// </summary>
    [NonSerialized]
    public static int frames;
    /// <summary>
    /// Seconds since the frame test started; it stops growing once it reaches 4.
    /// </summary>
    private float tframes;
    private int testVelo;
    [NonSerialized]
    public static string mensaje01, mensaje02, mensaje03, mensaje04, mensaje05, mensaje06, mensaje07, mensaje08, mensaje09, mensaje10, mensaje11, mensaje12, mensaje13, mensaje14, mensaje15, mes01, mes02, mes03, mes04, mes05, mes06, mes07, mes08, mes09, mes10, mes11, mes12, mensaje16, mensaje17, mensaje18, mensaje19, mensaje20, mensaje21, idioma;
    [NonSerialized]
    public static int rateit;
    [NonSerialized]
    public static string topten01, topten02, topten03, topten04, topten05, topten06, topten07, topten08, topten09;
    [NonSerialized]
    public static string Nick;
    [NonSerialized]
    public static string Pais;
    /// <summary>
    /// Slots 1–12 become 1 as each level's data downloads, and slot 0 stays 0. Update sums the
    /// slots to show progress.
    /// </summary>
    private int[] nivelesALeer;
    private int nivelMaximo;
    [NonSerialized]
    public static bool visibleNada;
    [NonSerialized]
    public static string lastNick10;
    [NonSerialized]
    public static string lastPais10;
    [NonSerialized]
    public static string lastFecha10;
    [NonSerialized]
    public static float lastTiempo10;
    /// <summary>
    /// Text of the second file for level 10, fetched only when that level's record changes. It is
    /// also stored in PlayerPrefs under the same key.
    /// </summary>
    [NonSerialized]
    public static string lastSalvadoCadena10;
    [NonSerialized]
    public static string lastNick11;
    [NonSerialized]
    public static string lastPais11;
    [NonSerialized]
    public static string lastFecha11;
    [NonSerialized]
    public static float lastTiempo11;
    [NonSerialized]
    public static string lastSalvadoCadena11;
    [NonSerialized]
    public static string lastNick12;
    [NonSerialized]
    public static string lastPais12;
    [NonSerialized]
    public static string lastFecha12;
    [NonSerialized]
    public static float lastTiempo12;
    [NonSerialized]
    public static string lastSalvadoCadena12;
    /// <summary>
    /// Filled by descompone with the latest downloaded record. Start compares these fields with the
    /// lastNick/lastPais/lastFecha/lastTiempo values for levels 10–12.
    /// </summary>
    private string stringAux;
    private string nickAux;
    private string paisAux;
    private string fechaAux;
    private float tiempoAux;
    /// <summary>
    /// Becomes true when all downloads are finished or skipped. From then on, Update runs the frame
    /// test instead of showing download progress.
    /// </summary>
    private bool testRealizado;
    /// <summary>
    /// Copy of the final frame count, kept after the test.
    /// </summary>
    [NonSerialized]
    public static int xframes;
    [NonSerialized]
    public static string mensaje23;
    [NonSerialized]
    public static bool stop, iniciarCarrera, miLlego;
    [NonSerialized]
    public static int sigRival;

    /// <summary>
    /// Runs as a coroutine. Everything before the first yield happens at once, so PlayerPrefs
    /// values, language text and screen sizes are ready on the first frame. The network part then
    /// runs over many frames while Update shows progress.
    /// </summary>
    public virtual IEnumerator Start()
    {
        Application.targetFrameRate = 60;
        QualitySettings.SetQualityLevel(2, true);
        // Slot 0 is never set to 1, and Update sums only slots 1–12.
        this.nivelesALeer = new int[13];
        this.nivelesALeer[0] = 0;
        this.nivelesALeer[1] = 0;
        this.nivelesALeer[2] = 0;
        this.nivelesALeer[3] = 0;
        this.nivelesALeer[4] = 0;
        this.nivelesALeer[5] = 0;
        this.nivelesALeer[6] = 0;
        this.nivelesALeer[7] = 0;
        this.nivelesALeer[8] = 0;
        this.nivelesALeer[9] = 0;
        this.nivelesALeer[10] = 0;
        this.nivelesALeer[11] = 0;
        this.nivelesALeer[12] = 0;
        this.nivelMaximo = 99;
        // Missing keys come back as an empty string or 0, which is how a first run is detected
        // below.
        global.Nick = PlayerPrefs.GetString("nick");
        global.Pais = PlayerPrefs.GetString("pais");
        global.lastNick10 = PlayerPrefs.GetString("nick10");
        global.lastPais10 = PlayerPrefs.GetString("pais10");
        global.lastFecha10 = PlayerPrefs.GetString("fecha10");
        global.lastTiempo10 = PlayerPrefs.GetFloat("tiempo10");
        global.lastNick11 = PlayerPrefs.GetString("nick11");
        global.lastPais11 = PlayerPrefs.GetString("pais11");
        global.lastFecha11 = PlayerPrefs.GetString("fecha11");
        global.lastTiempo11 = PlayerPrefs.GetFloat("tiempo11");
        global.lastNick12 = PlayerPrefs.GetString("nick12");
        global.lastPais12 = PlayerPrefs.GetString("pais12");
        global.lastFecha12 = PlayerPrefs.GetString("fecha12");
        global.lastTiempo12 = PlayerPrefs.GetFloat("tiempo12");
        this.testRealizado = false;
        global.visibleNada = true;
        // Sets every mensaje and mes field before any text is shown.
        this.idiomas();
        string cadena = PlayerPrefs.GetString("superados");
        // First run: no level completed yet.
        if (cadena == string.Empty)
        {
            global.nivelesSuperados = "-000000000000";
            PlayerPrefs.SetString("superados", global.nivelesSuperados);
            PlayerPrefs.Save();
        }
        else
        {
            global.nivelesSuperados = cadena;
        }

        cadena = PlayerPrefs.GetString("visibles");
        if (cadena == string.Empty)
        {
            // First run: levels 1, 2 and 3 are open.
            global.nivelesVisibles = "-111000000000";
            PlayerPrefs.SetString("visibles", global.nivelesVisibles);
            PlayerPrefs.Save();
        }
        else
        {
            global.nivelesVisibles = cadena;
        }

        // The first ten characters are the dash plus levels 1–9. When all nine are completed,
        // every level including 10–12 becomes visible, but only in memory; this change is not
        // saved here.
        string trozo = global.nivelesSuperados.Substring(0, 10);
        if (trozo == "-111111111")
        {
            global.nivelesVisibles = "-111111111111";
        }

        global.rateit = PlayerPrefs.GetInt("rateit");
        // An empty nick is treated as a fresh install. reseteoJuego then overwrites the progress
        // strings just loaded and clears rateit.
        if (global.Nick == string.Empty)
        {
            this.reseteoJuego();
        }

        global.statusBarHidden = true;
        // -1 is SleepTimeout.NeverSleep, so the screen is kept from dimming.
        Screen.sleepTimeout = -1;
        global.coche = 2;
        global.nivel = 1;
        global.cvMotor = 1f;
        this.proporcionesPantalla();
        // Set before the check so that Update's first frames show 'checking internet' rather than
        // jumping to the frame test.
        global.internet = true;
        // Update keeps showing 'checking internet' during this wait, because no slot is set yet.
        yield return new WaitForSeconds(2);
        // Connectivity probe; on error, one retry is made before the device is treated as offline.
        UnityEngine.WWW web1 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/test.html");
        yield return web1;
        if (web1.error == null)
        {
            global.internet = true;
        }
        else
        {
            UnityEngine.WWW web2 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/test.html");
            yield return web2;
            if (web2.error == null)
            {
                global.internet = true;
            }
            else
            {
                global.internet = false;
            }
        }

        // The nine top-ten texts are fetched one after another. A failure clears internet, but the
        // remaining requests in this block still run, because the flag is tested only once here.
        if (global.internet)
        {
            // On success the raw text is stored and the slot is marked, which raises Update's
            // progress count.
            UnityEngine.WWW web01 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/lev01.txt");
            yield return web01;
            if (web01.error == null)
            {
                global.topten01 = web01.text;
                this.nivelesALeer[1] = 1;
            }
            else
            {
                global.internet = false;
            }

            UnityEngine.WWW web02 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/lev02.txt");
            yield return web02;
            if (web02.error == null)
            {
                global.topten02 = web02.text;
                this.nivelesALeer[2] = 1;
            }
            else
            {
                global.internet = false;
            }

            UnityEngine.WWW web03 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/lev03.txt");
            yield return web03;
            if (web03.error == null)
            {
                global.topten03 = web03.text;
                this.nivelesALeer[3] = 1;
            }
            else
            {
                global.internet = false;
            }

            UnityEngine.WWW web04 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/lev04.txt");
            yield return web04;
            if (web04.error == null)
            {
                global.topten04 = web04.text;
                this.nivelesALeer[4] = 1;
            }
            else
            {
                global.internet = false;
            }

            UnityEngine.WWW web05 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/lev05.txt");
            yield return web05;
            if (web05.error == null)
            {
                global.topten05 = web05.text;
                this.nivelesALeer[5] = 1;
            }
            else
            {
                global.internet = false;
            }

            UnityEngine.WWW web06 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/lev06.txt");
            yield return web06;
            if (web06.error == null)
            {
                global.topten06 = web06.text;
                this.nivelesALeer[6] = 1;
            }
            else
            {
                global.internet = false;
            }

            UnityEngine.WWW web07 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/lev07.txt");
            yield return web07;
            if (web07.error == null)
            {
                global.topten07 = web07.text;
                this.nivelesALeer[7] = 1;
            }
            else
            {
                global.internet = false;
            }

            UnityEngine.WWW web08 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/lev08.txt");
            yield return web08;
            if (web08.error == null)
            {
                global.topten08 = web08.text;
                this.nivelesALeer[8] = 1;
            }
            else
            {
                global.internet = false;
            }

            UnityEngine.WWW web09 = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/lev09.txt");
            yield return web09;
            if (web09.error == null)
            {
                global.topten09 = web09.text;
                this.nivelesALeer[9] = 1;
            }
            else
            {
                global.internet = false;
            }

            // Levels 10–12 use a single record line instead of a top-ten. descompone splits it
            // into nick, country, time and date.
            UnityEngine.WWW web10b = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/array10Data.txt");
            yield return web10b;
            // Set to 1 when any of the four fields differs from the copy saved in PlayerPrefs.
            int nuevo;
            if (web10b.error == null)
            {
                this.stringAux = web10b.text;
                this.descompone(this.stringAux);
                this.nivelesALeer[10] = 1;
                nuevo = 0;
                if (this.nickAux != global.lastNick10)
                {
                    nuevo = 1;
                }

                if (this.paisAux != global.lastPais10)
                {
                    nuevo = 1;
                }

                if (this.fechaAux != global.lastFecha10)
                {
                    nuevo = 1;
                }

                if (this.tiempoAux != global.lastTiempo10)
                {
                    nuevo = 1;
                }

                // Only a changed record triggers the second download. The new record is saved
                // first, so it is kept even if that download fails.
                if (nuevo == 1)
                {
                    PlayerPrefs.SetString("nick10", this.nickAux);
                    PlayerPrefs.SetString("pais10", this.paisAux);
                    PlayerPrefs.SetString("fecha10", this.fechaAux);
                    PlayerPrefs.SetFloat("tiempo10", this.tiempoAux);
                    PlayerPrefs.Save();
                    // The text of this file is stored whole, with no parsing here.
                    UnityEngine.WWW web10a = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/array10Datos.txt");
                    yield return web10a;
                    if (web10a.error == null)
                    {
                        global.lastSalvadoCadena10 = web10a.text;
                        PlayerPrefs.SetString("lastSalvadoCadena10", global.lastSalvadoCadena10);
                        PlayerPrefs.Save();
                    }

                    // Reloaded from PlayerPrefs so the static copies match what was saved and the
                    // next comparison uses them.
                    global.lastNick10 = PlayerPrefs.GetString("nick10");
                    global.lastPais10 = PlayerPrefs.GetString("pais10");
                    global.lastFecha10 = PlayerPrefs.GetString("fecha10");
                    global.lastTiempo10 = PlayerPrefs.GetFloat("tiempo10");
                }
            }
            else
            {
                global.internet = false;
            }

            // Same steps as level 10, with keys ending in 11.
            UnityEngine.WWW web11b = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/array11Data.txt");
            yield return web11b;
            if (web11b.error == null)
            {
                this.stringAux = web11b.text;
                this.descompone(this.stringAux);
                this.nivelesALeer[11] = 1;
                nuevo = 0;
                if (this.nickAux != global.lastNick11)
                {
                    nuevo = 1;
                }

                if (this.paisAux != global.lastPais11)
                {
                    nuevo = 1;
                }

                if (this.fechaAux != global.lastFecha11)
                {
                    nuevo = 1;
                }

                if (this.tiempoAux != global.lastTiempo11)
                {
                    nuevo = 1;
                }

                if (nuevo == 1)
                {
                    PlayerPrefs.SetString("nick11", this.nickAux);
                    PlayerPrefs.SetString("pais11", this.paisAux);
                    PlayerPrefs.SetString("fecha11", this.fechaAux);
                    PlayerPrefs.SetFloat("tiempo11", this.tiempoAux);
                    PlayerPrefs.Save();
                    UnityEngine.WWW web11a = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/array11Datos.txt");
                    yield return web11a;
                    if (web11a.error == null)
                    {
                        global.lastSalvadoCadena11 = web11a.text;
                        PlayerPrefs.SetString("lastSalvadoCadena11", global.lastSalvadoCadena11);
                        PlayerPrefs.Save();
                    }

                    global.lastNick11 = PlayerPrefs.GetString("nick11");
                    global.lastPais11 = PlayerPrefs.GetString("pais11");
                    global.lastFecha11 = PlayerPrefs.GetString("fecha11");
                    global.lastTiempo11 = PlayerPrefs.GetFloat("tiempo11");
                }
            }
            else
            {
                global.internet = false;
            }

            // Same steps as level 10, with keys ending in 12.
            UnityEngine.WWW web12b = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/array12Data.txt");
            yield return web12b;
            if (web12b.error == null)
            {
                this.stringAux = web12b.text;
                this.descompone(this.stringAux);
                this.nivelesALeer[12] = 1;
                nuevo = 0;
                if (this.nickAux != global.lastNick12)
                {
                    nuevo = 1;
                }

                if (this.paisAux != global.lastPais12)
                {
                    nuevo = 1;
                }

                if (this.fechaAux != global.lastFecha12)
                {
                    nuevo = 1;
                }

                if (this.tiempoAux != global.lastTiempo12)
                {
                    nuevo = 1;
                }

                if (nuevo == 1)
                {
                    PlayerPrefs.SetString("nick12", this.nickAux);
                    PlayerPrefs.SetString("pais12", this.paisAux);
                    PlayerPrefs.SetString("fecha12", this.fechaAux);
                    PlayerPrefs.SetFloat("tiempo12", this.tiempoAux);
                    PlayerPrefs.Save();
                    UnityEngine.WWW web12a = new UnityEngine.WWW("http://www.racing-scores.example/carCrash/array12Datos.txt");
                    yield return web12a;
                    if (web12a.error == null)
                    {
                        global.lastSalvadoCadena12 = web12a.text;
                        PlayerPrefs.SetString("lastSalvadoCadena12", global.lastSalvadoCadena12);
                        PlayerPrefs.Save();
                    }

                    global.lastNick12 = PlayerPrefs.GetString("nick12");
                    global.lastPais12 = PlayerPrefs.GetString("pais12");
                    global.lastFecha12 = PlayerPrefs.GetString("fecha12");
                    global.lastTiempo12 = PlayerPrefs.GetFloat("tiempo12");
                }
            }
            else
            {
                global.internet = false;
            }
        }

        global.frames = 0;
        this.tframes = 0;
    }

    /// <summary>
    /// Restores first-run progress: no levels completed, levels 1–3 open and rateit 0. Nick,
    /// country and stored records are left unchanged. Each key is saved as soon as it is written.
    /// </summary>
    public virtual void reseteoJuego()
    {
        global.nivelesSuperados = "-000000000000";
        PlayerPrefs.SetString("superados", global.nivelesSuperados);
        PlayerPrefs.Save();
        global.nivelesVisibles = "-111000000000";
        PlayerPrefs.SetString("visibles", global.nivelesVisibles);
        PlayerPrefs.Save();
        global.rateit = 0;
        PlayerPrefs.SetInt("rateit", global.rateit);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Runs every frame in three phases: first download progress until testRealizado, then a frame
    /// count between 3 and 4 seconds, then the quality choice and the scene change.
    /// </summary>
    public virtual void Update()
    {
        // leidos stays 0 once the test has started, so the block below that starts the test cannot
        // run again.
        int leidos = 0;
        if (!this.testRealizado)
        {
            if (global.internet)
            {
                // Counts finished downloads. For example, levels 1–4 done shows 'level 4'. All
                // twelve give leidos 12 and end this phase.
                leidos = this.nivelesALeer[1] + this.nivelesALeer[2] + this.nivelesALeer[3] + this.nivelesALeer[4] + this.nivelesALeer[5] + this.nivelesALeer[6] + this.nivelesALeer[7] + this.nivelesALeer[8] + this.nivelesALeer[9] + this.nivelesALeer[10] + this.nivelesALeer[11] + this.nivelesALeer[12];
                if (leidos == 0)
                {
                    GameObject.Find("cargando").GetComponent<GUIText>().text = "checking internet";
                }
                else
                {
                    GameObject.Find("cargando").GetComponent<GUIText>().text = "level " + leidos;
                }
            }
            else
            {
                // Offline, whether from the start or after a failed request, the downloads are
                // skipped and the test starts at once.
                leidos = 12;
            }
        }

        if (leidos == 12 && !this.testRealizado)
        {
            this.testRealizado = true;
            GameObject.Find("cargando").GetComponent<GUIText>().text = "run test";
        }

        // Time builds up to 4 seconds, and frames are counted only after the total passes 3, so
        // frames measures about one second. At 60 fps that is about 60 frames; at 30 fps about 30,
        // which is below 35 and lowers quality.
        if (this.testRealizado && !(this.tframes >= 4))
        {
            this.tframes += Time.deltaTime;
            if (!(this.tframes <= 3))
            {
                global.frames++;
            }
        }

        // Once past 4 seconds the result is applied and escena00 loads. This block runs every
        // frame until the load takes place.
        if (!(this.tframes <= 4))
        {
            Debug.Log("fotogramas=" + global.frames);
            global.xframes = global.frames;
            // Fewer than 35 frames in that second selects quality level 0; otherwise level 2, the
            // same level Start set.
            if (global.frames < 35)
            {
                QualitySettings.SetQualityLevel(0, true);
            }
            else
            {
                QualitySettings.SetQualityLevel(2, true);
            }

            GameObject.Find("cargando").GetComponent<GUIText>().text = "starting...";
            Application.LoadLevel("escena00");
        }
    }

    /// <summary>
    /// Sizes the 'instrucciones' texture to the screen and scales the 'cargando' font from a
    /// 1280x720 reference.
    /// </summary>
    public virtual void proporcionesPantalla()
    {
        float width = Screen.width * 1f;
        float height = Screen.height * 1f;
        // 1 + (w - 1280) / 1280 equals w / 1280, so at 1920x1080 both coefficients are 1.5.
        this.coefH = 1 + (width - 1280f) / 1280f;
        this.coefV = 1 + (height - 720f) / 720f;
        // 1280 * coefH gives back the screen width, and porV likewise gives the screen height, so
        // the inset covers the whole screen.
        float porH = 1280 * this.coefH;
        // Rect is a struct, so the inset is copied, changed and assigned back; changing only the
        // copy would have no effect.
        Rect insetH = GameObject.Find("instrucciones").GetComponent<GUITexture>().pixelInset;
        insetH.width = porH;
        GameObject.Find("instrucciones").GetComponent<GUITexture>().pixelInset = insetH;
        float porV = 720 * this.coefV;
        Rect insetV = GameObject.Find("instrucciones").GetComponent<GUITexture>().pixelInset;
        insetV.height = porV;
        GameObject.Find("instrucciones").GetComponent<GUITexture>().pixelInset = insetV;
        // Rounding happens after the inset is set, so it affects only the font size.
        this.coefH = UnityEngine.Mathf.Round(this.coefH * 100f) / 100f;
        this.coefV = UnityEngine.Mathf.Round(this.coefV * 100f) / 100f;
        // Both coefficients take the smaller value. For example, at 1280x1024 coefH is 1.0 and
        // coefV is 1.4222, rounded to 1.42. Both become 1.0, and the font size is CeilToInt(30) =
        // 30.
        if (this.coefH != this.coefV)
        {
            if (!(this.coefH >= this.coefV))
            {
                this.coefV = this.coefH;
            }
            else
            {
                this.coefH = this.coefV;
            }
        }

        GameObject.Find("cargando").GetComponent<GUIText>().fontSize = UnityEngine.Mathf.CeilToInt(30 * this.coefH);
    }

    /// <summary>
    /// Fills every message and month field in English, then overwrites them for Spanish,
    /// Portuguese, French, German, Russian or Japanese. Any other system language keeps the English
    /// text.
    /// </summary>
    public virtual void idiomas()
    {
        // The enum name from systemLanguage is compared with the English language names below.
        idioma = Application.systemLanguage.ToString();
        mensaje01 = "YOU WIN";
        mensaje02 = "YOU LOSE";
        mensaje03 = "TIME IS FINISH";
        mensaje04 = "INVALID CHECKPOINTS";
        mensaje05 = "LAP ";
        mensaje06 = "YOU WIN, NEW \n LEVEL UNLOCKED";
        mensaje07 = "DO YOU LIKE \n THIS GAME?";
        mensaje08 = "Please, give us 5 stars";
        mensaje09 = "Help us to improve it!";
        mensaje10 = "Not in this moment";
        mensaje11 = "acceleration";
        mensaje12 = " ";
        mensaje13 = "DISTANCE:";
        mensaje14 = "Your opponent reached the finish";
        mensaje15 = "You need now internet connection";
        mensaje16 = "        YOUR OPPONENT: ";
        mensaje17 = "        COUNTRY: ";
        mensaje18 = "        TIME: ";
        mensaje19 = "        DATE: ";
        mensaje20 = "you";
        mensaje21 = "saving data, wait...";
        mensaje23 = "RESTART IN";
        mes01 = "January";
        mes02 = "February";
        mes03 = "March";
        mes04 = "April";
        mes05 = "May";
        mes06 = "June";
        mes07 = "July";
        mes08 = "August";
        mes09 = "September";
        mes10 = "October";
        mes11 = "November";
        mes12 = "December";
        if (idioma == "Spanish")
        {
            mensaje01 = "TÚ GANAS";
            mensaje02 = "TÚ PIERDES";
            mensaje03 = "EL TIEMPO SE HA \n ACABADO";
            mensaje04 = "PUNTOS DE CONTROL \n INVÁLIDOS";
            mensaje05 = "VUELTA ";
            mensaje06 = "TÚ GANAS, NUEVO \n NIVEL DESBLOQUEADO";
            mensaje07 = "¿TE GUSTA \n ESTE JUEGO?";
            mensaje08 = "Por favor, danos 5 estrellas";
            mensaje09 = "¡Ayúdanos a mejorarlo!";
            mensaje10 = "No en este momento";
            mensaje11 = "aceleración";
            mensaje12 = " ";
            mensaje13 = "DISTANCIA:";
            mensaje14 = "Tu rival llegó a la meta";
            mensaje15 = "Necesitas ahora conexión a internet";
            mensaje16 = "        TU RIVAL: ";
            mensaje17 = "        PAIS: ";
            mensaje18 = "        TIEMPO: ";
            mensaje19 = "        FECHA: ";
            mensaje20 = "tú";
            mensaje21 = "guardando datos, espere...";
            mensaje23 = "REINICIO EN";
            mes01 = "Enero";
            mes02 = "Febrero";
            mes03 = "Marzo";
            mes04 = "Abril";
            mes05 = "Mayo";
            mes06 = "Junio";
            mes07 = "Julio";
            mes08 = "Agosto";
            mes09 = "Septiembre";
            mes10 = "Octubre";
            mes11 = "Noviembre";
            mes12 = "Diciembre";
        }
        else if (idioma == "Portuguese")
        {
            mensaje01 = "VOCÊ GANHA";
            mensaje02 = "VOCÊ PERDEU";
            mensaje03 = "TEMPO É O \n ACABAMENTO";
            mensaje04 = "PONTOS DE VERIFICAÇÃO \n INVÁLIDOS";
            mensaje05 = "COLO ";
            mensaje06 = "VOCÊ GANHA, \n NOVO NÍVEL";
            mensaje07 = "VOCÊ GOSTA \n DESTE JOGO?";
            mensaje08 = "Por favor, dê-nos 5 estrelas";
            mensaje09 = "Ajude-nos a melhorar!";
            mensaje10 = "Não neste momento";
            mensaje11 = "aceleração";
            mensaje12 = " ";
            mensaje13 = "DISTÂNCIA:";
            mensaje14 = "Seu oponente alcançou o acabamento";
            mensaje15 = "Você precisa de conexão de internet agora";
            mensaje16 = "        SEU OPONENTE: ";
            mensaje17 = "        PAÍS: ";
            mensaje18 = "        TEMPO: ";
            mensaje19 = "        DATA: ";
            mensaje20 = "você";
            mensaje21 = "poupando dados, aguarde ...";
            mensaje23 = "REINÍCIO EM";
            mes01 = "Janeiro";
            mes02 = "Fevereiro";
            mes03 = "Março";
            mes04 = "Abril";
            mes05 = "Maio";
            mes06 = "Junho";
            mes07 = "Julho";
            mes08 = "Agosto";
            mes09 = "Setembro";
            mes10 = "Outubro";
            mes11 = "Novembro";
            mes12 = "Dezembro";
        }
        else if (idioma == "French")
        {
            mensaje01 = "VOUS GAGNEZ";
            mensaje02 = "TU AS PERDU";
            mensaje03 = "TEMPS EST FINI";
            mensaje04 = "POINTS DE CONTRÔLE \n NON VALIDES";
            mensaje05 = "TOUR ";
            mensaje06 = "VOUS GAGNEZ, NOUVEAU \n NIVEAU DÉBLOQUÉ";
            mensaje07 = "VOUS AIMEZ \n CE JEU?";
            mensaje08 = "S'il vous plaît, nous donner 5 étoiles";
            mensaje09 = "Aidez-nous à l'améliorer!";
            mensaje10 = "Pas en ce moment";
            mensaje11 = "accélération";
            mensaje12 = " ";
            mensaje13 = "DISTANCE:";
            mensaje14 = "Votre adversaire a atteint la finale";
            mensaje15 = "Vous devez maintenant, une connexion internet";
            mensaje16 = "        VOTRE ADVERSAIRE: ";
            mensaje17 = "        PAYS: ";
            mensaje18 = "        TEMPS: ";
            mensaje19 = "        DATE: ";
            mensaje20 = "toi";
            mensaje21 = "enregistrement de données, attendez...";
            mensaje23 = "REDÉMARRAGE DANS";
            mes01 = "Janvier";
            mes02 = "Février";
            mes03 = "Mars";
            mes04 = "Avril";
            mes05 = "Mai";
            mes06 = "Juin";
            mes07 = "Juillet";
            mes08 = "Août";
            mes09 = "Septembre";
            mes10 = "Octobre";
            mes11 = "Novembre";
            mes12 = "Décembre";
        }
        else if (idioma == "German")
        {
            mensaje01 = "DU GEWINNST";
            mensaje02 = "DU VERLIERST";
            mensaje03 = "ZEIT ABGELAUFEN IST";
            mensaje04 = "UNGÜLTIGER 'CHECKPOINTS'";
            mensaje05 = "RUNDE ";
            mensaje06 = "SIE GEWINNEN NEUE \n LEVEL ENTSPERRT";
            mensaje07 = "MAGST DU DIESES \n SPIEL?";
            mensaje08 = "Bitte, geben Sie uns 5 Sternen";
            mensaje09 = "Helfen Sie uns, es zu verbessern!";
            mensaje10 = "Nicht in diesem Moment";
            mensaje11 = "beschleunigung";
            mensaje12 = " ";
            mensaje13 = "ENTFERNUNG:";
            mensaje14 = "Dein Gegner ins Ziel gekommen";
            mensaje15 = "Sie brauchen jetzt Internet-Verbindung";
            mensaje16 = "        DEIN GEGNER: ";
            mensaje17 = "        LAND: ";
            mensaje18 = "        ZEIT: ";
            mensaje19 = "        DATUM: ";
            mensaje20 = "sie";
            mensaje21 = "daten speichern, warten...";
            mensaje23 = "NEUSTART IN";
            mes01 = "Januar";
            mes02 = "Februar";
            mes03 = "März";
            mes04 = "April";
            mes05 = "Mai";
            mes06 = "Juni";
            mes07 = "Juli";
            mes08 = "August";
            mes09 = "September";
            mes10 = "Oktober";
            mes11 = "November";
            mes12 = "Dezember";
        }
        else if (idioma == "Russian")
        {
            mensaje01 = "ТЫ ПОБЕДИЛ";
            mensaje02 = "ТЫ ПРОИГРАЛ";
            mensaje03 = "ВРЕМЯ ЗАВЕРШЕН";
            mensaje04 = "'CHECKPOINTS' недействительным";
            mensaje05 = "ЦИКЛ ";
            mensaje06 = "НОВЫЙ УРОВЕНЬ ОТКРЫННЫЙ";
            mensaje07 = "ТЕБЕ НРАВИТСЯ \n ЭТА ИГРА?";
            mensaje08 = "пожалуйста, Дайте нам 5 звезд";
            mensaje09 = "Помогите нам улучшить его!";
            mensaje10 = "Не в этот момент";
            mensaje11 = "ускорение";
            mensaje12 = " ";
            mensaje13 = "РАССТОЯНИЕ:";
            mensaje14 = "Ваш противник достиг финиша";
            mensaje15 = "Теперь подключение к Интернету требуется";
            mensaje16 = "        ВАШ ОППОНЕНТ: ";
            mensaje17 = "        СТРАНА: ";
            mensaje18 = "        ВРЕМЯ: ";
            mensaje19 = "        ДАТА: ";
            mensaje20 = "вы";
            mensaje21 = "Сохранение данных, ожидание...";
            mensaje23 = "ПЕРЕЗАПУСК ЧЕРЕЗ";
            mes01 = "Январь";
            mes02 = "Февраль";
            mes03 = "Март";
            mes04 = "Апрель";
            mes05 = "Май";
            mes06 = "Июнь";
            mes07 = "Июль";
            mes08 = "Август";
            mes09 = "Сентябрь";
            mes10 = "Октябрь";
            mes11 = "Ноябрь";
            mes12 = "Декабрь";
        }
        else if (idioma == "Japanese")
        {
            mensaje01 = "あなたが勝ちます";
            mensaje02 = "あなたは負けます";
            mensaje03 = "時間がアップしています";
            mensaje04 = "「チェックポイント」無効";
            mensaje05 = "LAP ";
            mensaje06 = "ロック解除された新しいレベル";
            mensaje07 = "あなたはこのゲームを好きですか？";
            mensaje08 = "お願いします, 私たちの5つ星を与えます";
            mensaje09 = "それは、私たちはそれを改善するのに役立ちます！";
            mensaje10 = "ていないこの瞬間に";
            mensaje11 = "加速度";
            mensaje12 = " ";
            mensaje13 = "距離:";
            mensaje14 = "相手に達した仕上げ";
            mensaje15 = "今すぐインターネットに接続する必要があります。";
            mensaje16 = "        対戦相手: ";
            mensaje17 = "        国: ";
            mensaje18 = "        時間: ";
            mensaje19 = "        日付: ";
            mensaje20 = "君は";
            mensaje21 = "データの保存、待機";
            mensaje23 = "再開まで";
            mes01 = "1 月";
            mes02 = "2 月";
            mes03 = "3 月";
            mes04 = "4 月";
            mes05 = "5 月";
            mes06 = "6 月";
            mes07 = "7 月";
            mes08 = "8 月";
            mes09 = "9 月";
            mes10 = "10 月";
            mes11 = "11 月";
            mes12 = "12 月";
        }
    }

    /// <summary>
    /// Splits a comma-separated record into field 1 nick, field 2 country, field 3 time and field 4
    /// date. A field is stored only when a comma follows it, and text after the fourth comma is
    /// ignored. A field that never ends in a comma keeps the value from the previous call. Example:
    /// 'abc,XX,83.5,d1,' gives nickAux 'abc', paisAux 'XX', tiempoAux 83.5 and fechaAux 'd1'.
    /// </summary>
    public virtual void descompone(string salvadoCadena)
    {
        string campo = string.Empty;
        int numeroCampo = 1;
        for (var x = 0; x < salvadoCadena.Length; x++)
        {
            string letra = salvadoCadena.Substring(x, 1);
            if (letra != ",")
            {
                campo += letra;
            }
            else
            {
                if (numeroCampo == 1)
                {
                    this.nickAux = campo;
                    campo = string.Empty;
                    numeroCampo++;
                }
                else if (numeroCampo == 2)
                {
                    this.paisAux = campo;
                    campo = string.Empty;
                    numeroCampo++;
                }
                else if (numeroCampo == 3)
                {
                    // Invariant culture makes the decimal point parse the same on every device. A
                    // non-numeric time throws FormatException, which ends the calling coroutine.
                    this.tiempoAux = float.Parse(campo, System.Globalization.CultureInfo.InvariantCulture);
                    campo = string.Empty;
                    numeroCampo++;
                }
                else if (numeroCampo == 4)
                {
                    this.fechaAux = campo;
                    campo = string.Empty;
                    numeroCampo++;
                }
            }
        }
    }

    // El paso de nivel: marca el nivel n en superados y abre el siguiente en visibles.
    // Devuelve true cuando eso abrió un nivel que estaba cerrado.
    public static bool superaNivel(int n)
    {
        // Precondition: both strings have 13 characters and n is the level's character index.
        // Example: n = 3 with visibles '-111000000000'. Index 4 is '0', so nuevo is true,
        // superados gets '1' at index 3, and visibles becomes '-111100000000'. For n = 12 nothing
        // is unlocked and the result is false.
        bool nuevo = n < 12 && global.nivelesVisibles.Substring(n + 1, 1) != "1";
        // Rebuilt from substrings because strings are immutable; writing '1' over an existing '1'
        // leaves the string unchanged.
        global.nivelesSuperados = global.nivelesSuperados.Substring(0, n) + "1" + global.nivelesSuperados.Substring(n + 1);
        if (n < 12)
        {
            global.nivelesVisibles = global.nivelesVisibles.Substring(0, n + 1) + "1" + global.nivelesVisibles.Substring(n + 2);
        }
        // Both strings are saved together so progress survives a restart.
        PlayerPrefs.SetString("superados", global.nivelesSuperados);
        PlayerPrefs.SetString("visibles", global.nivelesVisibles);
        PlayerPrefs.Save();
        return nuevo;
    }

    // El recorrido guardado para el fantasma: cada valor en milésimas, como diferencia del de 6 lugares antes
    // (los enemigo lo deshacen sumando hacia arriba), tras el índice final. Las diferencias se toman entre
    // milésimas ya enteras, para que al sumarlas el fantasma no se quede atrás.
    public static string cadenaRecorrido(float[] salvadoValores, int salvadoInd)
    {
        // Indexes 1 to salvadoInd + 30 are used and index 0 is left unused, so salvadoValores
        // needs at least salvadoInd + 31 entries.
        int[] milesimas = new int[salvadoInd + 31];
        // The cast truncates toward zero, so 1.2345 gives 1234.
        for (int z = 1; z <= salvadoInd + 30; z++) milesimas[z] = (int)(salvadoValores[z] * 1000);
        // The string starts with salvadoInd and a comma, before any values.
        System.Text.StringBuilder salvadoCadena = new System.Text.StringBuilder(salvadoInd + ",");
        // The first six values are written as they are and later ones as differences. Example:
        // values[1] = 0.5 and values[7] = 0.8 give 500 and 800, so position 7 is written as 300.
        // Every value, including the last, is followed by a comma.
        for (int z = 1; z <= salvadoInd + 30; z++) salvadoCadena.Append(z >= 7 ? milesimas[z] - milesimas[z - 6] : milesimas[z]).Append(",");
        return salvadoCadena.ToString();
    }

    // El final de una carrera del nivel n (finalizaJuego de cada coche): el resultado, el mejor tiempo,
    // el fantasma (si el coche graba su recorrido) y el progreso; luego vuelta al menú.
    // Sin llegar: mensajePerdida si lo hay (el rival llegó antes), si no mensaje03 (tiempo agotado).
    public static IEnumerator finCarrera(int n, bool hallegado, bool pasosBien, float[] salvadoValores, int salvadoInd, string mensajePerdida = null)
    {
        // The result is decided after this wait, so crono and the progress strings are read at
        // that moment.
        yield return new WaitForSeconds(2);
        // Message choice: if the car did not arrive, mensajePerdida or mensaje03. If it arrived
        // with bad checkpoints, mensaje04. If it arrived and is valid, mensaje06 when a level was
        // unlocked, otherwise mensaje01.
        string mensaje = mensajePerdida ?? global.mensaje03;
        if (hallegado)
        {
            mensaje = global.mensaje04;
        }
        if (hallegado && pasosBien)
        {
            string nivel = n.ToString("00");
            float mejor = PlayerPrefs.GetFloat("salvado" + nivel); // 0: ningún tiempo guardado aún
            // A lower time is better, and the first valid finish always saves. Example: with 95.2
            // stored, a crono of 91.0 saves 91.0, while 97.0 saves nothing and keeps the old path.
            if (mejor == 0 || global.crono < mejor)
            {
                PlayerPrefs.SetFloat("salvado" + nivel, global.crono);
                // A null path saves only the time. For levels 10–12 the key matches the one Start
                // fills from the download.
                if (salvadoValores != null)
                {
                    PlayerPrefs.SetString("lastSalvadoCadena" + nivel, global.cadenaRecorrido(salvadoValores, salvadoInd));
                }
            }
            // Progress is updated on every valid finish, even without a new best time.
            mensaje = global.superaNivel(n) ? global.mensaje06 : global.mensaje01;
        }
        // Both text objects get the same message before they are enabled.
        GameObject.Find("GUIplaca").guiTexture.enabled = true;
        GameObject.Find("GUImensaje1a").guiText.text = mensaje;
        GameObject.Find("GUImensaje1b").guiText.text = mensaje;
        GameObject.Find("GUImensaje1a").guiText.enabled = true;
        GameObject.Find("GUImensaje1b").guiText.enabled = true;
        // The message stays for six seconds, then the menu scene loads.
        yield return new WaitForSeconds(6);
        Application.LoadLevel("escena00");
    }
}
