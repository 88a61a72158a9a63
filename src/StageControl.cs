/*
 * Builds the level track as a chain of stage shells. CreatNextStage spawns each next shell at
 * NextStagePoint and recurses until the stage count is reached, and the last shell gets the
 * finish. CreatObstacle fills shells with obstacles by walking the chain, stopping once the static
 * ObstacleCount, shared by every stage, reaches the scene maximum. The stage skin loaded in Awake
 * switches its bridge parts to match the obstacle type, and later calls hide, break or destroy the
 * obstacle.
 */
using UnityEngine;
public class StageControl : MonoBehaviour
{
    public Transform InPoint;
    public Transform OutPoint;
    public Transform NextStagePoint;
    public Transform CenterPoint;

    [HideInInspector]
    public StageControl NextStageControl;//下一关的StageControl

    [HideInInspector]
    public Obstacle RelateObstacle;//与之关联的障碍物

    private GameObject GameObjectSkin;//这一关的皮肤

    private Collider[] ObstacleColliders;//当前障碍的碰撞器

    public Collider[] StageColliders;//当前关卡的碰撞器

    /// <summary>
    /// Shared by all stages: it rises for each obstacle created, falls in DestroyObstacle, and is
    /// compared with ObstacleMaxCountInScene.
    /// </summary>
    public static int ObstacleCount = 0;//关卡数量

    StageSkin m_StageSkin;

    public ObastacleType m_ObastacleType;
    private bool isSuccess = false;
    void Awake()
    {
        // A negative scene type gets no skin and has its stage colliders turned off, so
        // m_StageSkin stays unset for that stage.
        if ((int)SceneCreater.Instance.CurrentSceneType >= 0)
        {
            GameObjectSkin = Instantiate(Resources.Load<GameObject>("StageSkin" + (int)SceneCreater.Instance.CurrentSceneType));
            GameObjectSkin.transform.SetParent(this.transform);
            GameObjectSkin.transform.localPosition = Vector3.zero;
            m_StageSkin = GameObjectSkin.GetComponent<StageSkin>();
        }
        else
        {
            for (int i = 0; i < StageColliders.Length; i++)
            {
                StageColliders[i].enabled = false;
            }
        }
    }

    //创建障碍
    public void CreatObstacle(int obstacle)
    {
        // Always makes a fresh obstacle of the given kind at speed 1, whether or not one exists,
        // and sets or restores the bridge skin either way.
        GameObject go = Instantiate(ModelsHelp.Instance.GetObstacles(obstacle));
        int speed = 1;
        go.transform.SetParent(transform);
        RelateObstacle = go.GetComponent<Obstacle>();
        RelateObstacle.SetPoint(Vector3.zero);
        RelateObstacle.SetSpeed(speed);
        ObstacleColliders = RelateObstacle.Colliders;
        ObstacleCount++;
        m_ObastacleType = RelateObstacle.m_ObastacleType;
        if (m_ObastacleType == ObastacleType.BridgeCanFly || m_ObastacleType == ObastacleType.BridgeCantFly)
        {
            m_StageSkin.SetBridgeSkin();
        }
        else
        {
            m_StageSkin.RevocationBridgeSkin();
        }
    }

    //创建当前关卡的对象
    public void CreatObstacle()
    {
        // Only the first call on a stage creates an obstacle; later calls skip straight to passing
        // the request down the chain.
        if (RelateObstacle == null)
        {
            GameObject go = Instantiate(SceneCreater.Instance.GetCurrentObstacle());
            int speed = SceneCreater.Instance.GetCurrentObstacleSpeed();
            go.transform.SetParent(this.transform);
            RelateObstacle = go.GetComponent<Obstacle>();
            RelateObstacle.SetPoint(Vector3.zero);
            RelateObstacle.SetSpeed(speed);
            ObstacleColliders = RelateObstacle.Colliders;
            ObstacleCount++;
            m_ObastacleType = RelateObstacle.m_ObastacleType;
            // Unlike the indexed overload, a non-bridge obstacle leaves the skin as it is.
            if (m_ObastacleType == ObastacleType.BridgeCanFly || m_ObastacleType == ObastacleType.BridgeCantFly)
            {
                m_StageSkin.SetBridgeSkin();
            }
        }
        //创建下一关
        if (ObstacleCount < SceneCreater.Instance.ObstacleMaxCountInScene && NextStageControl != null)
        {
            // Recurses along the chain, so one call on the first stage fills stages until the
            // shared count reaches the maximum or the chain ends.
            NextStageControl.CreatObstacle();
        }
    }

    //创建下一关
    public void CreatNextStage()
    {
        if (NextStageControl == null)
        {
            // The index rises before the check, so with currentStageIndex 0 and stageCount 3 the
            // recursion builds three new shells and the third one gets the finish.
            SceneCreater.Instance.currentStageIndex++;

            GameObject go = Instantiate(Resources.Load<GameObject>("StageShell"));

            NextStageControl = go.GetComponent<StageControl>();

            NextStageControl.SetPoint(NextStagePoint.position);
            if (SceneCreater.Instance.currentStageIndex < SceneCreater.Instance.stageCount)
            {
                NextStageControl.CreatNextStage();
            }
            else
            {
                NextStageControl.CreatSuccessStage();
            }
        }
    }

    //创建终点
    public void CreatSuccessStage()
    {
        GameObject go = Instantiate(Resources.Load<GameObject>("StageSuccessSkin" + (int)SceneCreater.Instance.CurrentSceneType));
        go.transform.position=NextStagePoint.position;
        go.transform.SetParent(transform);
        // OutPoint moves to 3 units past the finish along z.
        OutPoint.position = NextStagePoint.position + new Vector3(0, 0, 3);
        isSuccess = true;
    }

    public void SetPoint(Vector3 point)
    {
        transform.position = point;
    }

    public bool SuccessStage()
    {
        return isSuccess;
    }

    //隐藏掉碰撞器
    public void HideCollider()
    {
        // An obstacle must have been created first, since ObstacleColliders is only set in
        // CreatObstacle.
        for (int i = 0; i < ObstacleColliders.Length; i++)
        {
            ObstacleColliders[i].enabled = false;
        }
    }

    //破坏物体
    public void DestroyObstacle()
    {
        if (RelateObstacle != null)
        {
            RelateObstacle.DestroyObstacle();
            ObstacleCount--;
        }
    }

    //特效摧毁障碍物
    public void CollideFly()
    {
        // Nothing happens without an obstacle or for a gold obstacle; otherwise a break effect
        // spawns on the stage and the obstacle is hidden with its colliders off, not destroyed.
        if (RelateObstacle == null)
        {
            return;
        }

        if (RelateObstacle.m_ObastacleType == ObastacleType.Gold)
        {
            return;
        }

        GameObject effect = Instantiate(Resources.Load<GameObject>("BreakEffect"));
        effect.transform.SetParent(this.transform);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localEulerAngles = Vector3.zero;
        effect.transform.localScale = Vector3.one;
        RelateObstacle.gameObject.SetActive(false);
        RelateObstacle.dTime = 5;
        RelateObstacle.HideCollider();
    }
}
