/*
 * Runs a timed bat attack: the small bat shows at once, the ground hint after 1 s, the big bat
 * after 3 s, and at 4 s the hit part is handed to BTool.Move toward Vector3.zero. Update turns the
 * hit part off once play stops and removes the object at the end-war state.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 蝙蝠技能控制
/// </summary>
public class BossSkillBat : BossSkill {

    public GameObject GameObjectBatSmall; //小蝙蝠
    public GameObject GameObjectBatBig;   //大蝙蝠
    public Transform BatHit;              //蝙蝠攻击部分
    public GameObject GameObjectLandHint; //地面提示


    /// <summary>
    /// Makes the collider break run only once after play stops, not every frame.
    /// </summary>
    private bool broken = false;
    IEnumerator Start() {
        // Scheduled before the first yield, so the 6 s count starts with Start and covers the
        // whole 4 s sequence.
        Destroy(gameObject, 6.0f);
        GameObjectBatSmall.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        GameObjectLandHint.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        GameObjectBatBig.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        BTool.Move(BatHit, Vector3.zero, 1.0f, false);
    }

    public override void BreakCollider() {
        BatHit.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
        if (!broken && !MainSceneUI.Instance.m_MainSceneUIPlay.HeroGamePlaying) {
            broken = true;
            BreakCollider();
        }
        if (MainSceneUI.Instance.m_MainSceneUIPlay.CurrentUIState == MainSceneUIPlay.UIState.PlayEndWar) {
            Destroy(gameObject);
        }
    }
}
