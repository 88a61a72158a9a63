// Stand-in for the engine's Texture, Texture2D and RenderTexture (sizes only, no pixels).
namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class RenderTexture : Texture
    {
        public RenderTextureFormat format;
        public int depth;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }

        /// <summary>
        /// Always builds a new texture, and ReleaseTemporary does nothing, unlike Unity, which
        /// pools temporary render textures for reuse.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.ARGB32)
        {
            return new RenderTexture(width, height, depthBuffer) { format = format };
        }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }
}
