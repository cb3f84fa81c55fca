// Stand-in for the game engine (Unity): the base object model. A destroyed object compares equal to
// null, and every Object can be used as a bool, as in the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool m_destroyed;
        string m_name = "";

        public virtual string name { get { return m_name; } set { m_name = value; } }

        internal static bool Alive(Object o) { return (object)o != null && !o.m_destroyed; }

        public static implicit operator bool(Object o) { return Alive(o); }

        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = Alive(a), aliveB = Alive(b);
            if (!aliveA || !aliveB) return !aliveA && !aliveB;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive(this); }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Unity's Object.ToString gives the name followed by the type in parentheses, but this
        /// stub returns the name alone.
        /// </summary>
        public override string ToString() { return name; }

        public static void Destroy(Object obj)
        {
            if (!Alive(obj)) return;
            if (obj is GameObject go) Engine.DestroyObject(go);
            else if (obj is Component c) Engine.DestroyComponent(c);
            else obj.m_destroyed = true;
        }

        /// <summary>Builds a new instance of a prefab that Resources.Load returned, and wakes it.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject prefab = original as GameObject;
            // Unity clones any object or component passed in, but this stub accepts only
            // GameObjects returned by Resources.Load and throws ArgumentException for anything
            // else.
            if (prefab == null || prefab.m_prefabBuilder == null)
                throw new ArgumentException("Instantiate: only prefabs from Resources.Load can be instantiated here");
            return Engine.BuildAndWake(prefab.m_prefabBuilder, prefab.name + "(Clone)");
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.m_components)
                    if (c is T t && Alive(c)) return t;
            }
            return null;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Unity honours DontDestroyOnLoad only for root objects and warns for a child, but
            // this stub marks the child's root instead.
            if (go != null) go.transform.root.gameObject.m_dontDestroy = true;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
    }

    /// <summary>A component that can be switched on and off; MonoBehaviours get OnEnable/OnDisable.</summary>
    public class Behaviour : Component
    {
        bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (this is MonoBehaviour mb && Alive(gameObject) && gameObject.activeInHierarchy && mb.m_awoken)
                {
                    if (value) Engine.EnableBehaviour(mb);
                    else Engine.DisableBehaviour(mb);
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspectorAttribute : Attribute { }
}
