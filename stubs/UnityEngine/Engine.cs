// Stand-in for the Unity engine, not the engine itself: the frame loop, the clock, mouse input, logging and scene
// loading, as ENGINE.md sets them out. Engine is the part that host/ and the tests drive.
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
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>The builder of each scene's objects, by scene name.</summary>
        public static readonly Dictionary<string, Action> Scenes = new();
        public static bool Quit { get; internal set; }
        internal static readonly List<GameObject> objects = new();
        internal static string activeScene, nextScene;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new();
        static readonly List<(Object target, double due)> doomed = new();
        static HashSet<(Component, Component)> touching = new();
        static double time;

        public static void Reset()
        {
            foreach (var o in objects) Kill(o);
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            activeScene = nextScene = null;
            time = 0;
            Quit = false;
            Input.Reset();
        }

        /// <summary>Every object not kept by DontDestroyOnLoad goes, then the scene's builder makes its objects.</summary>
        public static void Load(string scene)
        {
            foreach (var o in objects.Where(o => !o.keep)) Kill(o);
            objects.RemoveAll(o => o.dead);
            activeScene = scene;
            Scenes[scene]();
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / 0.02f); n > 0 && !Quit; n--) Frame();
        }

        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            Input.Step();

            var behaviours = Live(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();
            // Awake runs only at the next frame, just before Start, in this stub. Unity calls
            // Awake as soon as the component is added or instantiated.
            foreach (var b in behaviours.Where(b => !b.awoken)) { b.awoken = true; Send(b, "Awake"); }
            foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; Send(b, "Start"); }

            var colliders = Live(typeof(IBox)).Where(c => !c.gameObject.dying).ToList();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].gameObject != colliders[j].gameObject && (colliders[i] is Collider) == (colliders[j] is Collider)
                        && Overlap(((IBox)colliders[i]).Box(), ((IBox)colliders[j]).Box()))
                        now.Add((colliders[i], colliders[j]));
            // Any overlapping pair of colliders of the same kind gets the enter message here, with
            // no Rigidbody or trigger flag needed. Unity needs a Rigidbody on one side and a
            // trigger collider.
            foreach (var (a, b) in now.Except(touching)) Both(a, b, a is Collider ? "OnTriggerEnter" : "OnTriggerEnter2D");
            // Only 2D colliders get an exit message here, while Unity also sends OnTriggerExit for
            // 3D ones.
            foreach (var (a, b) in touching.Except(now)) if (a is Collider2D) Both(a, b, "OnTriggerExit2D");
            touching = now;

            foreach (var o in objects.AsEnumerable().Reverse().Where(o => o.activeInHierarchy).ToList())
                foreach (var b in o.components.OfType<MonoBehaviour>().Where(b => b.started).ToList()) Send(b, "Update");

            foreach (var r in routines.Where(r => r.due <= time + 1e-4).ToList())
            {
                routines.Remove(r);
                if (!r.owner.dying && !r.owner.gameObject.dying) Resume(r.owner, r.routine);
            }

            foreach (var d in doomed.Where(d => d.due <= time + 1e-4).ToList()) { doomed.Remove(d); Kill(d.target); }
            objects.RemoveAll(o => o.dead);
            if (nextScene != null) { var scene = nextScene; nextScene = null; Load(scene); }
        }

        /// <summary>Components of active objects, oldest object first; a destroyed one is still found until the
        /// end of the frame.</summary>
        internal static IEnumerable<Component> Live(Type type) =>
            objects.Where(o => !o.dead && o.activeInHierarchy).SelectMany(o => o.components).Where(c => !c.dead && type.IsInstanceOfType(c));

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            Enumerable.Range(0, 3).All(i => a.min[i] <= b.max[i] && b.min[i] <= a.max[i]);

        static void Both(Component a, Component b, string message)
        {
            foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, b);
            foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, a);
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (b.dying || b.dead || b.gameObject.dying) return;
            // An exception from a message leaves Frame unwrapped and stops the run in this stub.
            // Unity logs it and carries on with the frame.
            b.GetType().GetMethod(message, Any)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, time + (routine.Current is WaitForSeconds w ? w.seconds : Time.deltaTime / 2)));
        }

        internal static void Destroy(Object target, float delay)
        {
            if (delay <= 0) target.dying = true;
            doomed.Add((target, time + delay));
        }

        static void Kill(Object target)
        {
            target.dead = true;
            if (target is Component c) { c.gameObject.components.Remove(c); return; }
            var o = (GameObject)target;
            foreach (var component in o.components) component.dead = true;
            foreach (Transform child in o.transform) Kill(child.gameObject);
            o.transform.parent = null;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], was = new bool[3], down = new bool[3], up = new bool[3];

        public static Vector3 mousePosition { get; set; }
        /// <summary>Holds or lets go of a mouse button from the next frame on.</summary>
        public static void Hold(int button, bool pressed) => held[button] = pressed;
        public static bool GetMouseButton(int button) => was[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];

        internal static void Step()
        {
            for (int b = 0; b < 3; b++) (down[b], up[b], was[b]) = (held[b] && !was[b], !held[b] && was[b], held[b]);
        }

        internal static void Reset()
        {
            foreach (var buttons in new[] { held, was, down, up }) Array.Clear(buttons);
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.Quit = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
        public static Scene GetActiveScene() => new() { name = Engine.activeScene };
    }
}
