using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

public partial class Car02 : MonoBehaviour
{
	public virtual void azar()
	{
		int valor;
		valor = default(int);
		valor = (int)Random.Range(2, 5.9f);
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(valor, coches[0]) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(valor, coches[1]) && !(valor == @global.coche))
		{
		coches[iC] = valor;
		iC++;
		}
	}
}
