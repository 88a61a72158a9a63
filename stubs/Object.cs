// Stand-in for the engine's Object: the base of everything the engine owns.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        readonly int m_Id = ++s_NextId;
        internal bool m_Destroyed;

        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        static bool IsNull(Object o) { return o is null || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && m_Destroyed; }
        public override int GetHashCode() { return m_Id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (obj) EngineHost.QueueDestroy(obj, t); }
        public static void DontDestroyOnLoad(Object target) { EngineHost.KeepOnLoad(target); }

        public static T Instantiate<T>(T original) where T : Object { return (T)EngineHost.Instantiate(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)EngineHost.Instantiate(original, parent); }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type type) { return EngineHost.LiveObjects(type).FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return EngineHost.LiveObjects(typeof(T)).Cast<T>().ToArray(); }
    }
}
