// Stand-in for the game engine (UnityEngine): the frame loop and scene loading that the engine's
// player does, called by host/. Lifecycle methods are found by name, as the engine does. See README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // Scenes by name, each built by the host; Application.LoadLevel picks one.
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static string nextScene;
        static bool loaded;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Load(string scene)
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            touching.Clear();
            loaded = false;
            scenes[scene]();
            loaded = true;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Wake(o);
        }

        // Start once, before a component's first Update.
        static void StartAll()
        {
            foreach (Component c in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(c => !c.started).ToList())
            {
                c.started = true;
                Call(c, "Start");
            }
        }

        // Awake once, when an object is first active in the running scene, then OnEnable.
        internal static void Wake(GameObject go)
        {
            if (!loaded || go.destroyed || !go.activeInHierarchy || !objects.Contains(go)) return;
            foreach (Component c in go.components.ToList())
            {
                if (!c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                }
                Call(c, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        public static void Frame(float frameTime)
        {
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            StartAll();
            List<Component> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
            foreach (Component c in live)
            {
                if (c.gameObject.activeInHierarchy && !c.gameObject.destroyed) Call(c, "Update");
            }
            if (Time.deltaTime > 0) Physics(live);
            foreach (GameObject o in doomed.ToList()) Remove(o);
            doomed.Clear();
            Time.frameCount++;
            // A new scene's first frame runs at once: it is what the screen shows next.
            if (nextScene != null)
            {
                string scene = nextScene;
                nextScene = null;
                Load(scene);
                Frame(frameTime);
            }
        }

        // Rigidbodies fall under gravity; colliders that begin to overlap, one at least a trigger,
        // call OnTriggerEnter on the scripts of both objects. Nothing more of physics.
        static void Physics(List<Component> live)
        {
            foreach (Rigidbody body in live.OfType<Rigidbody>()) body.Step(Time.deltaTime);
            List<Collider> colliders = live.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    bool touch = (a.isTrigger || b.isTrigger)
                        && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
                    if (!touch)
                    {
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                }
            }
        }

        static void Remove(GameObject o)
        {
            if (o.transform.parent != null) o.transform.SetParent(null, true);
            foreach (GameObject d in objects.Where(x => x.transform.IsChildOf(o.transform)).ToList())
            {
                d.destroyed = true;
                d.components.ForEach(c => c.destroyed = true);
                objects.Remove(d);
            }
        }

        // A script's exception is printed and the frame goes on, as in the engine.
        internal static void Call(Component c, string method, params object[] args)
        {
            try
            {
                MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null && m.GetParameters().Length == args.Length) m.Invoke(c, args);
            }
            catch (Exception e)
            {
                Exception cause = e.InnerException ?? e;
                Debug.Log(cause.GetType().Name + ": " + cause.Message + " in " + c.GetType().Name + "." + method);
            }
        }
    }
}
