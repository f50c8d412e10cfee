using System.Collections;
using UnityEngine;

public partial class Car02
{
	// el final de la carrera: resultado, mejor tiempo, progreso y vuelta al menú
	public virtual IEnumerator finalizaJuego()
	{
		return @global.finCarrera(2, hallegado, siguiente == 6, salvadoValores, salvadoInd);
	}
}
