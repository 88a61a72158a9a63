// Stand-in for the engine's plain art assets: Font, Sprite, RuntimeAnimatorController, AudioClip.
namespace UnityEngine
{
    public class Font : Object { }

    public class Sprite : Object { }

    public class RuntimeAnimatorController : Object { }

    public class AudioClip : Object { }
}
