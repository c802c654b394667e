// Stand-in for the Unity engine's value types, assets, audio, input, settings and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        Vector3 euler;
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { euler = euler }; }
        public Vector3 eulerAngles { get { return new Vector3(wrap(euler.x), wrap(euler.y), wrap(euler.z)); } }
        static float wrap(float angle) { return (angle % 360 + 360) % 360; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object other) { return other is Color c && this == c; }
        public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
        public override string ToString() { return "(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    // Blank placeholders: a name, and a length for a clip.
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class AudioClip : Object { public float length; }

    /// <summary>Plays no sound: isPlaying stays true for the clip's length in simulated time, paused time not counted.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        bool playing;
        double played, since = -1;

        public bool isPlaying { get { return playing && since >= 0 && (loop || played + Time.now - since < clip.length); } }
        public void Play() { playing = clip != null; played = 0; since = Time.now; }
        public void Pause() { if (since >= 0) { played += Time.now - since; since = -1; } }
        public void UnPause() { if (since < 0) since = Time.now; }
        public void Stop() { playing = false; }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The required type is ignored here; Unity adds that component when this class is added.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public static class Time
    {
        internal static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Only None and Escape exist here; Unity's KeyCode has a member for every key.
    /// </summary>
    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode released;
        public static bool GetKeyUp(KeyCode key) { return key == released; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Application
    {
        public static bool ended;
        public static void OpenURL(string url) { Console.WriteLine("Opening URL: " + url); }
        public static void Quit() { Console.WriteLine("Application quits"); ended = true; }
    }

    /// <summary>Kept in a plain text file that Save writes and the first read loads.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
        static Dictionary<string, object> values;

        static Dictionary<string, object> data
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(path))
                        foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t', 3)))
                            values[f[0]] = f[1] == "int" ? int.Parse(f[2]) : f[2];
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return data.ContainsKey(key); }
        public static int GetInt(string key) { return data.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return data.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { data[key] = value; }
        public static void SetString(string key, string value) { data[key] = value; }
        public static void DeleteAll() { values = new Dictionary<string, object>(); }
        /// <summary>
        /// The file is written only by Save; Unity also saves prefs when the application quits.
        /// </summary>
        public static void Save() { File.WriteAllLines(path, data.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value)); }
        internal static void forget() { values = null; }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The engine's scenes are not written: the host registers a builder for each build index.</summary>
    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        public static int loaded = -1;
        static int pending = -1;

        public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; }

        internal static void loadPending()
        {
            if (pending < 0) return;
            loaded = pending;
            pending = -1;
            foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.kept).ToArray()) g.destroy();
            builders[loaded]();
        }

        internal static void reset() { builders.Clear(); loaded = pending = -1; }
    }
}
