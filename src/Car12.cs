// Nivel 12: el coche del nivel 10 (Car10) con su fantasma en línea, enemigo12.
[System.Serializable]
public class Car12 : Car10
{
	public override int nivel ()
	{
		return 12;
	}
}
