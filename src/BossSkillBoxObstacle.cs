/*
 * Makes a spike or obstacle appear and then spin with ground speed. Start shows the hint effect at
 * 0.5 s, removes the VFX and shows the obstacle at 1.3 s, then enables its colliders and starts
 * spinning at 2.3 s. The object lasts 6 s at most. Spin runs at 70 degrees per second times the
 * last speed from HeroControl.ObstacleMoveAction, which starts at 1.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 道具箱障碍物控制、地刺
/// </summary>
public class BossSkillBoxObstacle : BossSkill
{
    public GameObject Effect;//技能开启特效
    public Transform TransformObstacle;//地刺或者障碍物
    public BoxCollider[] BCs;//障碍物碰撞体
    bool StarRotate;//开始旋转(掉落结束)
    public GameObject BossSkillBoxEffect;//BOSS技能VFX特效
    IEnumerator Start()
    {
        HeroControl.ObstacleMoveAction += ObstacleMoveAction;
        Destroy(gameObject, 6.0f);
        yield return new WaitForSeconds(0.5f);//0.5秒显示提示出现
        Effect.SetActive(true);
        yield return new WaitForSeconds(0.8f);//0.8秒起飞
        Destroy(BossSkillBoxEffect);
        TransformObstacle.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);//1秒开始旋转
        // Colliders come on only after the one-second wait, so the obstacle cannot hit before it
        // starts spinning.
        for (int i = 0; i < BCs.Length; i++)
        {
            BCs[i].enabled = true;
        }
        StarRotate = true;
    }

    void Update()
    {
        // Removal is delayed 1 s once the hero is 5 units past it or play stops.
        if (HeroControl.Instance.transform.position.z > transform.position.z + 5)
        {
            Destroy(gameObject, 1);
        }
        if (!MainSceneUI.Instance.m_MainSceneUIPlay.HeroGamePlaying)
        {
            Destroy(gameObject, 1);
        }
        if (StarRotate)
        {
            TransformObstacle.Rotate(new Vector3(0, ObstacleMoving * 70 * Time.deltaTime, 0));
        }
    }

    public override void BreakCollider()
    {
    }

    //地面移动事件
    private float ObstacleMoving = 1;
    public void ObstacleMoveAction(float speed)
    {
        ObstacleMoving = speed;
    }

    void OnDestroy()
    {
        HeroControl.ObstacleMoveAction -= ObstacleMoveAction;
    }

}
