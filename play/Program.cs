// Starts the game at a scene (the loader by default) and reads typed commands, one a line, from stdin or a file.
using System;
using System.IO;
using System.Linq;

static class Program
{
    static void Main(string[] args)
    {
        var juego = Juego.DesdeEntorno();
        juego.teclado = args.Contains("--keyboard");
        var resto = args.Where(a => a != "--keyboard").ToArray();
        var entrada = resto.Length > 1 ? new StreamReader(resto[1]) : Console.In;
        juego.Arranca(resto.Length > 0 ? resto[0] : "loader");
        string linea;
        while ((linea = entrada.ReadLine()) != null && juego.Orden(linea)) { }
    }
}
