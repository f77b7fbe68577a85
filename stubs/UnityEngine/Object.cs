// A stand-in for the Unity engine: objects, game objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Destroying a component here only marks it, and it stays in its game object's list,
            // so this still returns it, unlike Unity, which no longer finds a destroyed component.
            return Engine.objects.SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        // Copies a prefab into the scene: its own transform at the prefab's position, copies of its
        // components with their fields; Awake runs at once, Start on the next frame.
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = original.transform.position;
            foreach (Component c in original.components)
            {
                Component cc = copy.AddComponent(c.GetType());
                // Every instance field is copied, private ones too, unless marked NonSerialized,
                // and child objects are not copied, unlike Unity, which copies only serialized
                // fields and clones the whole hierarchy.
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsDefined(typeof(NonSerializedAttribute), false))
                            f.SetValue(cc, f.GetValue(c));
            }
            Engine.AwakeNew();
            return copy;
        }

        /// <summary>
        /// Destruction happens at once, children first, unlike Unity, which delays it until after
        /// the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                    Destroy(child.gameObject);
                foreach (Component c in go.components)
                    c.destroyed = true;
                Engine.objects.Remove(go);
            }
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
            go.scene = new SceneManagement.Scene("DontDestroyOnLoad");
        }

        private static bool Alive(Object o)
        {
            return !(o is null) && !o.destroyed;
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b) && (a is null || b is null));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        private readonly bool prefab;

        public Transform transform { get; }
        public SceneManagement.Scene scene { get; internal set; }

        // A prefab is kept out of the scene and gets no messages.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform { gameObject = this };
            scene = new SceneManagement.Scene(Engine.activeScene);
            if (!prefab)
                Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (!prefab)
                Engine.toAwake.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform
    {
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public GameObject gameObject { get; internal set; }
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; private set; }

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
            }
        }

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
        }
    }
}
