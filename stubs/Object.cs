// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, Collider): only the members the scripts, the example and
// the tests call. Transform keeps world position and rotation; a child doesn't follow its parent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>The object goes at the end of the frame, with its children.</summary>
        public static void Destroy(Object obj) => Engine.destroying.Add(obj as GameObject ?? ((Component)obj).gameObject);

        public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).kept = true;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();

        /// <summary>A copy of a GameObject with its children and its components' field values.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (GameObject)(Object)original;
            var copy = Clone(source, null, position - source.transform.position);
            copy.name = source.name + "(Clone)";
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        static GameObject Clone(GameObject source, Transform parent, Vector3 shift)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            copy.transform.position = source.transform.position + shift;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.parent = parent;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(n, f.GetValue(c));
                if (n is Behaviour b) b.started = false;
                copy.Add(n);
            }
            foreach (var child in source.transform.children.ToList()) Clone(child.gameObject, copy.transform, shift);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, destroyed;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool Kept => kept || transform.parent != null && transform.parent.gameObject.Kept;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Awake runs here.</summary>
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Engine.Call(c, "Awake");
            return c;
        }

        /// <summary>Calls methodName on every script of this object, as Unity's physics does for triggers and particles.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var c in components.ToList()) Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls methodName after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) =>
            Engine.routines.Add(new Routine { owner = this, method = methodName, due = Time.now + time });

        /// <summary>Runs to the first yield now; `yield return null` goes on next frame, WaitForSeconds after its scaled time.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { owner = this, co = routine };
            Engine.routines.Add(r);
            Engine.Step(r);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public Transform GetChild(int index) => children[index];
        public Vector3 up => rotation * Vector3.up;
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Turns about the object's own axes: z first, then x, then y.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;
    }

    public class Collider : Component { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
