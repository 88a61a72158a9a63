/*
 * On Start, fills the listed Text components with current-language strings and sets the language
 * font on both arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSetting : MonoBehaviour {

    public Text[] StaticTexts;
    public Text[] StaticTextsOther;

    void Start()
    {
        UpdateLanguage();
        UpdateFont();
    }

    public void UpdateLanguage()
    {
        for(int i = 0; i < StaticTexts.Length; i ++)
        {
            if(StaticTexts[i] != null)
            StaticTexts[i].text = LanguageProperty.CurrentLanguage[i];
        }
    }

    void UpdateFont()
    {
        for (int i = 0; i < StaticTexts.Length; i++)
        {
            if (StaticTexts[i] != null)
                StaticTexts[i].font = LanguageProperty.FontUse;
        }

        // These Texts only get the font. Their text is left untouched.
        for (int i = 0; i < StaticTextsOther.Length; i++)
        {
            if (StaticTextsOther[i] != null)
                StaticTextsOther[i].font = LanguageProperty.FontUse;
        }
    }
}
