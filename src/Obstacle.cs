/*
 * Base behaviour for an obstacle. In Start it marks the obstacle as moving, builds its skin
 * objects, and subscribes to HeroControl.ObstacleMoveAction so the hero's control code can switch
 * movement on and off. The subscription is removed in OnDestroy. Skins are chosen by ObstacleIndex
 * and the current scene type, with a fallback to skin 0. Subclasses override ObstacleMoveAction
 * and GetAnimatorLoopTime to drive their animators.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

    [HideInInspector]
    public Collider[] Colliders;
    public GameObject[] ObstacleSkinElementsParent;

    [HideInInspector]
    public GameObject[] ObstacleSkinElements;

    public float ObstacleAnimatorSpeed = 1f;

    public int ObstacleIndex;

    public ObastacleType m_ObastacleType;

    [HideInInspector]
    public float ObstacleMoving = 0;

    [HideInInspector]
    public float dTime;

    public void Start()
    {
        // Sets the moving state before subscribing. A subclass override runs here too, because the
        // call is virtual.
        ObstacleMoveAction(1);

        LoadObstacleSkinElements();

        // Subscribes to a static event, so the matching removal in OnDestroy is needed to stop
        // calls reaching destroyed obstacles.
        HeroControl.ObstacleMoveAction += ObstacleMoveAction;
    }

    public void SetPoint(Vector3 point)
    {
        transform.localPosition = point;
    }

    public void SetSpeed(int speed)
    {
        // Maps the integer speed linearly: 0 gives 0.5, 5 gives 1.0, and 10 gives 1.5.
        ObstacleAnimatorSpeed = 0.5f + speed * 1f / 10;
    }

    /// <summary>
    /// 关卡移动开启关闭
    /// </summary>
    /// <param name="speed"></param>
    public virtual void ObstacleMoveAction(float speed)
    {
        ObstacleMoving =  speed;
    }

    void OnDestroy()
    {
        HeroControl.ObstacleMoveAction -= ObstacleMoveAction;
    }

    /// <summary>
    /// 关卡根据主题加载皮肤
    /// </summary>
    public void LoadObstacleSkinElements()
    {
        // ObstacleSkinElementsParent must hold at least one entry, because the single-skin branch
        // below writes to index 0.
        ObstacleSkinElements = new GameObject[ObstacleSkinElementsParent.Length];
        if(ObstacleSkinElementsParent.Length>1)
        {
            for (int x = 0; x < ObstacleSkinElementsParent.Length; x++)
            {
                // Builds a resource name from the obstacle index, the element position and the
                // scene type number. For example, obstacle 12, element 1 and scene type 3 give
                // "Obstacle12Element1Skin3".
                GameObject Pf = Resources.Load<GameObject>("Obstacle" + ObstacleIndex + "Element" + x + "Skin" + (int)SceneCreater.Instance.CurrentSceneType);
                if (Pf == null)
                {
                    // Falls back to skin 0 when the current scene type has no resource of its own.
                    Pf = Resources.Load<GameObject>("Obstacle" + ObstacleIndex + "Element" + x + "Skin0");
                }
                ObstacleSkinElements[x] = Instantiate(Pf);
                ObstacleSkinElements[x].transform.SetParent(ObstacleSkinElementsParent[x].transform);
                // Resets the local transform so the skin sits exactly at its parent's origin, with
                // unit scale and no rotation.
                ObstacleSkinElements[x].transform.localPosition = Vector3.zero;
                ObstacleSkinElements[x].transform.localScale = Vector3.one;
                ObstacleSkinElements[x].transform.localEulerAngles = Vector3.zero;
            }
        }
        else
        {
            // With one parent or none, the resource name leaves out the element part, for example
            // "Obstacle12Skin3".
            GameObject Pf = Resources.Load<GameObject>("Obstacle" + ObstacleIndex + "Skin" + (int)SceneCreater.Instance.CurrentSceneType);
            if (Pf == null)
            {
                Pf = Resources.Load<GameObject>("Obstacle" + ObstacleIndex + "Skin0");
            }
            ObstacleSkinElements[0] = Instantiate(Pf);
            ObstacleSkinElements[0].transform.SetParent(ObstacleSkinElementsParent[0].transform);
            ObstacleSkinElements[0].transform.localPosition = Vector3.zero;
            ObstacleSkinElements[0].transform.localScale = Vector3.one;
            ObstacleSkinElements[0].transform.localEulerAngles = Vector3.zero;
        }
      

    }

    public virtual float GetAnimatorLoopTime()
    {
        // A fixed five seconds for obstacles without an animator.
        return 5;
    }

    public void DestroyObstacle()
    {
        // Destruction is delayed by dTime seconds, which defaults to 0.
        Destroy(gameObject, dTime);
    }


    public void HideCollider()
    {
        // Collects the colliders at call time, so colliders added later keep working.
        Collider[] colliders = GetComponentsInChildren<Collider>();
        foreach (var item in colliders)
        {
            item.enabled = false;
        }
    }

}
