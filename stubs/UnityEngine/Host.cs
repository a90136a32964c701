// Stand-in for the Unity engine: the host's part (loaded scene, frames, lifecycle, coroutines),
// public so that the player and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The objects of the loaded scene.</summary>
        public static List<GameObject> objects = new List<GameObject>();
        /// <summary>Fills objects with scene NAME; given by the player.</summary>
        public static Action<string> sceneBuilder;
        public static string sceneName = "";
        public static bool quit;
        internal static int frames;
        internal static string pendingScene;
        static List<Rutina> rutinas = new List<Rutina>();

        class Rutina { public IEnumerator it; public float at; }

        public static void Reset()
        {
            objects.Clear(); rutinas.Clear();
            frames = 0; quit = false; pendingScene = null;
            PlayerPrefs.DeleteAll(); Input.EndFrame(); AudioListener.volume = 1;
        }

        /// <summary>OnDestroy for the old scene, then the new one is built, woken and started.</summary>
        public static void Load(string name)
        {
            foreach (var b in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.awoken).ToList())
                Call(b, "OnDestroy");
            objects.Clear(); rutinas.Clear(); pendingScene = null;
            sceneName = name;
            sceneBuilder(name);
            Wake();
        }

        /// <summary>One frame of 0.02 s: FixedUpdate, Update, coroutines, then a scene load asked for.</summary>
        public static void Frame()
        {
            frames++;
            Wake();
            foreach (var b in Behaviours()) Call(b, "FixedUpdate");
            foreach (var b in Behaviours()) Call(b, "Update");
            foreach (var r in rutinas.ToList())
                if (Time.time >= r.at - 0.001f && !Step(r)) rutinas.Remove(r);
            Input.EndFrame();
            if (pendingScene != null) Load(pendingScene);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !quit; i++) Frame();
        }

        /// <summary>The behaviours on the active objects of the scene.</summary>
        public static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        static void Wake()
        {
            var bs = Behaviours();
            foreach (var b in bs.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in bs.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
        }

        internal static void Call(MonoBehaviour b, string method, object value = null)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        internal static void StartCoroutine(IEnumerator it)
        {
            var r = new Rutina { it = it };
            if (Step(r)) rutinas.Add(r);
        }

        static bool Step(Rutina r)
        {
            if (!r.it.MoveNext()) return false;
            r.at = Time.time + (r.it.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
            return true;
        }
    }
}
