/*
 * Base for camera image effects. The first read of _Material builds a material from the assigned
 * shader and keeps it. The build returns null when no shader is set or the device cannot run it.
 */
using UnityEngine;
/// <summary>
/// 屏幕后处理效果基类
/// </summary>
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class PostEffectBase : MonoBehaviour
{
    public Shader shader;
    private Material _material;
    public Material _Material
    {
        get
        {
            // A null result is not stored, so a missing or unsupported shader is tried again on
            // every access.
            if (_material == null)
            {
                _material = GenerateMaterial(shader);
            }
            return _material;
        }
    }

    protected Material GenerateMaterial(Shader shader)
    {
        if (shader == null)
        {
            return null;
        }
        if (!shader.isSupported)
        {
            return null;
        }
        Material material = new Material(shader);
        // DontSave keeps this runtime-made material from being saved with the scene when it runs
        // in edit mode.
        material.hideFlags = HideFlags.DontSave;
        if (material)
        {
            return material;
        }
        return null;
    }
}
