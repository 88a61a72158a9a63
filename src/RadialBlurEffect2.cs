/*
 * Radial blur image effect. Each frame the source is copied into a downsampled texture, pass 0
 * blurs it around blurCenter into a second one, and pass 1 blends that blur over the full-size
 * image by lerpFactor. Starting and stopping either jump at once or ramp blurFactor in Update at
 * 0.25 per second. At that rate it reaches 0.025 in 0.1 s, and the slow stop disables the
 * component on reaching 0.
 */
using UnityEngine;
/// <summary>
/// 径向模糊效果
/// </summary>
public class RadialBlurEffect2 : PostEffectBase
{
    private bool IsStarMotionBlur;
    private bool IsStopMotionBlur;
    [Range(0.0f, 0.1f)]
    public float blurFactor = 1.0f;

    [Range(0.0f, 2.0f)]
    public float lerpFactor = 0.5f;

    public int downSampleFactor = 2;

    public Vector2 blurCenter = new Vector2(0.5f, 0.5f);

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (_Material)
        {
            // The shift divides by a power of two: with downSampleFactor 2, a 1920x1080 source
            // becomes 480x270.
            var downSampled = RenderTexture.GetTemporary(source.width >> downSampleFactor, source.height >> downSampleFactor, 0, source.format);
            var blurred = RenderTexture.GetTemporary(source.width >> downSampleFactor, source.height >> downSampleFactor, 0, source.format);

            Graphics.Blit(source, downSampled);
            _Material.SetFloat("_BlurFactor", blurFactor);
            _Material.SetVector("_BlurCenter", blurCenter);
            Graphics.Blit(downSampled, blurred, _Material, 0);

            _Material.SetTexture("_BlurTex", blurred);
            _Material.SetFloat("_LerpFactor", lerpFactor);
            Graphics.Blit(source, destination, _Material, 1);

            // Both temporaries go back to the pool every frame; keeping them would take new
            // textures each frame.
            RenderTexture.ReleaseTemporary(downSampled);
            RenderTexture.ReleaseTemporary(blurred);
        }
        else
        {
            // Without a usable material the image passes through unchanged.
            Graphics.Blit(source, destination);
        }

    }
    /// <summary>
    /// Both modes enable the component and set the blend to 2; fast jumps straight to 0.025, while
    /// slow starts at 0 and lets Update ramp it up.
    /// </summary>
    public void StarMotionBlur(bool fast)
    {
        enabled = true;
        lerpFactor = 2;
        if (fast)
        {
            IsStopMotionBlur = false;
            blurFactor = 0.025f;
        }
        else
        {
            IsStarMotionBlur = true;
            IsStopMotionBlur = false;
            blurFactor = 0;
        }
    }

    public void StopMotionBlur(bool fast) {
        // The blend drops to 0 at once in both modes; only the slow path keeps the component
        // running until blurFactor ramps down.
        lerpFactor = 0;
        if (fast) {
            enabled = false;
            blurFactor = 0;
        }
        else
        {
            IsStopMotionBlur = true;
            IsStarMotionBlur = false;
        }
    }

    void Update()
    {
        if (IsStarMotionBlur)
        {
            blurFactor += Time.deltaTime*0.25f;
            if (blurFactor >=0.025f)
            {
                blurFactor = 0.025f;
                IsStarMotionBlur = false;
            }
        }
        if (IsStopMotionBlur)
        {
            blurFactor -= Time.deltaTime * 0.25f;
            if (blurFactor <= 0)
            {
                blurFactor = 0;
                IsStopMotionBlur = false;
                enabled = false;
            }
        }
    }
}
