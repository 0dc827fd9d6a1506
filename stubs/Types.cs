// Stand-in for Unity's value types, assets and device parts that the scripts use: Vector2, Vector3,
// Rect, HideInInspector, WaitForEndOfFrame, Sprite, AudioClip, AudioSource, Texture2D and the
// Android bridge (AndroidJavaClass, AndroidJavaObject). There is no speaker, renderer or phone:
// sounds and intents are printed, and the screen reads as blank.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class HideInInspectorAttribute : Attribute { }

    public class WaitForEndOfFrame { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    // Prints a line for each sound it starts, and for a change of volume while its clip plays.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        float level = 1;
        bool playing;

        public float volume
        {
            get => level;
            set
            {
                bool changed = value != level;
                level = value;
                if (playing && changed) Report(clip, loop);
            }
        }

        public void Play()
        {
            playing = true;
            Report(clip, loop);
        }

        public void Stop() => playing = false;

        public void PlayOneShot(AudioClip sound) => Report(sound, false);

        void Report(AudioClip sound, bool looping)
        {
            Console.WriteLine("Sound from " + gameObject.name + ": " + sound?.name + ", volume " + level + (looping ? ", looping" : ""));
        }
    }

    public class Texture2D : Object
    {
        readonly int width, height;
        readonly byte[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 4];
        }

        // No renderer: the screen is blank, read as opaque black.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++) pixels[((destY + y) * width + destX + x) * 4 + 3] = 255;
            }
        }

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            var png = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlueAlpha, png);
            return png.ToArray();
        }
    }

    // The phone's Java side: keeps the calls made on an object and prints the intent handed to
    // startActivity.
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly object[] args;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return this is T self ? self : default;
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(methodName + " " + string.Join(", ", args));
            if (methodName == "startActivity")
            {
                var intent = (AndroidJavaObject)args[0];
                Console.WriteLine("Android startActivity: " + intent + "\n  " + string.Join("\n  ", intent.calls));
            }
        }

        public override string ToString() => className + (args.Length > 0 ? "(" + string.Join(", ", args) + ")" : "");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        // No Java runtime: a string field reads as its own name, any other field or a static call
        // gives an object named after it.
        public T GetStatic<T>(string fieldName)
        {
            return (T)(typeof(T) == typeof(string) ? fieldName : (object)new AndroidJavaObject(className + "." + fieldName));
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return (T)(object)new AndroidJavaObject(className + "." + methodName, args);
        }
    }
}
