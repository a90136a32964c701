// The start: does the Unity player's part. Loads Splash, then reads one command a line from
// standard input (see README); frames run only when a command asks for them.
using System;
using System.Globalization;
using UnityEngine;

Jugador.Arrancar();
string linea;
while (!Host.quit && (linea = Console.ReadLine()) != null)
{
    string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (p.Length == 0) continue;
    try
    {
        if (p[0] == "escape") Jugador.Escape();
        else if (p[0] == "wait") Host.Run(float.Parse(p[1], CultureInfo.InvariantCulture));
        else if (p[0] == "fall") Jugador.Fall(p[1], p.Length > 2 ? int.Parse(p[2]) : 1);
        else if (p[0] == "hit") Jugador.Hit();
        else if (p[0] == "show") Jugador.Show(p.Length > 1 ? p[1] : null);
        else if (p.Length > 1) Jugador.Tap(p[0], int.Parse(p[1]));
        else Jugador.Tap(p[0]);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
