// Stand-in for the engine UI's ScrollRect: keeps its content and horizontal position; scrolls nothing.
namespace UnityEngine.UI
{
    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public float horizontalNormalizedPosition;
    }
}
