// A stand-in for the engine (UnityEngine), written from what src/ calls; not the engine's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object exists) => (object)exists != null && !exists.destroyed;

        // Destroys at once, as DestroyImmediate does; a null object passes quietly.
        public static void Destroy(Object obj) => DestroyImmediate(obj);

        public static void DestroyImmediate(Object obj)
        {
            // Only a GameObject is destroyed here; a component passed alone stays, unlike Unity,
            // which destroys that component.
            if (!(obj is GameObject gameObject)) return;
            gameObject.transform.parent = null;
            foreach (GameObject part in gameObject.Tree().ToList())
            {
                part.destroyed = true;
                part.components.ForEach(component => component.destroyed = true);
                Engine.Objects.Remove(part);
            }
        }

        /// <summary>
        /// Casts to GameObject, so passing a component throws here, whereas Unity accepts a
        /// component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        // Copies the object with its children and components, points the references among them at the
        // copies, puts the copy under the parent and wakes it.
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copies = new Dictionary<object, object>();
            foreach (GameObject part in original.Tree())
            {
                var copy = new GameObject(part.name);
                copies[part] = copy;
                copies[part.transform] = copy.transform;
                copy.transform.localPosition = part.transform.localPosition;
                copy.transform.eulerAngles = part.transform.eulerAngles;
                if (part != original) copy.transform.parent = (Transform)copies[part.transform.parent];
                foreach (Component component in part.components.Where(c => !(c is Transform)))
                    copy.components.Add((Component)(copies[component] = component.Copy()));
            }
            foreach (Component component in copies.Values.OfType<Component>())
                for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is UnityEvent unityEvent) field.SetValue(component, unityEvent.Copy(copies));
                        else if (value != null && copies.TryGetValue(value, out object copy)) field.SetValue(component, copy);
                    }
            var root = (GameObject)copies[original];
            root.transform.parent = parent;
            Engine.Wake();
            return root;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.Objects.Find(gameObject => gameObject.name == name);

        // The object and all below it, parents before their children.
        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(Enumerable.Range(0, transform.childCount).SelectMany(i => transform.GetChild(i).gameObject.Tree()));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // Adds the parent's position only, ignoring the parent's rotation and scale, which
            // Unity applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// Angles accumulate without wrapping, so 183.6 can grow past 360, while Unity's
        /// eulerAngles stay in 0 to 360.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Advance()) Engine.Coroutines.Add(coroutine);
            return coroutine;
        }

        // Calls one of the behaviour's own messages (Awake, Start, Update) by name, if it has it.
        internal void Send(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;

        // Runs the routine to its next yield and notes when it resumes; false once it has ended.
        internal bool Advance()
        {
            if (!routine.MoveNext()) return false;
            resumeAt = Engine.Now + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    // A blank placeholder with a name: there is no art.
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Only the `using Random=UnityEngine.Random;` lines name it.
    public static class Random { }
}
