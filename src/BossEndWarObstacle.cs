/*
 * Swings a pointer back and forth around 180 degrees and scores where it stops. Update turns it
 * faster near the centre and reverses it below 140 or above 230 degrees. GetCurrentEulerAngles
 * freezes it and returns the angle, and AngleToScore maps that angle to a score from -2 to 2.
 */
using UnityEngine;
/// <summary>
/// 终局之战 屏障控制、计算得分
/// </summary>
public class BossEndWarObstacle : MonoBehaviour {
    private bool PointerStop;//是否停止指针
    public Transform TransformPointer;//指针
    private bool PointerDirection;//指针运动方向
    private float speed;//指针当前速度
    // Update is called once per frame
    void Update() {
        if (PointerStop)
        {//停止，返回
            return;
        }
        // The net value is 3.5 - |y-180|/20: it is 3.5 at 180 and 1.5 at 140 or 220, so the
        // pointer turns at 140 degrees per second at the centre and 60 near the edges.
        speed = Mathf.Abs(TransformPointer.localEulerAngles.y-180);
        speed = (speed / 20);
        speed = 2.5f - speed;
        speed++;
        if (PointerDirection)
        {//是否指针运动方向
            TransformPointer.Rotate(new Vector3(0, Time.deltaTime*40*speed, 0),Space.Self);
        }
        else
        {
            TransformPointer.Rotate(new Vector3(0, -Time.deltaTime * 40 * speed, 0), Space.Self);
        }
        if (TransformPointer.localEulerAngles.y < 140)
        {
            PointerDirection = true;
        } 
        if (TransformPointer.localEulerAngles.y > 230)
        {
            PointerDirection = false;
        }
    }
    //停止指针获取停止时红线角度
    public float GetCurrentEulerAngles() {
        // Sets the stop flag first, so Update leaves the pointer at the returned angle from then
        // on.
        PointerStop = true;
        return TransformPointer.localEulerAngles.y;
    }
    //根据角度判断分数
    public int AngleToScore(float angles) {
        // For example, 183 scores 2, 170 scores 1, 200 scores -1 and 230 scores -2.
        float offset = Mathf.Abs(angles - 180);
        int score = 0;
        if (offset < 4) {
            score = 2;
        } else if (offset < 15) {
            score = 1;
        } else if (offset < 25) {
            score = -1;
        } else {
            score = -2;
        }
        return score;
    }
}
