/*
 * Picks the UI language once from the device's system language and caches it in a static field,
 * with Null meaning "not chosen yet".
 */
using UnityEngine;
using System;

public class Language : MonoBehaviour
{
    public enum LanguageType
    {
        Null = -1,
        ZH_CN,
        EN,
    }

    static LanguageType currentLanguage = LanguageType.Null;

    public delegate void DelegateSetLanguage(LanguageType languageType);
    public static DelegateSetLanguage LanguageChanged;

    //语言选择方法
    public static LanguageType CurrentLanguage
    {
        get
        {
            if (currentLanguage == LanguageType.Null)
            {
                // Enum.Parse turns the "ZH_CN" or "EN" string into the enum value. Both strings
                // match member names, so the parse succeeds.
                currentLanguage = (LanguageType)Enum.Parse(typeof(LanguageType), GetDeviceLanguage);
            }
            return currentLanguage;
        }
    }

    public static string GetDeviceLanguage
    {
        get
        {
            // All three Chinese system-language values map to ZH_CN. Every other language maps to
            // EN.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Chinese:
                    return "ZH_CN";
                case SystemLanguage.ChineseSimplified:
                    return "ZH_CN";
                case SystemLanguage.ChineseTraditional:
                    return "ZH_CN";
                default:
                    return "EN";
            }
        }
    }
}
