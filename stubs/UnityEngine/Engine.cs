// A stand-in for the Unity engine: the host's side of it. Scenes are registered by name with the code
// that builds them; the host presses keys and runs frames, and reads what played and whether Quit was called.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> toAwake = new List<Component>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static string activeScene = "";
        internal static string sceneToLoad;

        public static readonly List<string> Played = new List<string>();
        public static bool QuitCalled { get; internal set; }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        // Runs one frame: Start for what has not started, Update for the rest, then a pending scene load.
        public static void RunFrame()
        {
            foreach (Component c in Live().Where(c => !c.started).ToList())
            {
                c.started = true;
                Send(c, "Start");
            }
            foreach (Component c in Live().Where(c => c.started).ToList())
            {
                Send(c, "Update");
            }
            pressed.Clear();
            if (sceneToLoad == null)
                return;
            string name = sceneToLoad;
            sceneToLoad = null;
            if (!scenes.TryGetValue(name, out Action build))
                throw new ArgumentException("Scene '" + name + "' is not registered");
            foreach (GameObject go in objects.Where(o => !o.kept).ToList())
                Object.Destroy(go);
            activeScene = name;
            build();
            AwakeNew();
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
                Object.Destroy(go);
            scenes.Clear();
            toAwake.Clear();
            pressed.Clear();
            Played.Clear();
            activeScene = "";
            sceneToLoad = null;
            QuitCalled = false;
        }

        internal static void AwakeNew()
        {
            List<Component> list = toAwake.ToList();
            toAwake.Clear();
            foreach (Component c in list)
                Send(c, "Awake");
        }

        private static IEnumerable<Component> Live()
        {
            return objects.SelectMany(o => o.components);
        }

        private static void Send(Component c, string message)
        {
            if (c.destroyed)
                return;
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    // An exception thrown in Start, Update or Awake leaves RunFrame and stops the
                    // host, unlike Unity, which logs an exception from a script message and goes
                    // on running frames.
                    m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
