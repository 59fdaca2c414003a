// Stand-in for Unity's player loop: the scenes in build order, the frames, Invoke and coroutine
// timing, key presses and trigger contacts. Only what the scripts rely on and the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const double Slack = 1e-4;

        class Timer
        {
            public MonoBehaviour owner;
            public double at;
            public int frame;
            public Action call;
            public IEnumerator routine;
        }

        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<(GameObject obj, Collider trigger)> inside = new List<(GameObject, Collider)>();
        internal static bool building;
        internal static int sceneIndex = -1, pendingScene = -1;
        static int frame;
        static double physicsTime;
        static KeyCode pressed;

        public static bool quitRequested;

        /// <summary>Adds a scene to the build order; build creates its objects as a scene file would.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static int SceneIndex(string name) => scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));

        internal static string SceneName(int index) => index >= 0 && index < scenes.Count ? scenes[index].name : null;

        /// <summary>Runs a call as a button's OnClick runs, after the frame's Start calls, then ends the frame.</summary>
        public static void Run(Action action)
        {
            StartAll();
            Call(action);
            EndFrame();
        }

        public static void Wait(float seconds)
        {
            // Time moves only in whole frames of exactly 0.02 seconds, unlike Unity, whose frame
            // lengths vary.
            for (int n = (int)Math.Round(seconds / Step); n > 0 && !quitRequested; n--) Frame();
        }

        public static void Press(KeyCode key) => pressed = key;

        public static void Enter(GameObject obj, GameObject trigger)
        {
            var collider = trigger.GetComponent<Collider>();
            inside.Add((obj, collider));
            // Only obj's components get the trigger messages; Unity also sends them to the
            // trigger's object.
            SendAll(obj, "OnTriggerEnter", collider);
        }

        public static void Exit(GameObject obj, GameObject trigger)
        {
            var collider = trigger.GetComponent<Collider>();
            if (inside.Remove((obj, collider))) SendAll(obj, "OnTriggerExit", collider);
        }

        static void Frame()
        {
            frame++;
            Time.unscaledDeltaTime = Step;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = pressed;
            pressed = KeyCode.None;

            StartAll();
            for (physicsTime += Time.deltaTime; physicsTime >= Step - Slack; physicsTime -= Step)
            {
                foreach (var (obj, trigger) in inside.ToList())
                    if (obj.activeInHierarchy) SendAll(obj, "OnTriggerStay", trigger);
            }
            foreach (var b in Live().Where(b => b.started).ToList())
                if (b.isActiveAndEnabled) Send(b, "Update");

            foreach (var t in timers.ToList())
            {
                if (!timers.Contains(t) || t.frame >= frame || Time.time + Slack < t.at) continue;
                timers.Remove(t);
                if (t.routine == null) t.call();
                else if (t.owner.gameObject.activeInHierarchy) Resume(t.owner, t.routine);
            }
            Input.down = KeyCode.None;
            EndFrame();
        }

        // Start runs once, before a component's first Update.
        static void StartAll()
        {
            foreach (var b in Live().Where(b => !b.started).ToList())
            {
                if (!b.isActiveAndEnabled) continue;
                b.started = true;
                Send(b, "Start");
            }
        }

        static IEnumerable<Behaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>();

        static void EndFrame()
        {
            if (pendingScene < 0) return;
            sceneIndex = pendingScene;
            pendingScene = -1;
            // The old scene's objects are dropped without OnDisable or OnDestroy, which Unity
            // sends when it unloads a scene.
            objects.Clear();
            timers.Clear();
            inside.Clear();
            building = true;
            try { scenes[sceneIndex].build(); }
            finally { building = false; }
            foreach (var b in Live().ToList())
                if (!b.awoken) Wake(b);
        }

        // The object's own and its active children's components wake or sleep with it.
        internal static void Activated(GameObject o, bool active)
        {
            if (building) return;
            foreach (var b in o.components.OfType<Behaviour>().ToList())
            {
                if (active) Wake(b);
                else if (b.awoken && b.enabled) Send(b, "OnDisable");
            }
            foreach (var child in o.transform.children.ToList())
                if (child.gameObject.activeSelf) Activated(child.gameObject, active);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled) Send(b, "OnEnable");
        }

        internal static void Schedule(MonoBehaviour owner, float delay, Action call) =>
            timers.Add(new Timer { owner = owner, at = Time.time + delay, frame = frame, call = call });

        internal static void Resume(MonoBehaviour owner, IEnumerator routine) => Call(() =>
        {
            if (routine.MoveNext())
                timers.Add(new Timer { owner = owner, at = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame = frame, routine = routine });
        });

        static void SendAll(GameObject obj, string message, object argument)
        {
            foreach (var b in obj.components.OfType<Behaviour>().ToList()) Send(b, message, argument);
        }

        internal static void Send(Behaviour target, string message, params object[] arguments)
        {
            var method = target.GetType().GetMethod(message, Any);
            if (method != null) Call(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : arguments));
        }

        // An exception in a script is logged and the frame goes on, as in Unity.
        static void Call(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
