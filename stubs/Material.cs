// Stand-in for the engine's Material: keeps the shader and every property set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; name = shader ? shader.name : ""; }

        /// <summary>
        /// Reading a property as another type than it was set (SetVector, then GetColor) throws
        /// here; Unity reads colors and vectors interchangeably.
        /// </summary>
        T Get<T>(string name) { return m_Props.TryGetValue(name, out object v) ? (T)v : default(T); }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public float GetFloat(string name) { return Get<float>(name); }
        public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public Color GetColor(string name) { return Get<Color>(name); }
        public void SetTexture(string name, Texture value) { m_Props[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { m_Props[name + "_ST"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get<Vector2>(name + "_ST"); }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
    }
}
