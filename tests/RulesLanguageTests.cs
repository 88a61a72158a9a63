using Xunit;

// Every text index has an entry in both languages.
public class RulesLanguageTests : TestBase
{
    [Fact]
    public void Language_TablesHaveTheSameKeys()
    {
        Assert.Equal(LanguageProperty.LanguageCN.Keys, LanguageProperty.LanguageEN.Keys);
    }
}
