/*
 * Plays a camera kick by stepping the field of view one frame at a time. It narrows to 60 at 60
 * per second, bounces up to 62 and down to 60.5, up to 62 and down to 61, then ends at exactly 62.
 * While the saved CameraView preference is 0, the first narrowing also pitches the camera at 50
 * degrees per second. Init restores 72 and zero rotation so the next kick starts wide again.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 主角Camera震动效果
/// </summary>
public class CameraTremble : MonoBehaviour {
    public Camera m_Camera; //相机
    public Transform m_Transform; //相机地址

    public void Tremble() {
        StartCoroutine(ITremble());
    }

    bool CameraView {
        // A missing key reads as 0, so the property defaults to true; the setter stores 0 for true
        // and 1 for false.
        get { return PlayerPrefs.GetInt("CameraView", 0) == 0; }

        set { PlayerPrefs.SetInt("CameraView", (value ? 0 : 1)); }
    }

    public void Init() {
        m_Camera.fieldOfView = 72;
        m_Transform.localEulerAngles = Vector3.zero;
    }

    IEnumerator ITremble() {
        bool cameraView = CameraView;
        // From Init's 72 this loop lasts about 0.2 s, but from the resting 62 it lasts only about
        // 0.03 s.
        while (m_Camera.fieldOfView > 60) {//0.5秒以内把镜头拉到最拉远
            m_Camera.fieldOfView -= Time.deltaTime*60;
            if (cameraView) {
                m_Transform.Rotate(new Vector3(Time.deltaTime*50, 0, 0));
            }
            yield return new WaitForEndOfFrame();
        }
        while (m_Camera.fieldOfView < 62) {
            m_Camera.fieldOfView += Time.deltaTime * 36;
            yield return new WaitForEndOfFrame();
        }
        while (m_Camera.fieldOfView > 60.5) {
            m_Camera.fieldOfView -= Time.deltaTime * 36;
            yield return new WaitForEndOfFrame();
        }
        while (m_Camera.fieldOfView < 62) {
            m_Camera.fieldOfView += Time.deltaTime * 36;
            yield return new WaitForEndOfFrame();
        }
        while (m_Camera.fieldOfView > 61) {
            m_Camera.fieldOfView -= Time.deltaTime * 36;
            yield return new WaitForEndOfFrame();
        }
        while (m_Camera.fieldOfView < 62) {
            m_Camera.fieldOfView += Time.deltaTime * 36;
            yield return new WaitForEndOfFrame();
        }
        // Pins the final value, since the last loop can stop slightly above 62.
        m_Camera.fieldOfView = 62;
    }
}
