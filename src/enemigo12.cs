/*
 * Drives a replayed ghost car from a downloaded or cached recording of frames. Start picks the
 * data source: online, it fetches a short header, and only when the header's nick, country, date
 * or time differ from the values held in the global fields does it download the full recording and
 * store it in PlayerPrefs. Otherwise it reuses the cached string. descompone2 turns the string
 * into the shared salvadoValores array of absolute poses. Once Car12.cronoFunciona is true,
 * FixedUpdate alternates between loading the next frame (actualizaEnemigo) and moving halfway
 * toward it. Update spins the wheels by the distance covered, and OnGUI shows the distance to the
 * player's car.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class enemigo12 : MonoBehaviour
{
    /// <summary>
    /// Scale factors of the screen against a 1280x720 reference, set by proporcionesPantalla and
    /// then made equal to the smaller of the two.
    /// </summary>
    private float coefH;

    private float coefV;

    private int fSize;

    private string salvadoCadena;

    /// <summary>
    /// Read cursor into salvadoValores. It is static, so every instance and every reader of the
    /// class shares the same position.
    /// </summary>
    [NonSerialized]
    public static int salvadoInd;

    /// <summary>
    /// Six floats per frame, starting at index 1: position x, y, z, then Euler angles x, y, z.
    /// Index 0 is not filled by descompone2.
    /// </summary>
    [NonSerialized]
    public static float[] salvadoValores;

    private bool moviendose;

    /// <summary>
    /// Starts at 1 and changes sign on every running physics step, so frames are consumed on every
    /// second FixedUpdate.
    /// </summary>
    private int flip;

    /// <summary>
    /// Last usable cursor value, taken from the first number of the recording and capped at the
    /// array length minus 9.
    /// </summary>
    private int indiceFinal;

    /// <summary>
    /// Half the distance from the current frame to the next, added on the physics step between two
    /// frame loads.
    /// </summary>
    private float deltaX;

    private float deltaY;

    private float deltaZ;

    /// <summary>
    /// Positions sampled on consecutive Update calls; their distance gives the wheel spin.
    /// </summary>
    private Vector3 estadoInicio;

    private Vector3 estadoFinal;

    private float nrotacionVol;

    private float rrotacionVol;

    private float anguloRot;

    private string nNick;

    private string nPais;

    private float nTiempo;

    private string nFecha;

    public GameObject yo;

    public enemigo12()
    {
    }

    public virtual IEnumerator Start()
    {
        int nuevo = 0;
        this.proporcionesPantalla();
        // The font size scales with the equalised factor, e.g. 30 * 1.5 = 45 on a 1920x1080
        // screen.
        this.fSize = Mathf.CeilToInt(30 * this.coefH);
        GameObject.Find("tdistancia1").guiText.fontSize = this.fSize;
        GameObject.Find("tdistancia2").guiText.fontSize = this.fSize;
        this.nrotacionVol = this.transform.rotation.eulerAngles.y;
        this.rrotacionVol = this.nrotacionVol;
        this.anguloRot = 0;
        this.moviendose = false;
        this.flip = 1;
        // The array is allocated before any parsing, so both the online and the offline branch
        // fill a fresh buffer of 20000 floats.
        enemigo12.salvadoValores = new float[20000];
        if (@global.internet == true)
        {
            WWW web1 = new WWW("http://www.ghost-replays.example/carCrash/array12Data.txt");
            yield return web1;
            if (web1.error == null)
            {
                this.salvadoCadena = web1.text;
                this.descompone1();
                // nuevo stays 0 when the header download fails, which sends control to the cached
                // copy below.
                nuevo = 0;
                if (this.nNick != @global.lastNick12)
                {
                    nuevo = 1;
                }
                if (this.nPais != @global.lastPais12)
                {
                    nuevo = 1;
                }
                if (this.nFecha != @global.lastFecha12)
                {
                    nuevo = 1;
                }
                if (this.nTiempo != @global.lastTiempo12)
                {
                    nuevo = 1;
                }
            }
            // The full recording is fetched only when at least one header field has changed since
            // the last stored download.
            if (nuevo == 1)
            {
                WWW web2 = new WWW("http://www.ghost-replays.example/carCrash/array12Datos.txt");
                yield return web2;
                if (web2.error == null)
                {
                    this.salvadoCadena = web2.text;
                    PlayerPrefs.SetString("lastSalvadoCadena12", this.salvadoCadena);
                    PlayerPrefs.SetString("nick12", this.nNick);
                    PlayerPrefs.SetString("pais12", this.nPais);
                    PlayerPrefs.SetString("fecha12", this.nFecha);
                    PlayerPrefs.SetFloat("tiempo12", this.nTiempo);
                    PlayerPrefs.Save();
                    @global.lastNick12 = this.nNick;
                    @global.lastPais12 = this.nPais;
                    @global.lastFecha12 = this.nFecha;
                    @global.lastTiempo12 = this.nTiempo;
                }
                else
                {
                    // A failed full download falls back to the cached string, keeping the
                    // previously stored header values.
                    nuevo = 0;
                }
            }
            if (nuevo == 0)
            {
                this.salvadoCadena = PlayerPrefs.GetString("lastSalvadoCadena12");
            }
        }
        if (!@global.internet)
        {
            this.salvadoCadena = PlayerPrefs.GetString("lastSalvadoCadena12");
            // An empty cache means no recording was ever saved. An error message is shown for four
            // seconds before the menu scene loads.
            if (this.salvadoCadena == string.Empty)
            {
                GameObject.Find("msgerror").guiText.text = @global.mensaje15;
                ((Behaviour)GameObject.Find("msgerror").guiText).enabled = true;
                yield return new WaitForSeconds(4f);
                Application.LoadLevel("escena00");
            }
        }
        // The globals, not the freshly parsed header, give the displayed name and country, because
        // they are updated only after a successful full download.
        this.descompone2();
        this.nNick = @global.lastNick12;
        this.nPais = @global.lastPais12;
        // Frame 0 occupies indices 1 to 6. Placing the car here and advancing to 7 makes the first
        // actualizaEnemigo load the second frame.
        enemigo12.salvadoInd = 1;
        Vector3 posicion = this.transform.position;
        posicion.x = enemigo12.salvadoValores[enemigo12.salvadoInd];
        this.transform.position = posicion;
        posicion = this.transform.position;
        posicion.y = enemigo12.salvadoValores[enemigo12.salvadoInd + 1];
        this.transform.position = posicion;
        posicion = this.transform.position;
        posicion.z = enemigo12.salvadoValores[enemigo12.salvadoInd + 2];
        this.transform.position = posicion;
        Vector3 angulos = this.transform.eulerAngles;
        angulos.x = enemigo12.salvadoValores[enemigo12.salvadoInd + 3];
        this.transform.eulerAngles = angulos;
        angulos = this.transform.eulerAngles;
        angulos.y = enemigo12.salvadoValores[enemigo12.salvadoInd + 4];
        this.transform.eulerAngles = angulos;
        angulos = this.transform.eulerAngles;
        angulos.z = enemigo12.salvadoValores[enemigo12.salvadoInd + 5];
        this.transform.eulerAngles = angulos;
        enemigo12.salvadoInd += 6;
        GameObject.Find("tdistancia1").guiText.text = @global.mensaje13;
        ((TextMesh)GameObject.Find("nombre").GetComponent(typeof(TextMesh))).text = @global.lastNick12 + "\n" + "(" + @global.lastPais12 + ")";
    }

    public virtual void OnGUI()
    {
        int d = 0;
        if (Car12.cronoFunciona)
        {
            d = 0;
            // Truncated to whole units for display. While the timer is stopped d stays 0, so the
            // name label is shown.
            d = (int)Vector3.Distance(this.transform.position, GameObject.Find("Car").transform.position);
            GameObject.Find("tdistancia2").guiText.text = d.ToString();
        }
        else
        {
            GameObject.Find("tdistancia2").guiText.text = "---";
        }
        // The floating name label is hidden beyond 30 units from the player's car.
        if (d > 30)
        {
            this.transform.FindChild("nombre").renderer.enabled = false;
        }
        else
        {
            this.transform.FindChild("nombre").renderer.enabled = true;
        }
    }

    public virtual void FixedUpdate()
    {
        if (Car12.cronoFunciona)
        {
            // With flip starting at 1, the first running step is an interpolation step. It uses
            // deltas that are still 0, and the frame load follows on the next step.
            this.flip *= -1;
            if (this.flip == 1)
            {
                this.actualizaEnemigo();
            }
            else
            {
                // Moves by half the gap to the next frame, so each recorded frame spans two
                // physics steps.
                Vector3 posicion = this.transform.position;
                posicion.x = this.transform.position.x + this.deltaX;
                this.transform.position = posicion;
                posicion = this.transform.position;
                posicion.y = this.transform.position.y + this.deltaY;
                this.transform.position = posicion;
                posicion = this.transform.position;
                posicion.z = this.transform.position.z + this.deltaZ;
                this.transform.position = posicion;
            }
        }
    }

    public virtual void Update()
    {
        // moviendose latches to true once, so the engine sound starts only on the first frame the
        // timer runs.
        if (Car12.cronoFunciona && !this.moviendose)
        {
            this.moviendose = true;
            this.audio.Play();
        }
        if (this.moviendose == true)
        {
            Vector3 nl = new Vector3();
            float d = 0;
            this.estadoFinal = this.transform.position;
            // estadoFinal is refreshed only while moving, so before the start the distance stays 0
            // and the wheels stay still.
            d = Vector3.Distance(this.estadoInicio, this.estadoFinal);
            // 57.29578 converts radians to degrees. Spinning by 2 * d radians equals the distance
            // divided by a wheel radius of 0.5, e.g. d = 0.1 gives about 11.46 degrees.
            nl = Vector3.right * (2 * d * 57.29578f);
            this.transform.Find("rued1").transform.Rotate(nl);
            this.transform.Find("rued2").transform.Rotate(nl);
            this.transform.Find("rued3").transform.Rotate(nl);
            this.transform.Find("rued4").transform.Rotate(nl);
        }
        // Carries this frame's position forward so the next Update measures only the new movement.
        this.estadoInicio = this.estadoFinal;
        this.rrotacionVol = this.nrotacionVol;
    }

    public virtual void actualizaEnemigo()
    {
        // The check needs +8 because the half deltas read three values of the following frame.
        // Running out of data counts as the ghost finishing.
        if (enemigo12.salvadoInd < 0 || enemigo12.salvadoInd + 8 >= enemigo12.salvadoValores.Length)
        {
            Car12.enemigoLlego = true;
            return;
        }
        Vector3 posicion = this.transform.position;
        posicion.x = enemigo12.salvadoValores[enemigo12.salvadoInd];
        this.transform.position = posicion;
        posicion = this.transform.position;
        posicion.y = enemigo12.salvadoValores[enemigo12.salvadoInd + 1];
        this.transform.position = posicion;
        posicion = this.transform.position;
        posicion.z = enemigo12.salvadoValores[enemigo12.salvadoInd + 2];
        this.transform.position = posicion;
        Vector3 angulos = this.transform.eulerAngles;
        angulos.x = enemigo12.salvadoValores[enemigo12.salvadoInd + 3];
        this.transform.eulerAngles = angulos;
        angulos = this.transform.eulerAngles;
        angulos.y = enemigo12.salvadoValores[enemigo12.salvadoInd + 4];
        this.transform.eulerAngles = angulos;
        angulos = this.transform.eulerAngles;
        angulos.z = enemigo12.salvadoValores[enemigo12.salvadoInd + 5];
        this.transform.eulerAngles = angulos;
        // Example: x = 5.0 now and 5.2 in the next frame gives deltaX = 0.1 for the in-between
        // step.
        this.deltaX = (enemigo12.salvadoValores[enemigo12.salvadoInd + 6] - enemigo12.salvadoValores[enemigo12.salvadoInd]) / 2f;
        this.deltaY = (enemigo12.salvadoValores[enemigo12.salvadoInd + 7] - enemigo12.salvadoValores[enemigo12.salvadoInd + 1]) / 2f;
        this.deltaZ = (enemigo12.salvadoValores[enemigo12.salvadoInd + 8] - enemigo12.salvadoValores[enemigo12.salvadoInd + 2]) / 2f;
        // After the pose is applied, the slots just read are overwritten with yo's current pose,
        // so the shared array holds live values for this frame rather than the recording.
        enemigo12.salvadoValores[enemigo12.salvadoInd] = this.yo.transform.position.x;
        enemigo12.salvadoValores[enemigo12.salvadoInd + 1] = this.yo.transform.position.y;
        enemigo12.salvadoValores[enemigo12.salvadoInd + 2] = this.yo.transform.position.z;
        enemigo12.salvadoValores[enemigo12.salvadoInd + 3] = this.yo.transform.eulerAngles.x;
        enemigo12.salvadoValores[enemigo12.salvadoInd + 4] = this.yo.transform.eulerAngles.y;
        enemigo12.salvadoValores[enemigo12.salvadoInd + 5] = this.yo.transform.eulerAngles.z;
        enemigo12.salvadoInd += 6;
        // Reaching the frame count from the data ends the replay through the shared flag.
        if (enemigo12.salvadoInd > this.indiceFinal)
        {
            Car12.enemigoLlego = true;
        }
    }

    public virtual void descompone1()
    {
        string entra = null;
        string x = null;
        int index = 0;
        entra = string.Empty;
        index = 1;
        // Characters build a token until a comma. Only the first four comma-terminated fields are
        // kept: nick, country, time and date. Text after the last comma is ignored.
        for (int ii = 0; ii < this.salvadoCadena.Length; ii++)
        {
            x = this.salvadoCadena.Substring(ii, 1);
            if (x != ",")
            {
                entra = entra + x;
            }
            else
            {
                int dd = index;
                if (dd == 1)
                {
                    this.nNick = entra;
                    entra = string.Empty;
                    index++;
                }
                else if (dd == 2)
                {
                    this.nPais = entra;
                    entra = string.Empty;
                    index++;
                }
                else if (dd == 3)
                {
                    // Parsed with the invariant culture so a dot decimal separator works
                    // regardless of device locale. Malformed text throws a FormatException.
                    this.nTiempo = float.Parse(entra, System.Globalization.CultureInfo.InvariantCulture);
                    entra = string.Empty;
                    index++;
                }
                else if (dd == 4)
                {
                    this.nFecha = entra;
                    entra = string.Empty;
                    index++;
                }
            }
        }
    }

    public virtual void descompone2()
    {
        string entra = null;
        string x = null;
        float first = 0;
        entra = string.Empty;
        enemigo12.salvadoInd = 0;
        // The last 20 characters of the string are never scanned, so a token ending there is not
        // stored.
        for (int ii = 0; ii < this.salvadoCadena.Length - 20; ii++)
        {
            x = this.salvadoCadena.Substring(ii, 1);
            if (x != ",")
            {
                entra = entra + x;
            }
            else if (enemigo12.salvadoInd == 0)
            {
                // The first token is the frame count. Capping it at Length - 9 keeps the +8 reads
                // in actualizaEnemigo inside the array.
                this.indiceFinal = Mathf.Min(UnityBuiltins.parseInt(entra), enemigo12.salvadoValores.Length - 9);
                enemigo12.salvadoInd++;
                entra = string.Empty;
            }
            else
            {
                if (enemigo12.salvadoInd < enemigo12.salvadoValores.Length)
                {
                    // Values are stored as thousandths, e.g. the token 5200 becomes 5.2. Tokens
                    // beyond the array's capacity are skipped.
                    first = float.Parse(entra, System.Globalization.CultureInfo.InvariantCulture) / 1000f;
                    enemigo12.salvadoValores[enemigo12.salvadoInd] = first;
                    enemigo12.salvadoInd++;
                }
                entra = string.Empty;
            }
        }
        // From the second frame on, each value is a change from the same channel six slots
        // earlier. Summing turns them into absolute values, e.g. x tokens 5000, 200, -100 become
        // 5.0, 5.2, 5.1.
        for (int ii = 7; ii < enemigo12.salvadoInd; ii++)
        {
            enemigo12.salvadoValores[ii] = enemigo12.salvadoValores[ii] + enemigo12.salvadoValores[ii - 6];
        }
        // Resets the cursor to the first frame for the placement in Start.
        enemigo12.salvadoInd = 1;
    }

    public virtual void proporcionesPantalla()
    {
        float h = Screen.width * 1f;
        float v = Screen.height * 1f;
        // Ratio against the reference size, e.g. a width of 1920 gives 1 + 640/1280 = 1.5.
        this.coefH = 1 + (h - 1280f) / 1280f;
        this.coefV = 1 + (v - 720f) / 720f;
        // Rounded to two decimals, e.g. 1200/720 = 1.6667 becomes 1.67.
        this.coefH = Mathf.Round(this.coefH * 100f) / 100f;
        this.coefV = Mathf.Round(this.coefV * 100f) / 100f;
        // Keeping the smaller factor stops text from overflowing the shorter dimension. At
        // 1920x1200 both become 1.5.
        if (this.coefH == this.coefV)
        {
        }
        else if (this.coefH >= this.coefV)
        {
            this.coefH = this.coefV;
        }
        else
        {
            this.coefV = this.coefH;
        }
        this.fSize = Mathf.CeilToInt(70 * this.coefH);
        GameObject.Find("siguiente").guiText.fontSize = this.fSize;
        this.fSize = Mathf.CeilToInt(50 * this.coefH);
        GameObject.Find("msgerror").guiText.fontSize = this.fSize;
        ((Behaviour)GameObject.Find("msgerror").guiText).enabled = false;
    }
}
