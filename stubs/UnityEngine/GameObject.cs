// Stand-in for the game engine (Unity): GameObject, with components, tags, activation and
// SendMessage by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_dontDestroy;
        internal Func<GameObject> m_prefabBuilder;

        /// <summary>
        /// Any string is accepted as a tag, whereas Unity throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }

        /// <summary>A component type of RectTransform makes the object's transform a RectTransform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            m_components.Add(transform);
            Engine.Register(this);
            foreach (Type t in components)
                if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
        }

        GameObject(string name, Func<GameObject> prefabBuilder)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            m_prefabBuilder = prefabBuilder;
        }

        internal static GameObject Prefab(string name, Func<GameObject> builder) { return new GameObject(name, builder); }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy
        {
            get { return m_activeSelf && Alive(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || !Alive(this)) return;
            bool wasActive = activeInHierarchy;
            m_activeSelf = value;
            if (wasActive) Engine.Deactivate(this);
            else if (activeInHierarchy) Engine.Wake(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
                if (c is T t && Alive(c)) return t;
            return default(T);
        }

        /// <summary>This object's component of that type, else the nearest parent's.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            m_components.Add(c);
            if (c is MonoBehaviour mb) Engine.Added(mb);
            return c;
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>Finds an active object by name.</summary>
        public static GameObject Find(string name)
        {
            // Only an exact name match counts; unlike Unity, a path with slashes is not followed
            // through the hierarchy.
            foreach (GameObject go in Engine.LiveObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        /// <summary>Calls the method of that name on every script of this object, converting the value
        /// to its parameter type; no receiver is no error.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message with no receiver passes silently, unlike Unity, whose default options log
            // an error.
            foreach (Component c in m_components.ToArray())
                if (c is MonoBehaviour mb && Alive(mb)) Engine.Call(mb, methodName, value);
        }
    }
}
