using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the player afresh on Splash, with the engine, PlayerPrefs and an English UI reset.</summary>
public abstract class Base
{
    protected Base()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Host.Reset();
        Jugador.Arrancar();
    }

    protected static GameObject Obj(string nombre) { return Host.objects.Find(o => o.name == nombre); }

    protected static string Texto(string nombre) { return Obj(nombre).GetComponent<UnityEngine.UI.Text>().text; }
}
