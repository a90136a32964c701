// The player's part: what a person does to the running game (taps, the back key, contacts) and
// what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Jugador
{
    /// <summary>Loads Splash with the player's scenes.</summary>
    public static void Arrancar()
    {
        Host.sceneBuilder = Escenas.Construir;
        Host.Load("Splash");
    }

    /// <summary>A tap on the button whose handler is the public method NAME of a behaviour in the scene, then one frame.</summary>
    public static void Tap(string nombre, params object[] argumentos)
    {
        const BindingFlags publico = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        MonoBehaviour b = Host.Behaviours().FirstOrDefault(x => x.GetType().GetMethod(nombre, publico) != null);
        if (b == null) throw new ArgumentException("no button for " + nombre + " in " + Host.sceneName);
        MethodInfo m = b.GetType().GetMethod(nombre, publico);
        if (m.GetParameters().Length != argumentos.Length) throw new ArgumentException(nombre + " takes " + m.GetParameters().Length + " number(s)");
        m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
        Host.Frame();
    }

    /// <summary>The back key held for a tap of 0.1 s.</summary>
    public static void Escape()
    {
        Input.Press(KeyCode.Escape);
        Host.Run(0.1f);
    }

    /// <summary>N active blocks tagged TAG touch the ground, then one frame.</summary>
    public static void Fall(string tag, int n = 1)
    {
        GameObject[] bloques = GameObject.FindGameObjectsWithTag(tag);
        if (bloques.Length == 0) throw new ArgumentException("no active " + tag);
        GameObject suelo = GameObject.FindGameObjectsWithTag("suelo")[0];
        foreach (GameObject bloque in bloques.Take(n)) bloque.SendMessage("OnCollisionEnter", new Collision(suelo));
        Host.Frame();
    }

    /// <summary>The newest ball reaches the castle and the ground.</summary>
    public static void Hit()
    {
        GameObject bola = Host.objects.LastOrDefault(o => o.tag == "bola" || o.tag == "bolaInversa");
        if (bola == null) throw new ArgumentException("no ball in flight");
        foreach (var b in Host.Behaviours().Where(b => b is choqueCastillo || b is ChoqueConBola))
            b.gameObject.SendMessage("OnTriggerEnter", bola.GetComponent<Collider>());
    }

    /// <summary>The screen: each active object once with a count, or one object's details.</summary>
    public static void Show(string nombre = null)
    {
        if (nombre != null)
        {
            GameObject o = Host.objects.FirstOrDefault(x => x.name == nombre);
            if (o == null) throw new ArgumentException("no object " + nombre);
            Console.WriteLine(o.name + (o.activeSelf ? "" : " (hidden)") + " position " + o.transform.position
                + " angles " + o.transform.eulerAngles + Detalle(o)
                + (o.GetComponent<Rigidbody>() is Rigidbody r ? " velocity " + r.velocity : ""));
            return;
        }
        Console.WriteLine("scene " + Host.sceneName);
        foreach (var grupo in Host.objects.Where(o => o.activeSelf).GroupBy(o => o.name))
            Console.WriteLine("  " + grupo.Key + (grupo.Count() > 1 ? " x" + grupo.Count() : "") + Detalle(grupo.First()));
    }

    static string Detalle(GameObject o)
    {
        return (o.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" : "")
            + (o.GetComponent<Button>() is Button b ? (b.interactable ? " unlocked" : " locked") : "")
            + (o.GetComponent<Image>()?.overrideSprite is Sprite s ? " sprite " + s.name : "");
    }
}
