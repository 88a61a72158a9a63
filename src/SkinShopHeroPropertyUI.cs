/*
 * Fills the skin shop's hero panel from a HeroProperty: the name, three star rows, the skill icon
 * and skill text, with line spacing set for Chinese and English only.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinShopHeroPropertyUI : MonoBehaviour
{
    public Text TextName;
    public RawImage RawImageSkill;
    public Text TextSkill;

    public GameObject[] StarTenacity;
    public GameObject[] StarSpeed;
    public GameObject[] StarEarnings;

    public RawImage SkillIcon;
    public Texture[] SkillShopTexture;
    //skill icon 

    public Texture[] SkillPlayTexture; 

    public void UpdateUI(HeroProperty hp)
    {
        TextName.text = hp.GetHeroName();

        // Each row lights its first N stars, where N is the rating: a rating of 3 on five stars
        // shows stars 0 to 2, and a rating above the row length lights every star.
        for (int i = 0; i < StarTenacity.Length; i++)
        {
            StarTenacity[i].SetActive(i < hp.GetTenacity());
        }

        for (int i = 0; i < StarSpeed.Length; i++)
        {
            StarSpeed[i].SetActive(i < hp.GetSpeed());
        }

        for (int i = 0; i < StarEarnings.Length; i++)
        {
            StarEarnings[i].SetActive(i < hp.GetEarnings());
        }

        // The skill enum value is used directly as the texture index, so SkillShopTexture must
        // follow the enum order.
        SkillIcon.texture = SkillShopTexture[(int)hp.GetSkill()];
        TextSkill.text = hp.SkillIntroduction();
        switch (Language.CurrentLanguage)
        {
            case Language.LanguageType.ZH_CN:

            // Only ZH_CN and EN set spacing; other languages keep whatever spacing was last set.
            TextSkill.lineSpacing = 1;

                break;
            case Language.LanguageType.EN:

                TextSkill.lineSpacing = 2;
                break;

            default:
                break;
        }
    }

    public Texture GetSkillPlayIcon()
    {
        int skillIndex = (int)HeroControl.m_HeroProperty.GetSkill();

        // Skill index 0, or any negative value, yields no icon.
        return (skillIndex > 0) ? SkillPlayTexture[skillIndex] : null;
    }
}
