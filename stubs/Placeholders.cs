// Stand-in for the scene data the engine loads: unset serialized references get blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        const int ArraySize = 16;

        internal static bool IsProject(Type t) { return t.Assembly != typeof(Object).Assembly; }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsInitOnly && ((f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }

        // Fills every project component built in this build; components made here are filled in turn.
        static void Fill(List<GameObject> made)
        {
            var done = new HashSet<Component>();
            for (int i = 0; i < made.Count; i++)
                foreach (var c in made[i].m_Components.ToArray())
                    if (IsProject(c.GetType()) && done.Add(c)) FillFields(c, made[i], made, 0);
        }

        static void FillFields(object target, GameObject owner, List<GameObject> made, int depth)
        {
            foreach (var f in SerializedFields(target.GetType()))
            {
                var ft = f.FieldType;
                var v = f.GetValue(target);
                bool hide = f.IsDefined(typeof(HideInInspector));
                if (typeof(Object).IsAssignableFrom(ft))
                {
                    if (v == null && !hide) f.SetValue(target, Make(ft, f.Name, owner, made, true));
                }
                else if (ft.IsArray)
                {
                    if (v != null) continue;
                    var et = ft.GetElementType();
                    bool objects = typeof(Object).IsAssignableFrom(et) && !hide;
                    // An unset array of objects gets 16 placeholder elements here, where Unity
                    // would give an empty array.
                    var a = Array.CreateInstance(et, objects ? ArraySize : 0);
                    for (int i = 0; i < a.Length; i++) a.SetValue(Make(et, f.Name + i, owner, made, false), i);
                    f.SetValue(target, a);
                }
                else if (depth < 4 && IsProject(ft) && ft.IsDefined(typeof(SerializableAttribute)) && !ft.IsEnum)
                {
                    if (v == null && ft.GetConstructor(Type.EmptyTypes) != null) v = Activator.CreateInstance(ft);
                    if (v == null) continue;
                    // Nesting stops at four levels here, while Unity's serializer goes down to
                    // ten.
                    FillFields(v, owner, made, depth + 1);
                    f.SetValue(target, v);
                }
            }
        }

        static Object Make(Type t, string name, GameObject owner, List<GameObject> made, bool reuse)
        {
            if (typeof(Component).IsAssignableFrom(t) && IsProject(t) && reuse)
            {
                // A field of a project component type takes the first live component of that type
                // found anywhere, rather than staying null as Unity leaves an unassigned
                // reference.
                var live = made.Concat(s_Objects).Where(g => !g.m_Destroyed).SelectMany(g => g.m_Components).FirstOrDefault(t.IsInstanceOfType);
                if (live != null) return live;
            }
            if (t.IsAbstract) return null;
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                var go = new GameObject(name);
                go.transform.SetParent(owner.transform, false);
                if (t == typeof(GameObject)) return go;
                return typeof(Transform).IsAssignableFrom(t) ? go.transform : go.AddComponent(t);
            }
            return Blank(t, name);
        }

        // A blank art asset (Material, Texture, Font ...) named as asked.
        internal static Object Blank(Type t, string name)
        {
            if (t.IsAbstract) return null;
            var ctor = t.GetConstructor(Type.EmptyTypes) ?? t.GetConstructors().OrderBy(c => c.GetParameters().Length).FirstOrDefault();
            if (ctor == null) return null;
            var o = (Object)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
            o.name = name;
            return o;
        }
    }
}
