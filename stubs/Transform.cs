// Stand-in for the engine's Transform: parent, children, position, angles and scale.
// Parents' rotation and scale are not applied to positions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> m_Children = new List<Transform>();
        Transform m_Parent;
        Vector3 m_Euler;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 localEulerAngles { get { return m_Euler; } set { m_Euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); } }
        static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

        public Vector3 position
        {
            get { return m_Parent is null ? localPosition : m_Parent.position + localPosition; }
            set { localPosition = m_Parent is null ? value : value - m_Parent.position; }
        }
        public Vector3 eulerAngles
        {
            // The sum with the parent is not wrapped, so 350 plus 20 reads 370, unlike Unity,
            // which keeps eulerAngles within 0 to 360.
            get { return m_Parent is null ? m_Euler : m_Parent.eulerAngles + m_Euler; }
            set { localEulerAngles = m_Parent is null ? value : value - m_Parent.eulerAngles; }
        }

        public Transform parent { get { return m_Parent; } set { SetParent(value); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, euler = eulerAngles;
            bool wasActive = gameObject.activeInHierarchy;
            if (!(m_Parent is null)) m_Parent.m_Children.Remove(this);
            m_Parent = p;
            if (!(p is null)) p.m_Children.Add(this);
            if (worldPositionStays) { position = pos; eulerAngles = euler; }
            EngineHost.ActiveChanged(gameObject, wasActive);
        }

        public int childCount { get { return m_Children.Count; } }
        public Transform GetChild(int index) { return m_Children[index]; }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.m_Children.Find(c => c.gameObject.name == part);
                if (t is null) return null;
            }
            return t;
        }
        public IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }

        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        /// <summary>
        /// relativeTo is ignored and the angles are simply added, unlike Unity, which rotates in
        /// the given space.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo) { localEulerAngles = m_Euler + eulers; }
    }
}
