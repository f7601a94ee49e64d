// Stand-in for Unity's application services: scene loading, PlayerPrefs (kept in a text file in
// the working folder), input set by the host, screen, audio listener, cursor, vibration, logging
// and the Inspector attributes. Quit and OpenURL only tell the host, which stands in for the OS.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;
        public static void LoadLevel(string name) => Engine.pendingScene = Engine.SceneIndex(name);
        public static void LoadLevel(int index) => Engine.pendingScene = index;

        // Progress rises over about two seconds of frames, then the scene switches.
        public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { scene = Engine.SceneIndex(name) };

        public static void Quit() => Engine.quit = true;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        public const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            File.Delete(FileName);
        }
    }

    public enum KeyCode { Escape, T }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
        /// <summary>
        /// True on every frame the key is held, the same as GetKey. Unity's GetKeyDown is true only
        /// on the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
        public static Vector3 mousePosition => Engine.mousePosition;
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        public const int width = 1280, height = 720;
    }

    public static class AudioListener { public static bool pause; }
    public static class Cursor { public static bool visible = true; }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Vibrate");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogError(object message)
        {
            Engine.errors.Add(message.ToString());
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public class HideInInspector : Attribute { }
    public class Header : Attribute { public Header(string header) { } }
    public class Space : Attribute { public Space(float height) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
