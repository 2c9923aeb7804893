// Stand-in for Unity's engine: scene objects, their components and the transform tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        /// <summary>Takes a GameObject, its children and components out of the scene.</summary>
        public static void Destroy(Object o) { if (o is GameObject g && g) g.Remove(); }
    }

    public sealed class GameObject : Object {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name) { this.name = name; Attach(new Transform()); scene.Add(this); }
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only the flag changes here; Unity's SetActive also calls OnEnable or OnDisable on the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new() {
            // UI graphics need a RectTransform: a new object's plain Transform is swapped for one.
            if (typeof(T) == typeof(UI.RawImage) && !(transform is RectTransform)) {
                components[0] = new RectTransform { gameObject = this };
            }
            // Unity runs Awake, and OnEnable, inside AddComponent on an active object; here they
            // wait for the next frame's pass.
            return (T)Attach(new T());
        }
        Component Attach(Component c) { c.gameObject = this; components.Add(c); return c; }
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        /// <summary>An active object by name, or by a path such as "Canvas/Panel".</summary>
        public static GameObject Find(string name) {
            string[] path = name.Split('/');
            return scene.FirstOrDefault(g => g.activeInHierarchy && Ends(g.transform, path, path.Length - 1));
        }
        static bool Ends(Transform t, string[] path, int i) =>
            t != null && t.gameObject.name == path[i] && (i == 0 || Ends(t.parent, path, i - 1));
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        internal void Remove() {
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
            transform.SetParent(null);
            scene.Remove(this);
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        bool on = true;
        internal bool woken;
        public bool enabled {
            get => on;
            // Turning a script off calls no OnDisable here, though Unity calls it.
            set { bool wake = value && !on && woken; on = value; if (wake) Call("OnEnable"); }
        }

        /// <summary>Runs a message such as Update, private ones too; an exception is logged, as Unity does.</summary>
        internal void Call(string message) {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try { m?.Invoke(this, null); } catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;
        public void Invoke(string methodName, float time) => Player.invokes.Add((this, methodName, Time.clock + time));
        public void CancelInvoke(string methodName) => Player.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public void StartCoroutine(IEnumerator routine) => Player.Step(this, routine);
    }

    public class Transform : Component {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        N.Matrix4x4 World => N.Matrix4x4.CreateScale(localScale) * N.Matrix4x4.CreateFromQuaternion(localRotation.q)
            * N.Matrix4x4.CreateTranslation(localPosition) * (parent?.World ?? N.Matrix4x4.Identity);
        public Vector3 position {
            get => World.Translation;
            set {
                N.Matrix4x4.Invert(parent?.World ?? N.Matrix4x4.Identity, out N.Matrix4x4 toLocal);
                localPosition = N.Vector3.Transform(value, toLocal);
            }
        }
        public Quaternion rotation {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform p) {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }
        public void SetSiblingIndex(int index) {
            parent.children.Remove(this);
            // A root transform has no parent, so this throws here, while Unity can reorder root
            // objects too.
            parent.children.Insert(Math.Min(index, parent.children.Count), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        /// <summary>Points the forward axis (0, 0, 1) at target, with world up (0, 1, 0).</summary>
        public void LookAt(Transform target) {
            N.Vector3 toTarget = target.position - position;
            if (toTarget == N.Vector3.Zero) return; // as in Unity, no direction leaves the rotation as it is
            N.Vector3 z = N.Vector3.Normalize(toTarget);
            N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
            N.Vector3 y = N.Vector3.Cross(z, x);
            rotation = Quaternion.FromMatrix(new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1));
        }
    }

    public class RectTransform : Transform {
        public Vector2 sizeDelta;
    }
}
