/*
 * Swaps the texture shown by the assigned RawImage for a caller's.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetRawImageTexture : MonoBehaviour {
    public RawImage m_RawImage;

    public void UpdateTexture(Texture texture) {
        m_RawImage.texture = texture;
    }
}
