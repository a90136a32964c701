// The player's part: the scenes Splash, EscenaJuego and Nivel1 built in code, as the Unity scene
// files would hold them (the scene files are not part of the project).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Escenas
{
    static Dictionary<string, GameObject> porNombre;

    static readonly string[] ocultos = { "panelNiveles", "panelHome", "panelFinPartida", "panelFinPartidaPerdida",
        "panelFinTiempo", "avisoRojo", "avisoAzul", "camAzul", "canyonAzul1", "canyonAzul2", "camChoque",
        "camExplosionAzul", "camExplosionRojo" };

    /// <summary>The one object of that name in the scene, made on first use.</summary>
    static GameObject Obj(string nombre)
    {
        if (!porNombre.ContainsKey(nombre)) porNombre[nombre] = new GameObject(nombre);
        return porNombre[nombre];
    }

    public static void Construir(string escena)
    {
        porNombre = new Dictionary<string, GameObject>();
        if (escena == "Splash")
        {
            var splash = Obj("SplashController").AddComponent<SplashController>();
            splash.buttons = new Button[24];
            for (int i = 0; i < 24; i++)
            {
                splash.buttons[i] = new GameObject("nivel" + (i + 1)).AddComponent<Button>();
                splash.buttons[i].interactable = false;
            }
        }
        else
        {
            Obj("TextosIdiomas").AddComponent<TextosIdiomas>();
            Obj("PuntuacionController").AddComponent<PuntuacionController>();
            if (escena == "Nivel1") Obj("CanyonControllerNiveles").AddComponent<CanyonControllerNiveles>();
            else Obj("CanyonController").AddComponent<CanyonController>();
            Prefab("ball");
            Prefab("ballBlue");
            Castillo("bloqueRojo", -25);
            Castillo("bloqueAzul", 25);
            Obj("suelo").tag = "suelo";
            Obj("suelo").AddComponent<ChoqueConBola>();
            Obj("castillo").AddComponent<choqueCastillo>();
            Obj("ruedasRojo").AddComponent<RotacionRuedas>().canyon = Obj("canyonRojo1");
            Obj("ruedasAzul").AddComponent<RotacionRuedas>().canyon = Obj("canyonAzul1");
            Obj("canyonRojo1").transform.position = new Vector3(0, 1, -30);
            Obj("canyonAzul1").transform.position = new Vector3(0, 1, 30);
            Obj("posExplosionAzul").transform.position = new Vector3(0, 5, 25);
            Obj("posExplosionRojo").transform.position = new Vector3(0, 5, -25);
            Obj("barraTotal").AddComponent<RectTransform>().rect.width = 400;
            Obj("barraPoder").AddComponent<RectTransform>();
            Obj("barraStart").AddComponent<RectTransform>();
        }
        // Every public field still null gets the object named like the field, with the component
        // its type asks for.
        foreach (var b in Host.Behaviours())
            foreach (var f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(b) == null))
            {
                GameObject o = Obj(f.Name);
                f.SetValue(b, f.FieldType == typeof(GameObject) ? o : o.GetComponent(f.FieldType) ?? o.AddComponent(f.FieldType));
            }
        foreach (string nombre in ocultos.Where(porNombre.ContainsKey)) porNombre[nombre].SetActive(false);
    }

    /// <summary>A ball prefab, kept out of the scene.</summary>
    static void Prefab(string nombre)
    {
        GameObject bola = Obj(nombre);
        bola.tag = "bola";
        bola.AddComponent<Bola>();
        bola.AddComponent<Rigidbody>();
        bola.AddComponent<Collider>();
        Host.objects.Remove(bola);
    }

    /// <summary>40 blocks in ten rows of four at depth z.</summary>
    static void Castillo(string tag, float z)
    {
        for (int i = 0; i < 40; i++)
        {
            var bloque = new GameObject(tag) { tag = tag };
            bloque.transform.position = new Vector3(i % 4 - 1.5f, i / 4 + 0.5f, z);
            bloque.AddComponent<PiezaController>();
            bloque.AddComponent<Rigidbody>();
            bloque.AddComponent<Collider>();
        }
    }
}
