// Stand-in for Unity's Time, Input, Screen, Application, PlayerPrefs, Debug and Random, and
// Host, which is not Unity's API: the engine's frame loop, played by the host program (player/).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const int FramesPerSecond = 30;
        static readonly List<Component> enabled = new List<Component>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<IEnumerator> endOfFrame = new List<IEnumerator>();
        static KeyCode pressed;
        static int frames;

        public static bool quit { get; internal set; }

        public static void Reset()
        {
            enabled.Clear();
            invokes.Clear();
            destroyed.Clear();
            endOfFrame.Clear();
            LeanTween.tweens.Clear();
            pressed = KeyCode.None;
            frames = 0;
            Time.time = 0;
            quit = false;
        }

        // The key is down for the whole of the next frame.
        public static void Press(KeyCode key) => pressed = key;

        public static void Frame()
        {
            // Time is the time at the frame's start: 0 for the first frame.
            Time.deltaTime = 1f / FramesPerSecond;
            Time.time = (float)frames++ / FramesPerSecond;
            Input.down = pressed;
            pressed = KeyCode.None;
            // In the order they were enabled; one enabled during this frame first updates in the next.
            var updating = enabled.ToList();
            foreach (var behaviour in updating.Where(b => b.enabled && !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in updating.Where(b => b.enabled)) Call(behaviour, "Update");
            foreach (var due in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                invokes.Remove(due);
                Call(due.target, due.method);
            }
            LeanTween.Update(Time.deltaTime);
            foreach (var gameObject in destroyed)
            {
                gameObject.SetActive(false);
                gameObject.transform.SetParent(null);
            }
            destroyed.Clear();
            var waiting = endOfFrame;
            endOfFrame = new List<IEnumerator>();
            foreach (var routine in waiting) Resume(routine);
            Input.down = KeyCode.None;
        }

        // Every yield of a coroutine waits for the end of the frame.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext()) endOfFrame.Add(routine);
        }

        internal static void Activated(Component component, bool nowActive)
        {
            if (!(component is MonoBehaviour)) return;
            if (nowActive && !component.awoken)
            {
                component.awoken = true;
                Call(component, "Awake");
            }
            component.enabled = nowActive;
            if (nowActive) enabled.Add(component);
            else enabled.Remove(component);
            Call(component, nowActive ? "OnEnable" : "OnDisable");
        }

        // Calls a script's method by name, private or inherited, as the engine does.
        internal static bool Call(object target, string method)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out var info))
            {
                for (var type = key.Item1; info == null && type != null; type = type.BaseType)
                {
                    info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = info;
            }
            info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            return info != null;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode down;

        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == down;
    }

    // A portrait phone.
    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
    }

    public static class Application
    {
        // A device build, not the editor.
        public static bool isEditor => false;
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DressUp");

        // The folder is there whenever it is asked for, as on a device.
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        public static void Quit() => Host.quit = true;
    }

    // Kept as key=value lines in a file in persistentDataPath, so settings last across runs.
    public static class PlayerPrefs
    {
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> Load() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Load().TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            var all = Load();
            all[key] = value;
            File.WriteAllLines(FilePath, all.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is excluded.
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
