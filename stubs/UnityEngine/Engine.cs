// A stand-in for the Unity engine, not Unity: the frame loop, coroutines, time, touches and the
// screen, driven by a host program that builds the scenes and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator steps; public double until; public int frame; }
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        static int frame;

        // every object of the loaded scene, inactive ones too, oldest first
        public static IReadOnlyList<GameObject> objects => GameObject.scene;

        // runs one frame with these fingers on the screen
        public static void Frame(params Vector2[] fingers)
        {
            frame++;
            time += Time.deltaTime;
            Input.setFingers(fingers);
            SceneManager.advance();
            var live = GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            // Awake runs here in the first frame an object is active, unlike Unity, which calls it
            // as soon as an active object is created or loaded.
            foreach (var b in live.Where(b => !b.awoken)) { b.awoken = true; call(b, "Awake"); }
            foreach (var b in live.Where(b => b.enabled && !b.started)) { b.started = true; call(b, "Start"); }
            // FixedUpdate runs exactly once per frame, unlike Unity, which runs it zero or more
            // times per frame at a fixed time step.
            foreach (var message in new[] { "FixedUpdate", "Update" })
                foreach (var b in live.Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy)) call(b, message);
            foreach (var r in routines.ToList())
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && time >= r.until) step(r);
        }

        static void call(MonoBehaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var m)) messages[key] = m = b.GetType().GetMethod(message, Object.all, Type.EmptyTypes);
            m?.Invoke(b, null);
        }

        internal static void start(MonoBehaviour owner, IEnumerator steps) => step(new Routine { owner = owner, steps = steps });

        static void step(Routine r)
        {
            routines.Remove(r);
            if (!r.steps.MoveNext()) return;
            // Any yielded value but WaitForSeconds waits one frame, a yielded coroutine too, which
            // Unity would wait on until it finishes.
            r.until = r.steps.Current is WaitForSeconds w ? time + w.seconds : 0;
            r.frame = frame;
            routines.Add(r);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step, unlike Unity, where deltaTime is the measured time of the last frame.
        /// </summary>
        public static float deltaTime = 1f / 60;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static Touch lastTap;
        static double lastTapTime = double.MinValue;

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        // the mouse follows the first finger, as Unity's mouse simulation does on a touch device
        public static bool GetMouseButtonUp(int button) => button == 0 && touchCount > 0 && touches[0].phase == TouchPhase.Ended;
        public static float GetAxis(string axisName) => axisName == "Mouse X" && touchCount > 0 ? touches[0].deltaPosition.x * 0.1f : 0;

        // the fingers of the last frame that are given again move or stay; the others end
        internal static void setFingers(Vector2[] fingers)
        {
            var down = touches.Where(t => t.phase != TouchPhase.Ended).ToArray();
            touches = new Touch[Math.Max(down.Length, fingers.Length)];
            for (int i = 0; i < touches.Length; i++)
            {
                var t = i < down.Length ? down[i] : new Touch { position = fingers[i], phase = TouchPhase.Began, tapCount = 1 };
                if (i >= fingers.Length)
                {
                    (t.phase, t.deltaPosition) = (TouchPhase.Ended, Vector2.zero);
                    (lastTap, lastTapTime) = (t, Engine.time);
                }
                else if (i < down.Length)
                {
                    (t.deltaPosition, t.position) = (fingers[i] - t.position, fingers[i]);
                    t.phase = t.deltaPosition.magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
                }
                else if (Engine.time - lastTapTime < 0.5 && Vector2.Distance(t.position, lastTap.position) < 100) t.tapCount = lastTap.tapCount + 1;
                touches[i] = t;
            }
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080, sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Application
    {
        // no browser here: the address goes to the console
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        internal int sceneBuildIndex;
    }
}
