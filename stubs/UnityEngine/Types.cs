// Stand-in for the Unity engine: the values, components and services that the game's scripts call.
// Nothing is drawn, simulated or played: a sound writes one line to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class Mathf
    {
        /// <summary>
        /// Unlike Unity, which keeps the result between 0 and length, a negative t gives a negative
        /// value here because C# % keeps the sign: t -1 with length 2 gives 2 - |-1 - 2| = -1.
        /// </summary>
        public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// NextDouble stays below 1, so max itself never comes out, while Unity's float Range may
        /// return it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public enum KeyCode { Escape = 27, Mouse0 = 323 }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /**** The player's touch or key, down during the next frame ****/
        public static void Press(KeyCode key) => down.Add(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static void LoadLevel(string name) => Engine.nextScene = name;
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so the values are gone when the process ends, whereas Unity keeps
        /// PlayerPrefs on the device between runs.
        /// </summary>
        internal static SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        public static IReadOnlyDictionary<string, int> All => values;
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public class Texture2D : Object { }

    public class AudioClip : Object { }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
        public Texture2D mainTexture;
        public Vector2 mainTextureOffset;
        public void SetTextureOffset(string name, Vector2 offset) => mainTextureOffset = offset;
        internal Material Copy() => (Material)MemberwiseClone();
    }

    /**** Each renderer has its own material: a copy's is a copy ****/
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Clone()
        {
            var renderer = (Renderer)base.Clone();
            renderer.material = material.Copy();
            return renderer;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    /**** The sound device's stand-in: each request is one line on standard output ****/
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Write("play", clip);
        public void Pause() => Write("pause", clip);
        public void Stop() => Write("stop", clip);
        public void PlayOneShot(AudioClip clip) => Write("one-shot", clip);
        static void Write(string request, AudioClip clip) => Console.WriteLine($"audio: {request} {clip?.name}".TrimEnd());
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider;
        public Transform transform => collider.transform;
        public GameObject gameObject => collider.gameObject;
    }

    public class AndroidJavaObject
    {
        internal string name;
        public override string ToString() => name;
    }

    /**** Stands in for the game's Android plug-in: each call is one line on standard output, nothing answers ****/
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { name = className; }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T { name = fieldName };
        public void CallStatic(string methodName, params object[] args) => Console.WriteLine($"android: {name}.{methodName}({string.Join(", ", args)})");
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
