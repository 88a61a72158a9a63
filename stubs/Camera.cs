// Stand-in for the engine's Camera: keeps its settings, renders nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public DepthTextureMode depthTextureMode;
    }
}
