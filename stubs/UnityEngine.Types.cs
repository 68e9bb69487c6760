// The Unity engine's stand-in, not the engine: the maths, settings, assets and components that the
// game's scripts use. Sounds, addresses and movies are printed instead of played, opened or shown.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        internal static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public override string ToString() => Engine.Text(x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Degrees about z, then x, then y, as Unity turns them.</summary>
        public static Quaternion Euler(Vector3 euler)
        {
            Quaternion About(float degrees, Vector3 axis)
            {
                float half = degrees * MathF.PI / 360, sin = MathF.Sin(half);
                return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, MathF.Cos(half));
            }
            return About(euler.y, Vector3.up) * About(euler.x, Vector3.right) * About(euler.z, new Vector3(0, 0, 1));
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var axis = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(axis, v) * 2;
            return v + t * q.w + Vector3.Cross(axis, t);
        }

        public override string ToString() => Engine.Text(x, y, z, w);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black => new Color(0, 0, 0);

        public override string ToString() => Engine.Text(r, g, b, a);
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) => Math.Clamp(value, min, max);
    }

    public static class Time
    {
        /// <summary>
        /// Plain fields that Engine.Frame sets; in Unity these are read-only properties.
        /// </summary>
        public static float deltaTime, time;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    public static class Application
    {
        /// <summary>
        /// Only prints the address, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    public enum FullScreenMovieControlMode { CancelOnInput }

    public static class Handheld
    {
        /// <summary>
        /// Prints and ignores the colour and control mode, where Unity plays the movie full screen
        /// on a handheld device.
        /// </summary>
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) =>
            Console.WriteLine("movie " + path + " played (no device: nothing shown)");
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, so values end with the process, whereas Unity saves PlayerPrefs on
        /// the device between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public class Material : Object
    {
        public Color color;

        /// <summary>Sets this colour between start's and end's; t is clamped to 0..1.</summary>
        public void Lerp(Material start, Material end, float t)
        {
            t = Math.Clamp(t, 0, 1);
            Color a = start.color, b = end.color;
            color = new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Font : Object { }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float speed = 1, time, length;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        AnimationState state;

        public bool isPlaying { get; private set; }

        public AnimationState this[string name] =>
            name == clip.name ? state ??= new AnimationState { length = clip.length } : null;

        /// <summary>
        /// Only flips isPlaying: no frame advances a state's time, unlike a playing Unity
        /// animation.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        internal override string State =>
            isPlaying ? "animation " + clip.name + " playing at speed " + this[clip.name].speed : "animation stopped";
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        /// <summary>
        /// Accepts any name, whereas Unity warns about a parameter its controller lacks and keeps
        /// no value for it.
        /// </summary>
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;

        internal override string State =>
            parameters.Count == 0 ? null : string.Join(", ", parameters.Select(p => p.Key + " " + p.Value));
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;

        internal override string State => "canvas order " + sortingOrder;
    }

    public class TextMesh : Component
    {
        public string text;
        public Font font;

        internal override string State => "text \"" + text + "\" in " + font?.name;
    }

    public class MeshRenderer : Component
    {
        public Material material;

        internal override string State => "material " + material?.name;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip sound) => Console.WriteLine("sound " + sound.name);
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored; Unity adds the required component when the script is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Font font;

        internal override string State => "text \"" + text + "\" in " + font?.name;
    }

    public class InputField : Behaviour
    {
        public string text;

        internal override string State => "field \"" + text + "\"";
    }

    public class Image : Behaviour
    {
        internal override string State => enabled ? "image shown" : "image hidden";
    }
}
