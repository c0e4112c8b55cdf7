// Stand-in for the game engine's frame loop, coroutines, time, input, logging and application
// settings. EngineLoop is an API of this stand-in only: the host (example, tests) drives frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastFrame = -1;
        internal static Thread mainThread;
        internal static int frameCount;

        /// <summary>Runs one frame: pending Start, FixedUpdate, Update, coroutines, LateUpdate, end of frame.</summary>
        public static void Frame()
        {
            mainThread = Thread.CurrentThread;
            double now = clock.Elapsed.TotalSeconds;
            Time.deltaTime = lastFrame < 0 ? 0.02f : (float)(now - lastFrame);
            lastFrame = now;
            frameCount++;
            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.pendingStart || !mb.isActiveAndEnabled) continue;
                mb.pendingStart = false;
                Scene.Send(mb, "Start");
            }
            // FixedUpdate runs exactly once per frame here, unlike the engine, which runs it at a
            // fixed timestep, zero or more times a frame.
            Broadcast("FixedUpdate");
            Broadcast("Update");
            foreach (MonoBehaviour mb in Live())
            {
                // An inactive object's coroutines only pause here and resume when it becomes
                // active again, unlike the engine, which stops them when the object is
                // deactivated.
                if (!mb.gameObject.activeInHierarchy) continue;
                foreach (Coroutine co in mb.coroutines.ToArray()) co.Step(false);
            }
            Broadcast("LateUpdate");
            foreach (MonoBehaviour mb in Live())
            {
                foreach (Coroutine co in mb.coroutines.ToArray()) co.Step(true);
                mb.coroutines.RemoveAll(co => co.done);
            }
            Input.keysDown.Clear();
        }

        /// <summary>Runs frames until the condition holds or the time runs out; true when it holds.</summary>
        public static bool RunUntil(Func<bool> condition, double seconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.Elapsed.TotalSeconds > seconds) return false;
                Frame();
                Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>Quits: OnApplicationQuit, then every object is destroyed (OnDestroy).</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour mb in Live()) Scene.Send(mb, "OnApplicationQuit");
            foreach (GameObject go in Scene.objects.ToArray()) Object.DestroyImmediate(go);
            Scene.objects.Clear();
            Application.logMessageReceived = null;
            Application.logMessageReceivedThreaded = null;
            U2D.SpriteAtlasManager.Reset();
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour mb in Live()) if (mb.isActiveAndEnabled) Scene.Send(mb, message);
        }

        static List<MonoBehaviour> Live()
        {
            return Scene.objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(mb => !mb.destroyed).ToList();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitFor;
        double waitUntil;
        int lastFrame = -1;

        internal Coroutine(IEnumerator routine)
        {
            stack.Push(routine);
        }

        /// <summary>Runs the routine to its next wait; endOfFrame resumes only WaitForEndOfFrame.</summary>
        internal void Step(bool endOfFrame)
        {
            if (done) return;
            if ((waitFor is WaitForEndOfFrame) != endOfFrame) return;
            if (!endOfFrame && lastFrame == EngineLoop.frameCount && waitFor == null) return;
            lastFrame = EngineLoop.frameCount;
            while (stack.Count > 0)
            {
                if (!Ready()) return;
                waitFor = null;
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    stack.Clear();
                    break;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested && !(cur is CustomYieldInstruction))
                {
                    stack.Push(nested);
                    continue;
                }
                waitFor = cur;
                if (cur is WaitForSeconds wfs) waitUntil = Time.realtimeSinceStartup + wfs.seconds;
                if (cur is Coroutine || cur is AsyncOperation || cur is CustomYieldInstruction) continue;
                return;
            }
            done = true;
        }

        bool Ready()
        {
            if (waitFor is WaitForSeconds) return Time.realtimeSinceStartup >= waitUntil;
            if (waitFor is Coroutine co) return co.done;
            if (waitFor is AsyncOperation op) return op.isDone;
            if (waitFor is CustomYieldInstruction cy) return !cy.keepWaiting;
            return true;
        }
    }

    public static class Time
    {
        static readonly Stopwatch clock = Stopwatch.StartNew();
        public static float deltaTime { get; internal set; } = 0.02f;
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        /// <summary>Set by the host.</summary>
        public static Vector3 mousePosition;
        /// <summary>
        /// Only keys pressed through PressKey count; no real keyboard is read, and the set is
        /// cleared at the end of each frame.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>Stand-in only: the host presses a key for the next frame.</summary>
        public static void PressKey(KeyCode key) { keysDown.Add(key); }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        /// <summary>
        /// Fixed size set by the host, unlike the engine, which reports the real screen or window.
        /// </summary>
        public static int width = 1334;
        public static int height = 750;
        /// <summary>
        /// Assigning this has no effect in the stub, unlike the engine.
        /// </summary>
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }

        static void Write(LogType type, object message, string stack = null)
        {
            string text = message == null ? "Null" : message.ToString();
            if (stack == null) stack = type == LogType.Log ? string.Empty : new StackTrace(2, true).ToString();
            Console.WriteLine((type == LogType.Log ? string.Empty : "[" + type + "] ") + text);
            Application.LogCallback threaded = Application.logMessageReceivedThreaded;
            if (threaded != null) threaded(text, stack, type);
            Application.LogCallback main = Application.logMessageReceived;
            if (main != null && (EngineLoop.mainThread == null || EngineLoop.mainThread == Thread.CurrentThread)) main(text, stack, type);
        }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static LogCallback logMessageReceived;
        public static LogCallback logMessageReceivedThreaded;

        /// <summary>The host sets these.</summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxEditor;
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        public static string persistentDataPath { get; set; } = string.Empty;
        public static string streamingAssetsPath { get; set; } = string.Empty;
        public static string dataPath { get; set; } = string.Empty;
        public static string identifier { get; set; } = "com.example.game";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Frames run only when the host calls Frame, so this value paces nothing, unlike the
        /// engine.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Does nothing in this stub, unlike the engine, which unloads the player.
        /// </summary>
        public static void Unload() { }
    }
}
