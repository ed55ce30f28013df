// Stands in for Unity: objects, components, MonoBehaviour and coroutines, written from what the
// scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Destroys obj after t seconds of scaled time, at the end of that frame.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null) Engine.destroys.Add((obj, Engine.time + t));
        }

        /// <summary>The active objects, and the components on them, of type T.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Active when made. An object made while a scene loads wakes when the load ends, so its fields
    /// are wired before Awake; one made at other times is live at once.
    /// </summary>
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool live = !SceneManager.loading;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed;

        public void SetActive(bool value)
        {
            if (destroyed || value == activeSelf) return;
            activeSelf = value;
            if (live) Enable(value);
        }

        internal void Enable(bool value)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Enable(value);
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.type == typeof(RectTransform) && !(transform is RectTransform))
                    transform = new RectTransform { gameObject = this };
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (live && activeSelf && c is MonoBehaviour b) b.Enable(true);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360f, (eulerAngles.y + yAngle) % 360f, (eulerAngles.z + zAngle) % 360f);
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine up to its first yield, then on from the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            if (c.Step()) Engine.coroutines.Add(c);
            return c;
        }

        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        /// <summary>Awake on the first enable, then OnEnable; OnDisable stops the coroutines.</summary>
        internal void Enable(bool value)
        {
            if (!value)
            {
                StopAllCoroutines();
                Engine.Send(this, "OnDisable");
                return;
            }
            if (!awake)
            {
                awake = true;
                Engine.Send(this, "Awake");
            }
            Engine.Send(this, "OnEnable");
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        int frame;
        double time;

        /// <summary>yield null waits for the next frame, WaitForSeconds for that much scaled time.</summary>
        internal bool Due => Engine.frame > frame && Engine.time >= time - 1e-6;

        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            frame = Engine.frame;
            time = Engine.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }
}
