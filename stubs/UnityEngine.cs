// Stand-in for the Unity engine, which cannot run here: only the members that the game's scripts
// and the start call. Engine plays the host's part: the scene and its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static System.Reflection.BindingFlags;

namespace UnityEngine
{
    public class Object
    {
        // Copies the object with its components and child objects, points the references inside the
        // copy at the copies, and puts the copy in the scene.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            foreach (var g in Engine.scene.ToArray())
                for (var t = g.transform; t != null; t = t.parent)
                    if (t == original.transform) { g.Copy(map); break; }
            foreach (var o in map.Values)
                for (var type = o.GetType(); type != null; type = type.BaseType)
                    foreach (var field in type.GetFields(Instance | Public | NonPublic | DeclaredOnly))
                        if (field.GetValue(o) is Object value && map.TryGetValue(value, out var mapped))
                            field.SetValue(o, mapped);
            return (GameObject)map[original];
        }

        internal virtual Object Copy(Dictionary<Object, Object> map) => map[this] = (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Here this only sets the flag. Engine.Frame still calls Update on an inactive object,
        /// whereas Unity stops updating it.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        internal override Object Copy(Dictionary<Object, Object> map)
        {
            var copy = (GameObject)base.Copy(map);
            copy.components = components.ConvertAll(c => (Component)c.Copy(map));
            Engine.scene.Add(copy);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        /// <summary>
        /// This stays the zero vector here, while Unity's default scale is one on each axis.
        /// </summary>
        public Vector3 localScale;

        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
        /// <summary>
        /// The local position is kept, so the world position moves with the new parent. Unity's
        /// SetParent keeps the world position by default.
        /// </summary>
        public void SetParent(Transform newParent) => parent = newParent;
        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
    }

    public class MonoBehaviour : Component
    {
        // Runs the routine to its first yield; Engine.Frame resumes it.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.routines.Add(routine);
        }
    }

    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<IEnumerator> routines = new List<IEnumerator>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // Plays one frame of the given length: Start on new behaviours, gravity, Update on all, then
        // the coroutines whose wait has passed in scaled time.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var components = scene.ToArray().SelectMany(g => g.components).ToArray();
            var behaviours = components.OfType<MonoBehaviour>().ToArray();
            foreach (var behaviour in behaviours.Where(started.Add)) Call(behaviour, "Start");
            foreach (var body in components.OfType<Rigidbody2D>().Where(b => !b.isKinematic))
            {
                body.velocity.y -= 9.81f * Time.deltaTime;
                body.transform.Translate(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
            }
            foreach (var behaviour in behaviours) Call(behaviour, "Update");
            foreach (var routine in routines.ToArray())
                if (routine.Current is not WaitForSeconds wait || (wait.seconds -= Time.deltaTime) <= 0)
                    if (!routine.MoveNext()) routines.Remove(routine);
        }

        static void Call(MonoBehaviour behaviour, string message) =>
            behaviour.GetType().GetMethod(message, Instance | Public | NonPublic)?.Invoke(behaviour, null);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Color
    {
        public float a;
    }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public bool isPlaying;
        /// <summary>
        /// Here isPlaying becomes true and never turns false again. In Unity the flag is read-only
        /// and is true only while a clip plays.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime;
    }

    // Kept in memory, as strings, for the length of the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => int.Parse(GetString(key) ?? "0");
        public static void SetInt(string key, int value) => values[key] = value.ToString();
        public static string GetString(string key) => values.GetValueOrDefault(key);
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement { }
