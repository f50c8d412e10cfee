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

    public virtual new void OnGUI()
    {
        if (global::Car01.cronoFunciona) this.transform.FindChild("nombre").renderer.enabled = false;
    }

    public virtual new void Update()
    {
        if (!this.inicializado)
        {
            this.inicializado = true;
            this.flip01 = 1;
            global::enemigo01.salvadoValores = new float[4000];
            this.salvadoCadena = global::UnityEngine.PlayerPrefs.GetString("lastSalvadoCadena01");
            this.descompone2();
            global::enemigo01.salvadoInd = 1;
            float val2 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd];
            Vector3 val3 = this.transform.position;
            {
                Vector3 _ = val3;
                _.x = val2;
                val3 = _;
            }
            this.transform.position = val3;
            float val6 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 1];
            Vector3 val7 = this.transform.position;
            {
                Vector3 _ = val7;
                _.y = val6;
                val7 = _;
            }
            this.transform.position = val7;
            float val9 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 2];
            Vector3 val10 = this.transform.position;
            {
                Vector3 _ = val10;
                _.z = val9;
                val10 = _;
            }
            this.transform.position = val10;
            float val12 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 3];
            Vector3 val13 = this.transform.eulerAngles;
            {
                Vector3 _ = val13;
                _.x = val12;
                val13 = _;
            }
            this.transform.eulerAngles = val13;
            float val14 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 4];
            Vector3 val15 = this.transform.eulerAngles;
            {
                Vector3 _ = val15;
                _.y = val14;
                val15 = _;
            }
            this.transform.eulerAngles = val15;
            float val16 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 5];
            Vector3 val17 = this.transform.eulerAngles;
            {
                Vector3 _ = val17;
                _.z = val16;
                val17 = _;
            }
            this.transform.eulerAngles = val17;
            global::enemigo01.salvadoInd += 6;
            ((global::UnityEngine.TextMesh) global::UnityEngine.GameObject.Find("nombre").GetComponent(typeof(global::UnityEngine.TextMesh))).text = @global.mensaje20;
        }
    }

    public virtual new void FixedUpdate()
    {
        if (global::Car01.cronoFunciona && global::enemigo01.salvadoInd < this.indiceFinal)
        {
            this.contador++;
            if (!global::Car01.controlCLenta)
            {
                if (2 <= this.contador)
                {
                    this.actualizaEnemigo();
                    this.contador = 0;
                }
                else
                {
                    var val3 = this.transform.position.x + this.deltaX;
                    Vector3 val4 = this.transform.position;
                    {
                        Vector3 _ = val4;
                        _.x = val3;
                        val4 = _;
                    }
                    this.transform.position = val4;
                    var val8 = this.transform.position.y + this.deltaY;
                    Vector3 val9 = this.transform.position;
                    {
                        Vector3 _ = val9;
                        _.y = val8;
                        val9 = _;
                    }
                    this.transform.position = val9;
                    var val13 = this.transform.position.z + this.deltaZ;
                    Vector3 val14 = this.transform.position;
                    {
                        Vector3 _ = val14;
                        _.z = val13;
                        val14 = _;
                    }
                    this.transform.position = val14;
                }
            }

            if (global::Car01.controlCLenta == true)
            {
                if (5 <= this.contador)
                {
                    this.actualizaEnemigo();
                    this.contador = 0;
                }
                else
                {
                    var val23 = this.transform.position.x + this.deltaX / 2;
                    Vector3 val24 = this.transform.position;
                    {
                        Vector3 _ = val24;
                        _.x = val23;
                        val24 = _;
                    }
                    this.transform.position = val24;
                    var val30 = this.transform.position.y + this.deltaY / 2;
                    Vector3 val31 = this.transform.position;
                    {
                        Vector3 _ = val31;
                        _.y = val30;
                        val31 = _;
                    }
                    this.transform.position = val31;
                    var val37 = this.transform.position.z + this.deltaZ / 2;
                    Vector3 val38 = this.transform.position;
                    {
                        Vector3 _ = val38;
                        _.z = val37;
                        val38 = _;
                    }
                    this.transform.position = val38;
                }
            }
        }
    }

    public virtual new void actualizaEnemigo()
    {
        if (global::enemigo01.salvadoInd < this.indiceFinal)
        {
            float val6 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd];
            Vector3 val7 = this.transform.position;
            {
                Vector3 _ = val7;
                _.x = val6;
                val7 = _;
            }
            this.transform.position = val7;
            float val9 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 1];
            Vector3 val10 = this.transform.position;
            {
                Vector3 _ = val10;
                _.y = val9;
                val10 = _;
            }
            this.transform.position = val10;
            float val11 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 2];
            Vector3 val12 = this.transform.position;
            {
                Vector3 _ = val12;
                _.z = val11;
                val12 = _;
            }
            this.transform.position = val12;
            float val13 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 3];
            Vector3 val14 = this.transform.eulerAngles;
            {
                Vector3 _ = val14;
                _.x = val13;
                val14 = _;
            }
            this.transform.eulerAngles = val14;
            float val15 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 4];
            Vector3 val16 = this.transform.eulerAngles;
            {
                Vector3 _ = val16;
                _.y = val15;
                val16 = _;
            }
            this.transform.eulerAngles = val16;
            float val17 = global::enemigo01.salvadoValores[global::enemigo01.salvadoInd + 5];
            Vector3 val18 = this.transform.eulerAngles;
            {
                Vector3 _ = val18;
                _.z = val17;
                val18 = _;
            }
            this.transform.eulerAngles = val18;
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

    public virtual new void descompone2()
    {
        string text = null;
        string val2 = null;
        float val9;
        val9 = default(float);
        text = string.Empty;
        global::enemigo01.salvadoInd = 0;
        for (int i = 0; i < this.salvadoCadena.Length - 20; i++)
        {
            val2 = this.salvadoCadena.Substring(i, 1);
            if (val2 != ",")
            {
                text = ((string) Boo.Lang.Runtime.RuntimeServices.op_Addition(text, val2));
                continue;
            }

            if (global::enemigo01.salvadoInd == 0)
            {
                this.indiceFinal = global::UnityScript.Lang.UnityBuiltins.parseInt(text);
                global::enemigo01.salvadoInd++;
                text = string.Empty;
                continue;
            }

            val9 = ((float) float.Parse(text)) / 1000f;
            global::enemigo01.salvadoValores[global::enemigo01.salvadoInd] = val9;
            global::enemigo01.salvadoInd++;
            text = string.Empty;
        }

        for (int i = 7; i < global::enemigo01.salvadoInd; i++)
        {
            global::enemigo01.salvadoValores[i] = global::enemigo01.salvadoValores[i] + global::enemigo01.salvadoValores[i - 6];
        }

        global::enemigo01.salvadoInd = 1;
    }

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

    [NonSerialized]
    public static int salvadoInd;

    [NonSerialized]
    public static float[] salvadoValores;

    private int flip01;

    private int indiceFinal;

    private float deltaX;

    private float deltaY;

    private float deltaZ;

    private bool inicializado;

    private int contador;
}
