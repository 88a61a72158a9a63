// Stand-in for the engine's small enums: Space, ForceMode, HideFlags, DepthTextureMode, RenderTextureFormat.
using System;

namespace UnityEngine
{
    public enum Space { World, Self }

    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    [Flags]
    public enum HideFlags { None = 0, DontSave = 52 }

    [Flags]
    public enum DepthTextureMode { None = 0, Depth = 1 }

    public enum RenderTextureFormat { ARGB32 = 0 }
}
