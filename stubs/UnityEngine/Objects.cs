// A stand-in for the Unity engine, not Unity: objects, components and the transform hierarchy
// (positions and rotations through the parents, no scale).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A destroyed object does not compare equal to null in this stub, since == is not overloaded,
    /// unlike Unity, where a destroyed object equals null.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
        internal const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public override string ToString() => name;

        // clones the object with its children and components; references inside it point at the clone
        public static GameObject Instantiate(GameObject original)
        {
            if (original == null) return null;
            var map = new Dictionary<Object, Object>();
            var clone = copy(original, map);
            clone.name = original.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>().Where(c => c is not Transform))
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(all | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(c);
                        if (v is Events.UnityEvent e) f.SetValue(c, e.copy(map));
                        else if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(c, m);
                    }
            return clone;
        }

        static GameObject copy(GameObject original, Dictionary<Object, Object> map)
        {
            var g = new GameObject(original.name);
            g.SetActive(original.activeSelf);
            map[original] = g;
            map[original.transform] = g.transform;
            g.transform.localPosition = original.transform.localPosition;
            g.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components)
            {
                var k = (Component)c.MemberwiseClone();
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in original.transform) copy(child.gameObject, map).transform.SetParent(g.transform, false);
            return g;
        }

        /// <summary>
        /// On anything but a GameObject, Destroy does nothing in this stub, unlike Unity, which
        /// also removes components; a GameObject goes at once here, where Unity waits until the end
        /// of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is not GameObject g) return;
            g.transform.SetParent(null, false);
            g.destroy();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// SetActive only sets the flag in this stub, unlike Unity, which also calls OnEnable or
        /// OnDisable on the components.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);

        // calls the method, private or not, on each component that has it
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
            {
                var m = c.GetType().GetMethod(methodName, all);
                var p = m?.GetParameters();
                // A message that no component handles passes silently in this stub, unlike Unity,
                // whose default SendMessage option logs an error.
                if (p == null) continue;
                if (p.Length == 0) m.Invoke(c, null);
                else m.Invoke(c, new[] { value is IConvertible && p[0].ParameterType.IsPrimitive ? Convert.ChangeType(value, p[0].ParameterType) : value });
            }
        }

        internal void destroy()
        {
            destroyed = true;
            scene.Remove(this);
            foreach (Transform child in transform) child.gameObject.destroy();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) => Engine.start(this, routine);
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform p, bool worldPositionStays)
        {
            var (pos, rot) = (position, rotation);
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (worldPositionStays) (position, rotation) = (pos, rot);
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;
        public void Translate(Vector3 translation, Space relativeTo) => position += relativeTo == Space.World ? translation : rotation * translation;
        public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void LookAt(Transform target, Vector3 worldUp) => rotation = Quaternion.LookRotation(target.position - position, worldUp);
    }
}
