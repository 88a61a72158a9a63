/*
 * Spinning wall obstacle whose timing follows the ground speed sent through the static
 * HeroControl.ObstacleMoveAction event. The wall stays hidden until half a second of speed-scaled
 * time has passed. It then shows, spins at 100 degrees per scaled second, and is set to be removed
 * 6 s later, or sooner once the hero is more than 4 units past it.
 */
using UnityEngine;
/// <summary>
/// 蝙蝠墙
/// </summary>
public class BossSkillBatWall : BossSkill {
    public Transform WallOffset;//墙体
    public BoxCollider[] m_BoxCollider;//双推道具碰撞器
    private  float timeClock;
    private  bool started;
    [HideInInspector]
    public float ObstacleMoving;
    void Start()
    {
        HeroControl.ObstacleMoveAction += ObstacleMoveAction;
    }
    //地面移动事件
    public void ObstacleMoveAction(float speed)
    {
        ObstacleMoving = speed;
    }
    void Update()
    {


        if (started)
        {
            WallOffset.Rotate(new Vector3(0, Time.deltaTime * 100 * ObstacleMoving, 0), Space.Self);
        }
        else
        {
            // ObstacleMoving is 0 until the first event arrives, and while it is 0 the clock
            // stalls and the wall never appears; at speed 0.5 the wait takes a full real second.
            timeClock += Time.deltaTime*ObstacleMoving;
            if (timeClock > 0.5f)
            {
                WallOffset.gameObject.SetActive(true);
                started = true;
                Destroy(gameObject, 6f);
            }
        }

        if (HeroControl.Instance.transform.position.z>transform.position.z+4)
        {
            Destroy(gameObject);
        }
    }
    //销毁碰撞事件
    public override void BreakCollider()
    {
        // Disables every listed collider so the wall can no longer hit; an empty array does
        // nothing.
        for (int i = 0; i < m_BoxCollider.Length; i++)
        {
            m_BoxCollider[i].enabled = false;
        }
    }

    void OnDestroy()
    {
        HeroControl.ObstacleMoveAction -= ObstacleMoveAction;
    }
}
