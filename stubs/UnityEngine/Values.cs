// Stand-in for the Unity engine (not Unity itself): value types and static services the game's
// scripts call.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        /// <summary>t is clamped to 0..1, as the engine does.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }

        internal static float Clamp01(float value) { return value < 0f ? 0f : value > 1f ? 1f : value; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.KeyDown(key); }

        /// <summary>
        /// Only the name "escape" is answered here; any other name gives false, whereas Unity
        /// checks whichever key the name refers to.
        /// </summary>
        public static bool GetKeyDown(string name) { return name == "escape" && Engine.KeyDown(KeyCode.Escape); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Screen
    {
        /// <summary>
        /// The body is empty, so nothing changes in this stub; Unity sets the screen resolution and
        /// fullscreen mode.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class Application
    {
        /// <summary>The load takes effect at the end of the current frame.</summary>
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }

        public static void LoadLevel(int index) { Engine.RequestLoad(Engine.SceneName(index)); }

        public static int loadedLevel { get { return Engine.SceneIndex(Engine.SceneLoaded); } }

        public static void Quit() { Engine.Quit(); }
    }
}
