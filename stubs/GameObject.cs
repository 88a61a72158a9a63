// Stand-in for the engine's GameObject: a named, activatable holder of components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_Dormant, m_Kept;
        internal Func<GameObject> m_Builder;
        bool m_Active = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Type.EmptyTypes) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            EngineHost.Created(this);
            // Every new object gets a RectTransform as its first component in this stub, unlike
            // Unity, where a new GameObject has a plain Transform unless it is a UI object.
            m_Components.Add(new RectTransform { m_GameObject = this });
            foreach (var t in components) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)m_Components[0]; } }
        public bool activeSelf { get { return m_Active; } }
        public bool activeInHierarchy
        {
            get { var p = transform.parent; return m_Active && (p is null || p.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            m_Active = value;
            EngineHost.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (var a in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var f in a.GetType().GetFields().Where(f => f.FieldType == typeof(Type)))
                    if (f.GetValue(a) is Type req && GetComponent(req) is null) AddComponent(req);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            EngineHost.Added(c);
            return c;
        }

        public T GetComponent<T>() { return m_Components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return m_Components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return transform.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return transform.GetComponentsInChildren<T>(includeInactive); }

        /// <summary>
        /// A name containing slashes is compared as one whole name here, whereas Unity treats it as
        /// a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return EngineHost.LiveObjects(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
    }
}
