// A plain stand-in for the Unity engine, not Unity itself: the static services that src/ calls.
// The host (example/) feeds them through Host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Static engine services backed by fields that Host sets: the clock, the buttons and axes the
    /// host holds, the scene list, registered resources and the GUI calls recorded for each frame.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 here, so every frame is the same step, unlike Unity, where the frame time
        /// varies.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
        public static bool showCursor = true;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> held = new HashSet<string>(), current = new HashSet<string>(),
            down = new HashSet<string>(), up = new HashSet<string>();
        public static Vector3 mousePosition { get; internal set; }

        // The buttons the host holds now are latched at the start of each frame.
        internal static void Latch()
        {
            down = new HashSet<string>(held);
            down.ExceptWith(current);
            up = new HashSet<string>(current);
            up.ExceptWith(held);
            current = new HashSet<string>(held);
        }

        /// <summary>
        /// An axis or button name that was never set gives 0 or false here, unlike Unity, which
        /// throws an ArgumentException for a name that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static bool GetButton(string buttonName) => current.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static bool isWebPlayer => false;

        public static void LoadLevel(int index) => Host.pendingLoad = index;

        public static void LoadLevel(string name)
        {
            int index = Host.scenes.FindIndex(s => s.name == name);
            if (index < 0)
                Debug.LogError("Level '" + name + "' couldn't be loaded: it is not in the build settings.");
            else
                Host.pendingLoad = index;
        }

        public static void Quit()
        {
            foreach (Component c in Host.Behaviours())
                Host.Send(c, "OnApplicationQuit", null);
            Host.Quit = true;
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        public static Object Load(string path) => registered.TryGetValue(path, out Object o) ? o : null;
    }

    public static class Debug
    {
        public static void LogError(object message) => Host.Say("error: " + message, true);
    }

    public static class Random
    {
        internal static System.Random rng = new System.Random();

        public static int Range(int min, int max) => min < max ? rng.Next(min, max) : min;

        // Both ends can come up.
        public static float Range(float min, float max) => min + (max - min) * (rng.Next(0x1000001) / (float)0x1000000);
    }

    public static class LayerMask
    {
        internal static readonly string[] names = new string[32];
        public static int NameToLayer(string layerName) => layerName == null ? -1 : Array.IndexOf(names, layerName);
    }

    public static class Physics
    {
        internal static readonly bool[,] ignored = new bool[32, 32];

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) =>
            ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
    }

    // Immediate-mode GUI: each call is recorded for the frame; a button is true when the host's
    // click of this frame falls in its rect under GUI.matrix.
    public static class GUI
    {
        public static GUISkin skin;
        public static Color backgroundColor = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        internal static Vector3? click;

        static void Item(string kind, Rect r, string content, string style) =>
            Host.gui.Add(kind + " " + r + " " + content + (style == null ? string.Empty : " [" + style + "]"));

        public static void Label(Rect position, string text) => Item("Label", position, "\"" + text + "\"", null);
        public static void Label(Rect position, string text, string style) => Item("Label", position, "\"" + text + "\"", style);
        public static void Box(Rect position, string text) => Item("Box", position, "\"" + text + "\"", null);
        public static void Box(Rect position, string text, string style) => Item("Box", position, "\"" + text + "\"", style);
        public static void DrawTexture(Rect position, Texture2D image) => Item("DrawTexture", position, image?.name, null);

        public static bool Button(Rect position, string text, string style)
        {
            Item("Button", position, "\"" + text + "\"", style);
            if (click == null)
                return false;
            Vector3 a = matrix.MultiplyPoint3x4(new Vector3(position.x, position.y));
            Vector3 b = matrix.MultiplyPoint3x4(new Vector3(position.x + position.width, position.y + position.height));
            Vector3 p = click.Value;
            if (p.x < a.x || p.x >= b.x || p.y < a.y || p.y >= b.y)
                return false;
            click = null;
            return true;
        }
    }
}
