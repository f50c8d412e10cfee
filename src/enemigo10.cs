/*
 * Replays a recorded opponent car from a comma-separated track of positions and rotations. Start
 * loads the track and caches it in PlayerPrefs, or reads the cached copy when offline. It then
 * decodes the track into salvadoValores and places the car on the first frame. While
 * Car10.cronoFunciona is true, FixedUpdate alternates between snapping to the next recorded frame
 * and a half-step toward the frame after it. Update spins the wheels by the distance moved, and
 * OnGUI shows the distance to "Car".
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class enemigo10 : MonoBehaviour
{
    public enemigo10()
    {
    }

    public IEnumerator Start()
    {
        int nuevo = 0;
        proporcionesPantalla();
        fSize = Mathf.CeilToInt(30 * coefH);
        GameObject.Find("tdistancia1").guiText.fontSize = fSize;
        GameObject.Find("tdistancia2").guiText.fontSize = fSize;
        nrotacionVol = transform.rotation.eulerAngles.y;
        rrotacionVol = nrotacionVol;
        anguloRot = 0;
        moviendose = false;
        flip = 1;
        // Holds the decoded frames, six values per frame starting at index 1; index 0 is never
        // filled by descompone2.
        salvadoValores = new float[10000];
        // A short header file is read first, and the larger track is fetched only when the header
        // differs from the one stored in @global.
        if (@global.internet)
        {
            WWW web1 = new WWW("http://www.game-data.example/carCrash/array10Data.txt");
            yield return web1;
            if (web1.error == null)
            {
                salvadoCadena = web1.text;
                descompone1();
                nuevo = 0;
                // If the header request fails, nuevo stays 0 and the cached track is used further
                // down.
                if (nNick != @global.lastNick10) nuevo = 1;
                if (nPais != @global.lastPais10) nuevo = 1;
                if (nFecha != @global.lastFecha10) nuevo = 1;
                if (nTiempo != @global.lastTiempo10) nuevo = 1;
            }
            if (nuevo == 1)
            {
                WWW web2 = new WWW("http://www.game-data.example/carCrash/array10Datos.txt");
                yield return web2;
                if (web2.error == null)
                {
                    salvadoCadena = web2.text;
                    // The track and its header are saved together so a later offline run finds the
                    // same data.
                    PlayerPrefs.SetString("lastSalvadoCadena10", salvadoCadena);
                    PlayerPrefs.SetString("nick10", nNick);
                    PlayerPrefs.SetString("pais10", nPais);
                    PlayerPrefs.SetString("fecha10", nFecha);
                    PlayerPrefs.SetFloat("tiempo10", nTiempo);
                    PlayerPrefs.Save();
                    @global.lastNick10 = nNick;
                    @global.lastPais10 = nPais;
                    @global.lastFecha10 = nFecha;
                    @global.lastTiempo10 = nTiempo;
                }
                else nuevo = 0;
            }
            if (nuevo == 0) salvadoCadena = PlayerPrefs.GetString("lastSalvadoCadena10");
        }
        if (!@global.internet)
        {
            salvadoCadena = PlayerPrefs.GetString("lastSalvadoCadena10");
            // An empty cache means no track was ever downloaded: an error is shown for four
            // seconds before returning to "escena00".
            if (salvadoCadena == string.Empty)
            {
                GameObject.Find("msgerror").guiText.text = @global.mensaje15;
                GameObject.Find("msgerror").guiText.enabled = true;
                yield return new WaitForSeconds(4);
                Application.LoadLevel("escena00");
            }
        }
        descompone2();
        nNick = @global.lastNick10;
        nPais = @global.lastPais10;
        // Frame 1 occupies indices 1 to 6 (x, y, z, then Euler x, y, z), so after it is applied
        // the cursor moves to 7.
        salvadoInd = 1;
        Vector3 posicion = transform.position;
        posicion.x = salvadoValores[salvadoInd];
        transform.position = posicion;
        posicion = transform.position;
        posicion.y = salvadoValores[salvadoInd + 1];
        transform.position = posicion;
        posicion = transform.position;
        posicion.z = salvadoValores[salvadoInd + 2];
        transform.position = posicion;
        Vector3 angulos = transform.eulerAngles;
        angulos.x = salvadoValores[salvadoInd + 3];
        transform.eulerAngles = angulos;
        angulos = transform.eulerAngles;
        angulos.y = salvadoValores[salvadoInd + 4];
        transform.eulerAngles = angulos;
        angulos = transform.eulerAngles;
        angulos.z = salvadoValores[salvadoInd + 5];
        transform.eulerAngles = angulos;
        salvadoInd += 6;
        GameObject.Find("tdistancia1").guiText.text = @global.mensaje13;
        ((TextMesh)GameObject.Find("nombre").GetComponent(typeof(TextMesh))).text = @global.lastNick10 + "\n" + "(" + @global.lastPais10 + ")";
    }

    public void OnGUI()
    {
        int distancia = default(int);
        // While the timer is stopped, distancia keeps its default of 0, so the name label stays
        // visible.
        if (Car10.cronoFunciona)
        {
            distancia = (int)Vector3.Distance(transform.position, GameObject.Find("Car").transform.position);
            GameObject.Find("tdistancia2").guiText.text = distancia.ToString();
        }
        else GameObject.Find("tdistancia2").guiText.text = "---";
        // The name label is hidden only when the player car is more than 30 units away.
        if (distancia > 30) transform.FindChild("nombre").renderer.enabled = false;
        else transform.FindChild("nombre").renderer.enabled = true;
    }

    public void FixedUpdate()
    {
        if (Car10.cronoFunciona)
        {
            // flip starts at 1, so the first timed step takes the interpolation branch with zero
            // deltas, and every second step reads a new frame.
            flip *= -1;
            if (flip == 1) actualizaEnemigo();
            else
            {
                // Applies the half-step offset that actualizaEnemigo computed, which gives one
                // movement per physics step from frames recorded at half that rate.
                float nuevaX = transform.position.x + deltaX;
                Vector3 posicion = transform.position;
                posicion.x = nuevaX;
                transform.position = posicion;
                float nuevaY = transform.position.y + deltaY;
                posicion = transform.position;
                posicion.y = nuevaY;
                transform.position = posicion;
                float nuevaZ = transform.position.z + deltaZ;
                posicion = transform.position;
                posicion.z = nuevaZ;
                transform.position = posicion;
            }
        }
    }

    public void Update()
    {
        if (Car10.cronoFunciona && !moviendose)
        {
            moviendose = true;
            audio.Play();
        }

        if (moviendose)
        {
            Vector3 giro = default(Vector3);
            float recorrido = default(float);
            estadoFinal = transform.position;
            recorrido = Vector3.Distance(estadoInicio, estadoFinal);
            // Wheel spin is proportional to the distance covered since the previous Update. For
            // example, 0.1 units gives a turn of about 11.46 degrees about the local x axis.
            giro = Vector3.right * (2 * recorrido * 57.29578f);
            transform.Find("rued1").transform.Rotate(giro);
            transform.Find("rued2").transform.Rotate(giro);
            transform.Find("rued3").transform.Rotate(giro);
            transform.Find("rued4").transform.Rotate(giro);
        }

        // Runs whether or not the car is moving, so the next frame measures only its own
        // displacement.
        estadoInicio = estadoFinal;
        rrotacionVol = nrotacionVol;
    }

    /// <summary>
    /// Snaps the car to the frame at salvadoInd, stores half the gap to the next frame in the
    /// deltas, and advances the cursor by one frame.
    /// </summary>
    public void actualizaEnemigo()
    {
        // Stops before reading frame+8 would run past the array, and marks the opponent as arrived
        // instead.
        if (salvadoInd + 8 >= salvadoValores.Length)
        {
            Car10.enemigoLlego = true;
            return;
        }
        Vector3 posicion = transform.position;
        posicion.x = salvadoValores[salvadoInd];
        transform.position = posicion;
        posicion = transform.position;
        posicion.y = salvadoValores[salvadoInd + 1];
        transform.position = posicion;
        posicion = transform.position;
        posicion.z = salvadoValores[salvadoInd + 2];
        transform.position = posicion;
        Vector3 angulos = transform.eulerAngles;
        angulos.x = salvadoValores[salvadoInd + 3];
        transform.eulerAngles = angulos;
        angulos = transform.eulerAngles;
        angulos.y = salvadoValores[salvadoInd + 4];
        transform.eulerAngles = angulos;
        angulos = transform.eulerAngles;
        angulos.z = salvadoValores[salvadoInd + 5];
        transform.eulerAngles = angulos;
        // Half the gap is used because FixedUpdate applies the delta once before the next snap.
        // For example, x 2.0 then 2.5 gives deltaX 0.25.
        deltaX = (salvadoValores[salvadoInd + 6] - salvadoValores[salvadoInd]) / 2f;
        deltaY = (salvadoValores[salvadoInd + 7] - salvadoValores[salvadoInd + 1]) / 2f;
        deltaZ = (salvadoValores[salvadoInd + 8] - salvadoValores[salvadoInd + 2]) / 2f;
        // The six values just read are overwritten with the transform of yo.
        salvadoValores[salvadoInd] = yo.transform.position.x;
        salvadoValores[salvadoInd + 1] = yo.transform.position.y;
        salvadoValores[salvadoInd + 2] = yo.transform.position.z;
        salvadoValores[salvadoInd + 3] = yo.transform.eulerAngles.x;
        salvadoValores[salvadoInd + 4] = yo.transform.eulerAngles.y;
        salvadoValores[salvadoInd + 5] = yo.transform.eulerAngles.z;
        salvadoInd += 6;
        // indiceFinal comes from the track header and marks the last index that holds recorded
        // data.
        if (salvadoInd > indiceFinal) Car10.enemigoLlego = true;
    }

    /// <summary>
    /// Reads the header into nick, country, time and date, in that order. A field is stored only
    /// when a comma follows it, and any field after the fourth is ignored.
    /// </summary>
    public void descompone1()
    {
        string acumulado = null;
        string caracter = null;
        int campo = default(int);
        acumulado = string.Empty;
        campo = 1;
        for (int i = 0; i < salvadoCadena.Length; i++)
        {
            caracter = salvadoCadena.Substring(i, 1);
            if (caracter != ",") acumulado = acumulado + caracter;
            else
            {
                if (campo == 1)
                {
                    nNick = acumulado;
                    acumulado = string.Empty;
                    campo++;
                }
                else if (campo == 2)
                {
                    nPais = acumulado;
                    acumulado = string.Empty;
                    campo++;
                }
                else if (campo == 3)
                {
                    // InvariantCulture keeps the dot as the decimal separator whatever the device
                    // locale is.
                    nTiempo = float.Parse(acumulado, System.Globalization.CultureInfo.InvariantCulture);
                    acumulado = string.Empty;
                    campo++;
                }
                else if (campo == 4)
                {
                    nFecha = acumulado;
                    acumulado = string.Empty;
                    campo++;
                }
            }
        }
    }

    /// <summary>
    /// Parses the track: the first comma-terminated number is indiceFinal, and each later number,
    /// divided by 1000, fills salvadoValores from index 1.
    /// </summary>
    public void descompone2()
    {
        string acumulado = null;
        string caracter = null;
        float valor = default(float);
        acumulado = string.Empty;
        salvadoInd = 0;
        int i = 0;
        // The scan stops 20 characters before the end of the string, so a number inside that tail
        // is never stored.
        for (; i < salvadoCadena.Length - 20; i++)
        {
            caracter = salvadoCadena.Substring(i, 1);
            if (caracter != ",") acumulado = acumulado + caracter;
            else if (salvadoInd == 0)
            {
                indiceFinal = UnityBuiltins.parseInt(acumulado);
                salvadoInd++;
                acumulado = string.Empty;
            }
            else
            {
                valor = float.Parse(acumulado, System.Globalization.CultureInfo.InvariantCulture) / 1000f;
                // Values beyond the array capacity are parsed but dropped.
                if (salvadoInd < salvadoValores.Length)
                {
                    salvadoValores[salvadoInd] = valor;
                    salvadoInd++;
                }
                acumulado = string.Empty;
            }
        }

        i = 7;
        // From the second frame on, each stored value is a difference from the same component six
        // places earlier. The sum turns it into an absolute value: for example, 2.0 at index 1
        // plus 0.5 at index 7 gives 2.5.
        for (; i < salvadoInd; i++) salvadoValores[i] = salvadoValores[i] + salvadoValores[i - 6];
        salvadoInd = 1;
    }

    /// <summary>
    /// Scales the GUI against a 1280x720 reference. Both coefficients are rounded to two decimals
    /// and then set to the smaller of the two. For example, 1024x768 gives 0.8 and 1.07, so 0.8 is
    /// used for both and the "siguiente" font becomes 56.
    /// </summary>
    public void proporcionesPantalla()
    {
        float ancho = Screen.width * 1f;
        float alto = Screen.height * 1f;
        coefH = 1 + (ancho - 1280f) / 1280f;
        coefV = 1 + (alto - 720f) / 720f;
        coefH = Mathf.Round(coefH * 100f) / 100f;
        coefV = Mathf.Round(coefV * 100f) / 100f;
        if (coefH == coefV)
        {
        }
        else if (!(coefH >= coefV)) coefV = coefH;
        else coefH = coefV;
        fSize = Mathf.CeilToInt(70 * coefH);
        GameObject.Find("siguiente").guiText.fontSize = fSize;
        fSize = Mathf.CeilToInt(50 * coefH);
        GameObject.Find("msgerror").guiText.fontSize = fSize;
        GameObject.Find("msgerror").guiText.enabled = false;
    }

    /// <summary>
    /// Static, so the cursor and the frames are shared with every other script that touches
    /// enemigo10.
    /// </summary>
    [NonSerialized]
    public static int salvadoInd;
    [NonSerialized]
    public static float[] salvadoValores;

    private float coefH;
    private float coefV;
    private int fSize;
    private string salvadoCadena;
    private bool moviendose;
    private int flip;
    private int indiceFinal;
    private float deltaX;
    private float deltaY;
    private float deltaZ;
    private Vector3 estadoInicio;
    private Vector3 estadoFinal;
    private float nrotacionVol;
    private float rrotacionVol;
    private float anguloRot;
    private string nNick;
    private string nPais;
    private float nTiempo;
    private string nFecha;
    /// <summary>
    /// The object whose transform actualizaEnemigo writes back into the frame it has just consumed.
    /// </summary>
    public GameObject yo;
}
