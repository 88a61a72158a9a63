using UnityEngine;
using System.Collections;

/// <summary>
/// The hero's skill for one run: the passive ones (None, Relive, Outburst, whose button sits off
/// screen) are checked and spent by the game, the others by the skill button.
/// </summary>
public class HeroSkillControl : MonoBehaviour
{
    public GameObject ReliveCorselet;//复活护甲

    [HideInInspector]
    public bool HeroLive;

    private bool skillUsed;//本局技能已用
    private const float SkillTime = 5f;//主动技能持续秒数

    public void HeroSkillControlInit()
    {
        StopAllCoroutines();
        skillUsed = false;
        SkillReliveCorseletState(HeroControl.m_HeroProperty.GetSkill() == HeroProperty.Skill.Relive);
        MainSceneUI.Instance.m_MainSceneUIPlay.UpdateButtonPosition();
    }

    /// <summary>
    /// True while the hero has this skill and has not spent it this run; use spends it.
    /// </summary>
    public bool CheckPassiveSkillUsable(HeroProperty.Skill skill, bool use)
    {
        bool usable = !skillUsed && HeroControl.m_HeroProperty.GetSkill() == skill;
        if (usable && use)
        {
            skillUsed = true;
        }
        return usable;
    }

    public void SkillReliveCorseletState(bool b)
    {
        ReliveCorselet.SetActive(b);
    }

    /// <summary>
    /// Once a run, while the hero lives: the gauge runs from 1 down to 0 over SkillTime.
    /// </summary>
    public void UseHeroSkill()
    {
        HeroProperty.Skill skill = HeroControl.m_HeroProperty.GetSkill();
        if (!HeroLive || skillUsed || skill < HeroProperty.Skill.Slow)
        {
            return;
        }
        skillUsed = true;
        if (skill == HeroProperty.Skill.BreakObatacle)
        {
            HeroControl.Instance.CurrentStageControl.CollideFly();
        }
        StartCoroutine(SkillGauge());
    }

    IEnumerator SkillGauge()
    {
        for (float f = 1; f > 0; f -= Time.deltaTime / SkillTime)
        {
            MainSceneUI.Instance.m_MainSceneUIPlay.UpdateImageSkillCD(f);
            yield return null;
        }
        MainSceneUI.Instance.m_MainSceneUIPlay.UpdateImageSkillCD(0);
    }
}
