using System;
using UnityEngine;

// Huellas de los derrapes. Un solo objeto por escena; los coches lo buscan con FindObjectOfType
// y toman de él el humo (ParticleEmitter). Guarda un anillo acotado de marcas: cada marca se une
// a la anterior de su rueda (lastIndex), o empieza una nueva con -1.
[Serializable]
public class Skidmarks : MonoBehaviour
{
    public int maxMarks = 1024;
    private Vector3[] posiciones;
    private Vector3[] normales;
    private float[] intensidades;
    private int[] anteriores;
    private int numMarks;

    public virtual void Awake()
    {
        posiciones = new Vector3[maxMarks];
        normales = new Vector3[maxMarks];
        intensidades = new float[maxMarks];
        anteriores = new int[maxMarks];
    }

    public virtual int AddSkidMark(Vector3 pos, Vector3 normal, float intensity, int lastIndex)
    {
        int i = numMarks % maxMarks;
        posiciones[i] = pos;
        normales[i] = normal;
        intensidades[i] = Mathf.Clamp01(intensity);
        anteriores[i] = lastIndex;
        numMarks++;
        return i;
    }
}
