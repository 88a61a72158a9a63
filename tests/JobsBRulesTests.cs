/*
 * Covers branches that jobs 17 to 32 rest on: the notch rule across models and system versions,
 * the revive skill that spares one game over, a skipped revive video, and the break skill meeting
 * a gold obstacle.
 */
using UnityEngine;
using Xunit;

// Branches that jobs 17-32 rest on.
public class JobsBRulesTests : JobsBTest
{
    /// <summary>
    /// Each case changes one condition from Job32's device: a later model, an older model, an older
    /// system, an iPad.
    /// </summary>
    [Theory]
    [InlineData("iPhone11,2", "iOS 12.1", "True")]    // after the iPhone X
    [InlineData("iPhone10,1", "iOS 11.2", "False")]   // iPhone 8
    [InlineData("iPhone11,2", "iOS 10.3", "False")]   // before iOS 11
    [InlineData("iPad8,1", "iOS 12.1", "False")]
    public void Notch_ModelAndSystemRules(string model, string os, string notch)
    {
        Assert.Equal(notch, Notch(model, os));
    }

    [Fact]
    public void GameOver_ReliveSkillRevivesOnce()
    {
        Skin(1);
        Do("MainSceneUI.SetUIState Prepare"); // readies the skill
        Assert.True(Hero.m_HeroSkillControl.ReliveCorselet.activeSelf);
        var stage = HeroOn(1);
        // With the corselet ready, the first game over revives at the stage's InPoint within 2.1
        // s, shatters the obstacle and uses the corselet up; the second then shows the panel.
        Do("MainSceneUI.GameOver Ouch");
        Do("wait 2.1");
        Assert.False(Play.PanelGameOver.activeSelf);
        Assert.Equal(stage.InPoint.position, Hero.transform.position);
        Assert.False(stage.RelateObstacle.gameObject.activeSelf); // shattered
        Assert.False(Hero.m_HeroSkillControl.ReliveCorselet.activeSelf);
        Do("MainSceneUI.GameOver Ouch");
        Do("wait 2.1");
        Assert.True(Play.PanelGameOver.activeSelf);
    }

    [Fact]
    public void ReLive_SkippedVideo_EndsTheRun_CountsNothing()
    {
        Do("MainSceneUIPlay.ReLive");
        // A false callback reports the video unfinished: the level reloads and neither the revive
        // ad count nor the daily dead-live count moves.
        Do("IxrolorSDKMessage.FromAndroid false");
        Do("wait 1.3");
        Assert.Equal(2, SceneCreater.Instance.currentPlayIndex); // the level reloaded
        Assert.Equal(0, PlayerPrefs.GetInt(KeyValue.ReLive_ADCount));
        Assert.Equal(0, DayAssignmentTimeClock.DayAssignmentDeadLive);
    }

    [Fact]
    public void BreakSkill_GoldObstacleDoesNotShatter()
    {
        Skin(8);
        var stage = HeroOn(2); // level 1's gold obstacle
        Assert.Equal(ObastacleType.Gold, stage.m_ObastacleType);
        Do("MainSceneUIPlay.UseHeroSkill");
        Do("wait 0.1");
        // The skill leaves the gold obstacle whole and adds no break effect, yet its button is
        // still active at 0.1 s.
        Assert.True(stage.RelateObstacle.gameObject.activeSelf);
        Assert.Null(stage.GetComponentInChildren<BreakEffect>());
        Assert.True(Play.SkillButton.activeSelf); // the skill still runs
    }
}
