/*
 * Turns the camera pivot this component sits on. While control is on, horizontal drags by the
 * first touch in the upper half of the screen add to a yaw angle. The other methods set or tween
 * the pivot to fixed rear or front views.
 */
using UnityEngine;
/// <summary>
/// 相机视角方向控制
/// </summary>
public class CameraControl : MonoBehaviour {
    private Transform CameraFocus;
    private float yEuler;
    private bool cameraControl;

    public GameObject CameraSkin;
    void Start() {
        CameraFocus = GetComponent<Transform>();
    }

    void Update() {
        if (cameraControl) {
            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                    // Touch Y counts up from the bottom of the screen, so only drags above the
                    // middle pass; each pixel of horizontal drag adds one degree.
                    if (Input.GetTouch(0).position.y > Screen.height / 2)
                    {//屏幕中心以下不控制相机旋转
                        yEuler += Input.GetTouch(0).deltaPosition.x;
                        CameraFocus.localEulerAngles = new Vector3(0, yEuler, 0);
                    }
                }
            }
        }
    }
    public void UpdateCameraControl(bool control) {
        cameraControl = control;
        // Resets the pivot to 180 and copies that into yEuler, so dragging starts from the front
        // view rather than from an old angle.
        CameraFocus.localEulerAngles = new Vector3(0,180,0);
        yEuler = CameraFocus.localEulerAngles.y;
    }

    public void SetCameraViewBack()
    {//相机底部视野
        BTool.Rotate(CameraFocus, new Vector3(0, 0, 0),0.4f,false);
    }
    public void SetCameraViewBackCheck()
    {
        // Snaps to the rear view at once, where SetCameraViewBack tweens over 0.4 s.
        CameraFocus.localEulerAngles = Vector3.zero;
    }
    public void SetCameraViewForward()
    {//相机前部视野
        BTool.Rotate(CameraFocus, new Vector3(0, 180, 0), 1);
    }
    public void SetCameraViewForwardLookAt()
    {//相机前部视野
        BTool.Rotate(CameraFocus, new Vector3(0, 180, 0), 1,false);
        // Also tweens the hero camera to an X rotation of 15 degrees and a local position of (0,
        // 2, -4) over 0.4 s.
        BTool.Rotate(HeroControl.Instance.CameraTransform, new Vector3(15, 0), 0.4f); 
        BTool.Move(HeroControl.Instance.CameraTransform, new Vector3(0, 2, -4), 0.4f);
    }

    public void SetCameraSkinState(bool b)
    {
        CameraSkin.SetActive(b);
    }
}
