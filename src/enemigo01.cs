/*
 * Replays a recorded path on this object. A comma-separated string from the PlayerPrefs key
 * lastSalvadoCadena01 is parsed once by descompone2 into the static salvadoValores array as
 * six-value poses: position x, y, z, then Euler angles x, y, z. Every pose after the first is
 * stored as a difference from the pose before it. Update loads the data on the first frame and
 * places the object at the first pose. While Car01.cronoFunciona is true, FixedUpdate snaps to the
 * next pose every few physics steps through actualizaEnemigo and interpolates between snaps; Start
 * also scales two GUIText font sizes to the screen.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class enemigo01 : global::UnityEngine.MonoBehaviour
{
    public virtual new void Start()
    {
        this.contador = 0;
        this.proporcionesPantalla();
        this.inicializado = false;
    }

    /// <summary>
    /// Runs on every GUI event. Once Car01.cronoFunciona is set, the renderer of the child named
    /// nombre stays disabled.
    /// </summary>
    public virtual new void OnGUI()
    {
        if (global::Car01.cronoFunciona) this.transform.FindChild("nombre").renderer.enabled = false;
    }

    public virtual new void Update()
    {
        // Start only clears the flag, so the recording is loaded here on the first Update; later
        // frames skip this block.
        if (!this.inicializado)
        {
            this.inicializado = true;
            this.flip01 = 1;
            // Holds 4000 floats. The parsed string must give fewer tokens than that, and
            // indiceFinal plus 8 must stay inside the array, or indexing throws.
            global::enemigo01.salvadoValores = new float[4000];
            this.salvadoCadena = global::UnityEngine.PlayerPrefs.GetString("lastSalvadoCadena01");
            this.descompone2();
            // Index 1 is the x position of the first pose. Index 0 is never written by the parser
            // and stays 0.
            global::enemigo01.salvadoInd = 1;
            Vector3 posicion = this.transform.position;
            posicion.x = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd];
            this.transform.position = posicion;
            posicion = this.transform.position;
            posicion.y = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 1];
            this.transform.position = posicion;
            posicion = this.transform.position;
            posicion.z = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 2];
            this.transform.position = posicion;
            Vector3 angulos = this.transform.eulerAngles;
            angulos.x = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 3];
            this.transform.eulerAngles = angulos;
            angulos = this.transform.eulerAngles;
            angulos.y = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 4];
            this.transform.eulerAngles = angulos;
            angulos = this.transform.eulerAngles;
            angulos.z = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 5];
            this.transform.eulerAngles = angulos;
            // Moves the cursor to 7, the start of the second pose, so the first actualizaEnemigo
            // targets it. deltaX, deltaY and deltaZ are still 0 until then, so the step before it
            // does not move the object.
            global::enemigo01.salvadoInd += 6;
            ((global::UnityEngine.TextMesh) global::UnityEngine.GameObject.Find("nombre").GetComponent(typeof(global::UnityEngine.TextMesh))).text = @global.mensaje20;
        }
    }

    public virtual new void FixedUpdate()
    {
        // Replay stops once the cursor reaches indiceFinal, and the object keeps its last pose. If
        // the key was missing, the empty string leaves indiceFinal at 0 and nothing plays.
        if (global::Car01.cronoFunciona && global::enemigo01.salvadoInd < this.indiceFinal)
        {
            this.contador++;
            // Normal speed gives each pose two fixed steps: step 1 adds the half-gap deltas, and
            // step 2 snaps to the next pose. Example: x at 10 with the next recorded x at 14 gives
            // deltaX 2, so x goes 10, 12, 14.
            if (!global::Car01.controlCLenta)
            {
                if (2 <= this.contador)
                {
                    this.actualizaEnemigo();
                    this.contador = 0;
                }
                else
                {
                    Vector3 posicion = this.transform.position;
                    posicion.x += this.deltaX;
                    this.transform.position = posicion;
                    posicion = this.transform.position;
                    posicion.y += this.deltaY;
                    this.transform.position = posicion;
                    posicion = this.transform.position;
                    posicion.z += this.deltaZ;
                    this.transform.position = posicion;
                }
            }

            // Slow mode gives each pose five fixed steps. Steps 1 to 4 each add half of the
            // half-gap delta, and step 5 snaps, so x from 10 toward 14 goes 11, 12, 13, 14, then
            // snaps to 14.
            if (global::Car01.controlCLenta == true)
            {
                if (5 <= this.contador)
                {
                    this.actualizaEnemigo();
                    this.contador = 0;
                }
                else
                {
                    Vector3 posicion = this.transform.position;
                    posicion.x += this.deltaX / 2;
                    this.transform.position = posicion;
                    posicion = this.transform.position;
                    posicion.y += this.deltaY / 2;
                    this.transform.position = posicion;
                    posicion = this.transform.position;
                    posicion.z += this.deltaZ / 2;
                    this.transform.position = posicion;
                }
            }
        }
    }

    /// <summary>
    /// Applies the pose at the cursor and computes the deltas toward the following pose. It then
    /// writes the transform's own reading of position and angles back into the same six slots and
    /// advances the cursor by 6. Rotation jumps straight to the recorded angles with no
    /// interpolation.
    /// </summary>
    public virtual new void actualizaEnemigo()
    {
        if (global::enemigo01.salvadoInd < this.indiceFinal)
        {
            Vector3 posicion = this.transform.position;
            posicion.x = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd];
            this.transform.position = posicion;
            posicion = this.transform.position;
            posicion.y = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 1];
            this.transform.position = posicion;
            posicion = this.transform.position;
            posicion.z = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 2];
            this.transform.position = posicion;
            Vector3 angulos = this.transform.eulerAngles;
            angulos.x = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 3];
            this.transform.eulerAngles = angulos;
            angulos = this.transform.eulerAngles;
            angulos.y = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 4];
            this.transform.eulerAngles = angulos;
            angulos = this.transform.eulerAngles;
            angulos.z = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 5];
            this.transform.eulerAngles = angulos;
            // Slots +6 to +8 are the next pose's x, y, z, already made absolute by descompone2.
            // Halving the gap matches the two-step cycle in FixedUpdate.
            this.deltaX = (global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 6] - global::enemigo01.salvadoValores[global::enemigo01.salvadoInd]) / 2f;
            this.deltaY = (global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 7] - global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 1]) / 2f;
            this.deltaZ = (global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 8] - global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 2]) / 2f;
            global::enemigo01.salvadoValores[global::enemigo01.salvadoInd] = this.transform.position.x;
            global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 1] = this.transform.position.y;
            global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 2] = this.transform.position.z;
            global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 3] = this.transform.eulerAngles.x;
            global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 4] = this.transform.eulerAngles.y;
            global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 5] = this.transform.eulerAngles.z;
            global::enemigo01.salvadoInd += 6;
        }
    }

    /// <summary>
    /// Builds tokens one character at a time, ending each token at a comma. The first token becomes
    /// indiceFinal; each later token is parsed as a float, divided by 1000 and stored from index 1
    /// on. Differences are then summed into absolute values, and the cursor is left at 1.
    /// </summary>
    public virtual new void descompone2()
    {
        string text = null;
        string val2 = null;
        float val9;
        val9 = default(float);
        text = string.Empty;
        global::enemigo01.salvadoInd = 0;
        // The last 20 characters are never read, so a token not ended by a comma before them is
        // dropped. A string of 20 characters or fewer runs no iterations.
        for (int i = 0; i < this.salvadoCadena.Length - 20; i++)
        {
            val2 = this.salvadoCadena.Substring(i, 1);
            if (val2 != ",")
            {
                text = text + val2;
                continue;
            }

            if (global::enemigo01.salvadoInd == 0)
            {
                this.indiceFinal = global::UnityScript.Lang.UnityBuiltins.parseInt(text);
                global::enemigo01.salvadoInd++;
                text = string.Empty;
                continue;
            }

            // float.Parse uses the current culture and throws on a malformed token. Example: token
            // 5250 is stored as 5.25.
            val9 = ((float) float.Parse(text)) / 1000f;
            global::enemigo01.salvadoValores[global::enemigo01.salvadoInd] = val9;
            global::enemigo01.salvadoInd++;
            text = string.Empty;
        }

        // Each slot from 7 on adds the slot six before it, which is already absolute because the
        // loop runs upward. Example: x tokens 5000, 250, -100 land at 1, 7, 13 as 5, 0.25, -0.1
        // and become 5, 5.25, 5.15.
        for (int i = 7; i < global::enemigo01.salvadoInd; i++)
        {
            global::enemigo01.salvadoValores[i] = global::enemigo01.salvadoValores[i] + global::enemigo01.salvadoValores[i - 6];
        }

        global::enemigo01.salvadoInd = 1;
    }

    /// <summary>
    /// Each ratio of screen size to 1280 by 720 is rounded to two decimals, and both ratios are set
    /// to the smaller one. Example: 1280 by 1024 gives 1.0 and 1.42, so both become 1.0 and the
    /// font sizes are 70 and 50. 1920 by 1080 gives 105 and 75.
    /// </summary>
    public virtual new void proporcionesPantalla()
    {
        float val2 = ((float) global::UnityEngine.Screen.width) * 1f;
        float val3 = ((float) global::UnityEngine.Screen.height) * 1f;
        this.coefH = 1 + (val2 - 1280f) / 1280f;
        this.coefV = 1 + (val3 - 720f) / 720f;
        this.coefH = ((float) global::UnityEngine.Mathf.Round(this.coefH * 100f)) / 100f;
        this.coefV = ((float) global::UnityEngine.Mathf.Round(this.coefV * 100f)) / 100f;
        if (this.coefH == this.coefV)
        {
        }
        else if (this.coefH < this.coefV)
        {
            this.coefV = this.coefH;
        }
        else
        {
            this.coefH = this.coefV;
        }

        this.fSize = global::UnityEngine.Mathf.CeilToInt(70 * this.coefH);
        global::UnityEngine.GameObject.Find("siguiente").guiText.fontSize = this.fSize;
        this.fSize = global::UnityEngine.Mathf.CeilToInt(50 * this.coefH);
        global::UnityEngine.GameObject.Find("msgerror").guiText.fontSize = this.fSize;
        global::UnityEngine.GameObject.Find("msgerror").guiText.enabled = false;
    }

    public virtual new void Main()
    {
    }

    private float coefH;

    private float coefV;

    private int fSize;

    private string salvadoCadena;

    /// <summary>
    /// Static, so every instance of this class shares one cursor and one pose array.
    /// </summary>
    [NonSerialized]
    public static int salvadoInd;

    [NonSerialized]
    public static float[] salvadoValores;

    private int flip01;

    /// <summary>
    /// Exclusive upper bound for the cursor, taken from the first token.
    /// </summary>
    private int indiceFinal;

    private float deltaX;

    private float deltaY;

    private float deltaZ;

    private bool inicializado;

    /// <summary>
    /// Fixed steps since the last snap; reset to 0 at each snap.
    /// </summary>
    private int contador;
}
