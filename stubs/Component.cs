// Stand-in for the engine's Component: a part attached to a GameObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public Transform transform { get { return m_GameObject.transform; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(Transform t, bool all, List<T> list)
        {
            if (!all && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.m_Components.OfType<T>());
            foreach (var c in t.m_Children.ToArray()) Collect(c, all, list);
        }
    }
}
