using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The language table and font follow the system language, once per session.
public class RulesLanguageTests : TestBase
{
    static void Forget()
    {
        const BindingFlags f = BindingFlags.NonPublic | BindingFlags.Static;
        typeof(Language).GetField("currentLanguage", f).SetValue(null, Language.LanguageType.Null);
        typeof(LanguageProperty).GetField("_fontUse", f).SetValue(null, null);
    }

    [Theory]
    [InlineData("zh_CN.UTF-8", true, "Arial")]
    [InlineData("en_US.UTF-8", false, "HelveticaRdBd_0")]
    public void Language_SystemLanguagePicksTableAndFont(string lang, bool chinese, string font)
    {
        string old = Environment.GetEnvironmentVariable("LANG");
        try
        {
            Environment.SetEnvironmentVariable("LANG", lang);
            Forget();
            Assert.Same(chinese ? LanguageProperty.LanguageCN : LanguageProperty.LanguageEN, LanguageProperty.CurrentLanguage);
            Assert.Equal(font, LanguageProperty.FontUse.name);
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", old);
            Forget();
        }
    }

    [Fact]
    public void Language_TablesHaveTheSameKeys()
    {
        Assert.Equal(LanguageProperty.LanguageCN.Keys, LanguageProperty.LanguageEN.Keys);
    }
}
