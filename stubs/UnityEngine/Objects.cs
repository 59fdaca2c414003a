// Stand-in for Unity's engine objects (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the scripts and the example host call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static implicit operator bool(Object o) => o != null;

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static Object FindObjectOfType(Type type) =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Activated(this, value);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (!Engine.building && activeInHierarchy && c is Behaviour b) Engine.Wake(b);
            return c;
        }

        /// <summary>
        /// This matches the name only, among active objects; Unity also accepts a path such as a/b.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (!Engine.building && awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) =>
            Engine.Schedule(this, time, () => Engine.Send(this, methodName));

        // Runs the coroutine up to its first yield now, as Unity does; the rest waits on scaled time.
        public void StartCoroutine(string methodName) =>
            Engine.Resume(this, (IEnumerator)GetType().GetMethod(methodName, Engine.Any).Invoke(this, null));

        public static void print(object message) => Debug.Log(message);
    }

    // Positions add up along the parents; rotation and scale do not carry to children here.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        Vector3 euler;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => euler;
            // Angles are kept as set, wrapped into 0 to 360, so -40 reads back 320. Unity stores a
            // rotation and may read back another triple for the same turn, as when x passes 90.
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        static float Wrap(float angle) => ((angle % 360) + 360) % 360;

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = euler + new Vector3(xAngle, yAngle, zAngle);

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            // localPosition is kept, so the world position shifts; Unity's SetParent keeps the
            // world position by default.
            parent = newParent;
            newParent?.children.Add(this);
        }
    }
}
