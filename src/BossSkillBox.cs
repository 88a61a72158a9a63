/*
 * Drives a prop-box attack along a path of waypoints. Start turns the effect ring at 0.3 s and
 * launches the box at 0.8 s, growing it to full scale while it moves to Point[0]. The rope and
 * hint show at 1.3 s, and the box then walks the remaining points. A ground-speed event below 0.01
 * freezes the path. Update removes the box once the hero is 10 units past it or play has stopped.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 道具箱
/// </summary>
public class BossSkillBox : BossSkill
{
    public GameObject GameObjectBossSkillBox;//吊绳及提示
    public GameObject GameObjectEffect; //跟随技能光圈
    public Transform TransformBox;//道具箱体
    public Transform[] Point;//运动路径
    public BoxCollider bc;//碰撞
    bool stopMove;
    IEnumerator Start()
    {
        HeroControl.ObstacleMoveAction += ObstacleMoveAction;
        yield return new WaitForSeconds(0.3f);//0.3秒光圈出现
        BTool.Rotate(GameObjectEffect.transform, new Vector3(0, -120, 0), 2,false,StartRotate.Method.Smooth);

        yield return new WaitForSeconds(0.5f);//0.5秒发射
        TransformBox.gameObject.SetActive(true);


        BTool.Move(TransformBox, Point[0].localPosition, 0.5f, false, BTween.EaseType.Linear);
        BTool.Scale(TransformBox, Vector3.one, 0.5f, BTween.EaseType.Linear);

        yield return new WaitForSeconds(0.5f);//0.5秒吊绳出现
        GameObjectBossSkillBox.SetActive(true);
        for (int i = 1; i < Point.Length; i++)
        {
            // The box faces each waypoint's Y angle before moving toward it; pitch and roll are
            // dropped.
            TransformBox.localEulerAngles = new Vector3(0, Point[i].localEulerAngles.y, 0);
            float times = 0;
            // With four points, for example, the legs take 0.5, 2 and 2 s, so the walk ends 4.5 s
            // after the rope shows.
            if (i == 1)
            {
                times = 0.5f;
            }
            else
            {
                times = 2f;
            }
            // The wait still runs when stopped, so the loop keeps its timing but issues no new
            // moves.
            if (!stopMove)
            {
                BTool.Move(TransformBox, Point[i].localPosition, times, false, BTween.EaseType.Linear);
            }
            yield return new WaitForSeconds(times);
        }

    }
    void Update()
    {
        if (HeroControl.Instance.transform.position.z > transform.position.z + 10)
        {
            Destroy(gameObject);
            BreakCollider();
        }
        if (!MainSceneUI.Instance.m_MainSceneUIPlay.HeroGamePlaying)
        {
            Destroy(gameObject, 1);
            BreakCollider();
        }
    }
    public override void BreakCollider()
    {
        bc.enabled = false;
    }

    //地面移动事件
    public void ObstacleMoveAction(float speed)
    {
        // Any speed below 0.01 counts as stopped: the flag blocks later moves, and StartMove on
        // the box is disabled if the box has one.
        if (speed < 0.01f)
        {
            stopMove = true;
            StartMove sm = TransformBox.GetComponent<StartMove>();
            if (sm != null)
            {
                sm.enabled = false;
            }
        }
    }

    void OnDestroy()
    {
        // Removes the handler so the static event no longer calls into this destroyed object.
        HeroControl.ObstacleMoveAction -= ObstacleMoveAction;
    }
}
