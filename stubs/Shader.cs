// Stand-in for the engine's Shader: every shader is supported.
namespace UnityEngine
{
    public class Shader : Object
    {
        public bool isSupported => true;
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
}
