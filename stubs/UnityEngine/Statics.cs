// Stand-in for the Unity engine: time, saved preferences, input, application, sound, log, resources.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return Host.frames * deltaTime; } }
        public static float deltaTime { get { return 0.02f; } }
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> datos = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue) { return datos.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { datos[key] = value; }
        public static float GetFloat(string key, float defaultValue) { return datos.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
        public static void SetFloat(string key, float value) { datos[key] = value; }
        public static void DeleteAll() { datos.Clear(); }
    }

    public enum KeyCode { Escape }

    /// <summary>Key state set by the player.</summary>
    public static class Input
    {
        static HashSet<KeyCode> bajadas = new HashSet<KeyCode>();
        /// <summary>True only on the first frame of a hold.</summary>
        public static bool GetKeyDown(KeyCode key) { return bajadas.Contains(key); }

        /// <summary>The key goes down: GetKeyDown holds for the next frame.</summary>
        public static void Press(KeyCode key) { bajadas.Add(key); }

        internal static void EndFrame() { bajadas.Clear(); }
    }

    public enum SystemLanguage { English, Spanish, Unknown }

    public static class Application
    {
        /// <summary>From the current UI culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string idioma = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                return idioma == "es" ? SystemLanguage.Spanish : idioma == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        /// <summary>Ends the player.</summary>
        public static void Quit() { Host.quit = true; }
    }

    public static class AudioListener { public static float volume = 1; }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>An object of that name when Resources/NAME.png sits beside the program, else null.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = path } : null;
        }
    }
}
