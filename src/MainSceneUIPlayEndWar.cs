/*
 * Runs the timed boss end-war round and the two health bars. StartEndWar arms a timer, and one
 * second later Update spawns a BossEndWarObstacle from Resources under the hero's current stage,
 * which sets the static CanClick. PlayClick or OverEndWar close the round by destroying the
 * obstacle after a delay, and StartCreatObstacle re-arms the timer for the next one.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainSceneUIPlayEndWar : MonoBehaviour
{
    private bool CreatObstacleTime = false;
    /// <summary>
    /// Static, so any class can read it; it is true only between spawning an obstacle and PlayClick
    /// or the end of the round.
    /// </summary>
    public static bool CanClick = false;
    private float TimeClock;
    private BossEndWarObstacle m_BossEndWarObstacle;

    public GameObject PanelBlood;
    public GameObject[] BossBlood;
    public GameObject[] HeroBlood;

    public void StartEndWar() {
        CreatObstacleTime = true;
        CanClick = false;
        TimeClock = 0;
        ShowBlood(true);
    }

    public void OverEndWar() {
        CreatObstacleTime = false;
        CanClick = false;
        TimeClock = 0;
        if (m_BossEndWarObstacle != null)
        {
            Destroy(m_BossEndWarObstacle.gameObject,1f);
        }
        ShowBlood(false);
    }

    void Update()
    {
        if (CreatObstacleTime)
        {
            TimeClock += Time.deltaTime;
            // Fires on the first frame past 1 second. CreatObstacle clears the flag, so only one
            // obstacle spawns per arming.
            if (TimeClock > 1f)
            {
                CreatObstacle();
            }
        }
    }

    private void CreatObstacle() {
        CreatObstacleTime = false;
        TimeClock = 0;
        CanClick = true;
        GameObject go = Instantiate<GameObject>(Resources.Load<GameObject>("BossEndWarObstacle"));
        m_BossEndWarObstacle = go.GetComponent<BossEndWarObstacle>();
        // Parented under the current stage with a reset local transform, so the obstacle sits at
        // the stage origin.
        go.transform.SetParent(HeroControl.Instance.CurrentStageControl.transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localEulerAngles = Vector3.zero;
        go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Needs a spawned obstacle; otherwise m_BossEndWarObstacle is null and this throws.
    /// </summary>
    public void PlayClick() {
        CanClick = false;
        Destroy(m_BossEndWarObstacle.gameObject, 1f);
    }

    /// <summary>
    /// Needs a live obstacle; it converts the obstacle's current angle to a score.
    /// </summary>
    public int GetCurrentScore() {
        return m_BossEndWarObstacle.AngleToScore(m_BossEndWarObstacle.GetCurrentEulerAngles());
    }

    public void StartCreatObstacle() {
        CreatObstacleTime = true;
        TimeClock = 0;
        // Removes the previous obstacle at once, not after a delay, before the next spawn.
        if (m_BossEndWarObstacle != null) {
            Destroy(m_BossEndWarObstacle.gameObject);
        }
    }

    public float GetCurrentEulerAngles() {
        return m_BossEndWarObstacle.GetCurrentEulerAngles();
    }

    public void ShowBlood(bool b) {
        PanelBlood.SetActive(b);
    }

    /// <summary>
    /// Negative values are treated as 0, and the first n icons of each array are shown. For
    /// example, bossBlood 2 with five boss icons shows indices 0 and 1 and hides 2 to 4. Values
    /// above an array's length show all of its icons.
    /// </summary>
    public void UpdateBlood(int bossBlood,int heroBlood) {
        if (bossBlood < 0)
        {
            bossBlood = 0;
        }
        if (heroBlood < 0)
        {
            heroBlood = 0;
        }
        for (int i = 0; i < BossBlood.Length; i++)
        {
            if (i < bossBlood)
            {
                BossBlood[i].SetActive(true);
            }
            else
            {
                BossBlood[i].SetActive(false);
            }
        }

        for (int i = 0; i < HeroBlood.Length; i++)
        {
            if (i < heroBlood)
            {
                HeroBlood[i].SetActive(true);
            }
            else
            {
                HeroBlood[i].SetActive(false);
            }
        }

    }

}
