// Stands in for Unity's player loop: the host (example/ or a test) calls Frame where the engine
// would run a frame, Collide where its physics would report a hit, and Reset for a clean start.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>One frame, and one physics step at timeScale 1.</summary>
        public const double FrameTime = 0.02;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, double time)> destroys = new List<(Object, double)>();
        internal static double time, physics;
        internal static int frame;

        /// <summary>
        /// Start before a component's first Update, FixedUpdate per physics step, Update,
        /// coroutines, due Destroys, then scene loads.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time += FrameTime * Time.timeScale;
            physics += FrameTime * Time.timeScale;
            foreach (var b in Live())
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            for (; physics >= FrameTime - 1e-6; physics -= FrameTime) Call("FixedUpdate");
            Call("Update");
            foreach (var c in coroutines.ToList())
                if (coroutines.Contains(c) && c.Due && !c.Step()) coroutines.Remove(c);
            foreach (var d in destroys.Where(d => d.time <= time + 1e-6).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
            SceneManager.Advance();
        }

        public static void Wait(double seconds)
        {
            for (int i = 0; i < System.Math.Round(seconds / FrameTime); i++) Frame();
        }

        /// <summary>Each object's components get OnCollisionEnter with the other object.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            foreach (var c in a.components.ToList()) Send(c, "OnCollisionEnter", new Collision { gameObject = b });
            foreach (var c in b.components.ToList()) Send(c, "OnCollisionEnter", new Collision { gameObject = a });
        }

        /// <summary>No objects, saved prefs, time or scene: the state of a new run.</summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            destroys.Clear();
            time = physics = frame = 0;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            QualitySettings.SetQualityLevel(0);
            AudioListener.volume = 1;
            Application.Reset();
            SceneManager.Reset();
        }

        static List<MonoBehaviour> Live() =>
            objects.Where(g => g.live && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Call(string method)
        {
            foreach (var b in Live())
                if (b.started && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, method);
        }

        /// <summary>Calls a script's engine method, private or public, where it has one.</summary>
        internal static void Send(Component c, string method, params object[] args) =>
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);

        internal static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                g.SetActive(false);
                objects.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && c.gameObject.activeInHierarchy) b.Enable(false);
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }
    }
}
