// Stand-in for the engine's Animator: keeps its controller, speed and the state last played (each state lasts 1 s).
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1;
        string m_State;
        float m_PlayedAt, m_StartTime;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            m_State = stateName;
            m_PlayedAt = Time.time;
            m_StartTime = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // Length is always 1 here and layerIndex is ignored, unlike Unity, which reports each
            // layer's state and its clip length.
            return new AnimatorStateInfo(m_State, m_StartTime + (Time.time - m_PlayedAt) * speed, 1f);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string m_Name;
        public readonly float normalizedTime, length;
        public AnimatorStateInfo(string name, float normalizedTime, float length) { m_Name = name; this.normalizedTime = normalizedTime; this.length = length; }
        public bool IsName(string name) { return m_Name != null && m_Name == name; }
    }
}
