// Nivel 11: el coche del nivel 10 (Car10) con su fantasma en línea, enemigo11.
[System.Serializable]
public class Car11 : Car10
{
	public override int nivel ()
	{
		return 11;
	}
}
