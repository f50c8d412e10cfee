/*
 * Replays a recorded path for this object. On its first Update it reads a comma-separated string
 * saved under PlayerPrefs key "lastSalvadoCadena07" and decodes it into records of six values:
 * position x, y, z, then Euler angles x, y, z. It then puts the object on the first record. While
 * Car07.cronoFunciona is true, FixedUpdate steps through the records, snapping to each through
 * actualizaEnemigo and moving in straight steps between, more slowly when Car07.controlCLenta is
 * set. Start sizes two GUI texts to the screen. The record array and cursor are static and shared
 * across all instances.
 */
using System;
using UnityEngine;

[Serializable]
public class enemigo07 : MonoBehaviour
{
    private float coefH;
    private float coefV;
    private int fSize;
    private string salvadoCadena;

    /// <summary>
    /// Cursor to the next record's first slot, taking the values 1, 7, 13 and so on during
    /// playback.
    /// </summary>
    [NonSerialized]
    public static int salvadoInd;

    /// <summary>
    /// Path data with six-value records from slot 1 on. Because it is static, every instance's
    /// first Update replaces it for all.
    /// </summary>
    [NonSerialized]
    public static float[] salvadoValores;
    private int flip01;
    /// <summary>
    /// Limit for salvadoInd, read from the first token. It stays 0 if the parsed part of the string
    /// has no comma, and then the object never moves.
    /// </summary>
    private int indiceFinal;
    /// <summary>
    /// Half the x gap to the next record, added per step; deltaY and deltaZ do the same for y and
    /// z.
    /// </summary>
    private float deltaX;
    private float deltaY;
    private float deltaZ;
    private bool inicializado;
    /// <summary>
    /// FixedUpdate steps counted since the last snap.
    /// </summary>
    private int contador;

    public enemigo07()
    {
    }

    public virtual void Start()
    {
        contador = 0;
        proporcionesPantalla();
        inicializado = false;
    }

    public virtual void OnGUI()
    {
        if (Car07.cronoFunciona)
        {
            // Repeats on every GUI event while the timer flag is true.
            transform.FindChild("nombre").renderer.enabled = false;
        }
    }

    public virtual void Update()
    {
        if (!inicializado)
        {
            inicializado = true;
            flip01 = 1;
            // Fresh array on each instance's first Update, with room for 34999 decoded values
            // after slot 0.
            salvadoValores = new float[35000];
            salvadoCadena = PlayerPrefs.GetString("lastSalvadoCadena07");
            descompone2();
            salvadoInd = 1;
            // Puts the object on record one (slots 1 to 6) and moves the cursor to 7.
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
            (GameObject.Find("nombre").GetComponent(typeof(TextMesh)) as TextMesh).text = @global.mensaje20;
        }
    }

    public virtual void FixedUpdate()
    {
        Vector3 posicion;
        // The object stops at its last pose once the cursor reaches indiceFinal.
        if (Car07.cronoFunciona && salvadoInd < indiceFinal)
        {
            contador++;
            // Normal pace takes two steps per record: the midpoint first, then a snap to the next
            // record. Example: z going from 0 to 3 gives deltaZ 1.5, so z reads 1.5 and then 3.
            if (!Car07.controlCLenta)
            {
                if (contador > 1)
                {
                    actualizaEnemigo();
                    contador = 0;
                }
                else
                {
                    posicion = transform.position;
                    posicion.x = transform.position.x + deltaX;
                    transform.position = posicion;
                    posicion = transform.position;
                    posicion.y = transform.position.y + deltaY;
                    transform.position = posicion;
                    posicion = transform.position;
                    posicion.z = transform.position.z + deltaZ;
                    transform.position = posicion;
                }
            }
            // Slow pace takes five steps per record: four quarter-gap moves, then a snap. contador
            // is kept across pace changes, so a leftover count of 2 to 4 snaps on the next normal
            // step.
            if (Car07.controlCLenta == true)
            {
                if (contador > 4)
                {
                    actualizaEnemigo();
                    contador = 0;
                }
                else
                {
                    posicion = transform.position;
                    posicion.x = transform.position.x + deltaX / 2;
                    transform.position = posicion;
                    posicion = transform.position;
                    posicion.y = transform.position.y + deltaY / 2;
                    transform.position = posicion;
                    posicion = transform.position;
                    posicion.z = transform.position.z + deltaZ / 2;
                    transform.position = posicion;
                }
            }
        }
    }

    /// <summary>
    /// Snaps to the record at the cursor, computes the half gap to the following one, and advances
    /// the cursor by six.
    /// </summary>
    public virtual void actualizaEnemigo()
    {
        if (salvadoInd < indiceFinal)
        {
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
            // Reads slots +6 to +8. Rotation changes only at snaps.
            deltaX = (salvadoValores[salvadoInd + 6] - salvadoValores[salvadoInd]) / 2;
            deltaY = (salvadoValores[salvadoInd + 7] - salvadoValores[salvadoInd + 1]) / 2;
            deltaZ = (salvadoValores[salvadoInd + 8] - salvadoValores[salvadoInd + 2]) / 2;
            // Stores back the pose the transform reports, and Euler angles may come back as an
            // equivalent triple.
            salvadoValores[salvadoInd] = transform.position.x;
            salvadoValores[salvadoInd + 1] = transform.position.y;
            salvadoValores[salvadoInd + 2] = transform.position.z;
            salvadoValores[salvadoInd + 3] = transform.eulerAngles.x;
            salvadoValores[salvadoInd + 4] = transform.eulerAngles.y;
            salvadoValores[salvadoInd + 5] = transform.eulerAngles.z;
            salvadoInd += 6;
        }
    }

    /// <summary>
    /// Splits salvadoCadena at commas. The first token becomes indiceFinal and the others fill
    /// slots from 1. The last 20 characters are not read, and a token with no comma after it is
    /// dropped.
    /// </summary>
    public virtual void descompone2()
    {
        string num = null;
        string comp = null;
        float val;
        val = default(float);
        num = string.Empty;
        salvadoInd = 0;
        for (int i = 0; i < salvadoCadena.Length - 20; i++)
        {
            comp = salvadoCadena.Substring(i, 1);
            if (comp != ",")
            {
                num = num + comp;
                continue;
            }
            if (salvadoInd == 0)
            {
                indiceFinal = int.Parse(num);
                salvadoInd++;
                num = string.Empty;
                continue;
            }
            // Tokens are thousandths, so a token of 2000 gives 2.0.
            val = float.Parse(num) / 1000;
            salvadoValores[salvadoInd] = val;
            salvadoInd++;
            num = string.Empty;
        }
        // Makes values absolute by adding the slot six back, so a record's 0.5 on top of a
        // previous 2.0 becomes 2.5.
        for (int i = 7; i < salvadoInd; i++)
        {
            salvadoValores[i] = salvadoValores[i] + salvadoValores[i - 6];
        }
        salvadoInd = 1;
    }

    /// <summary>
    /// Takes width/1280 and height/720, rounds each to two decimals, and keeps the smaller.
    /// Example: 1280x600 gives 1.0 and 0.83, so 0.83 is used and the font sizes are 59 and 42.
    /// </summary>
    public virtual void proporcionesPantalla()
    {
        float whas = Screen.width * 1;
        float hhas = Screen.height * 1;
        coefH = 1 + (whas - 1280) / 1280;
        coefV = 1 + (hhas - 720) / 720;
        coefH = Mathf.Round(coefH * 100) / 100;
        coefV = Mathf.Round(coefV * 100) / 100;
        if (coefH == coefV)
        {
        }
        else if (!(coefH >= coefV))
        {
            coefV = coefH;
        }
        else
        {
            coefH = coefV;
        }
        fSize = Mathf.CeilToInt(70 * coefH);
        GameObject.Find("siguiente").guiText.fontSize = fSize;
        fSize = Mathf.CeilToInt(50 * coefH);
        GameObject.Find("msgerror").guiText.fontSize = fSize;
        GameObject.Find("msgerror").guiText.enabled = false;
    }
}
