// A stand-in for the Unity engine: time, screen, input, application, logs, prefs, yield
// instructions and the web request.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        internal const float frameTime = 1f / 60;
        static float frameDelta;
        public static float time { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; internal set; }
        public static float deltaTime
        {
            get { return Engine.inFixed ? fixedDeltaTime : frameDelta; }
            internal set { frameDelta = value; }
        }
    }

    // The device's screen in pixels: portrait, 480 x 800, as the game's layouts are made for.
    public static class Screen
    {
        public static int width { get; internal set; } = 480;
        public static int height { get; internal set; } = 800;
    }

    public enum KeyCode
    {
        None, Space, Escape, Return, UpArrow, DownArrow, RightArrow, LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly List<Touch> touchList = new List<Touch>();
        static bool mouseHeld, mouseDown, mouseUp;
        public static Vector3 mousePosition { get; private set; }

        internal static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) { if (held.Add(key)) down.Add(key); }
            else if (held.Remove(key)) up.Add(key);
        }
        internal static void SetMouse(Vector3 position, bool pressed)
        {
            mousePosition = position;
            if (pressed && !mouseHeld) mouseDown = true;
            if (!pressed && mouseHeld) mouseUp = true;
            mouseHeld = pressed;
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); touchList.Clear(); mouseDown = mouseUp = false; }
        internal static void Clear() { EndFrame(); held.Clear(); mouseHeld = false; mousePosition = Vector3.zero; }

        // Unity's key names: "a".."z", "space", "up", "down", "left", "right", "escape", "return".
        static KeyCode Named(string name)
        {
            switch (name)
            {
                case "space": return KeyCode.Space;
                case "escape": return KeyCode.Escape;
                case "return": return KeyCode.Return;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
            }
            if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z') return KeyCode.A + (name[0] - 'a');
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Named(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(Named(name)); }

        public static Touch[] touches { get { return touchList.ToArray(); } }
        public static int touchCount { get { return touchList.Count; } }
        public static Touch GetTouch(int index) { return touchList[index]; }

        /// <summary>
        /// Only button 0 is tracked, so any other button reads false here, while Unity also reports
        /// the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        public static string loadedLevelName { get; internal set; } = "";
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        /// <summary>
        /// This stub only logs the address, while Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        internal static void Log(string text, LogType type)
        {
            if (logMessageReceived != null) logMessageReceived(text, "", type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(message == null ? "Null" : message.ToString(), LogType.Log); }
        public static void LogError(object message) { Application.Log(message == null ? "Null" : message.ToString(), LogType.Error); }
        public static void LogException(Exception exception)
        {
            Application.Log(exception.GetType().Name + ": " + exception.Message + "\n" + exception.StackTrace, LogType.Exception);
        }
        /// <summary>
        /// This stub draws nothing, while Unity draws the ray in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// This stub keeps only ints, in memory for the process, while Unity's PlayerPrefs also
        /// stores floats and strings and keeps them across runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
        internal static void Clear() { ints.Clear(); }
    }

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    // A real HTTP GET (HttpClient takes the standard http_proxy setting); text is the reply's body,
    // or empty while the reply has not come or when the server can't be reached. A coroutine that
    // yields it waits for the reply.
    public class WWW : CustomYieldInstruction
    {
        readonly Task<string> reply;

        public WWW(string url)
        {
            reply = Fetch(url);
        }

        static async Task<string> Fetch(string url)
        {
            try
            {
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                    return await client.GetStringAsync(url).ConfigureAwait(false);
            }
            catch (Exception) { return ""; }
        }

        public string text { get { return reply.IsCompleted ? reply.Result : ""; } }
        /// <summary>
        /// This blocks the calling thread until the reply arrives and then reports done. Unity's
        /// WWW never blocks, and a coroutine yielding it resumes on a later frame.
        /// </summary>
        public override bool keepWaiting { get { reply.Wait(); return false; } }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The host hears of each scene load here.</summary>
    public static class SceneManager
    {
        public static event Action<string> sceneLoaded;
        internal static void Loaded(string name) { if (sceneLoaded != null) sceneLoaded(name); }
    }
}
