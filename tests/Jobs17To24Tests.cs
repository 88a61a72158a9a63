/*
 * Drives the play screen, level completion, game over and revive, the hero's break skill, the boss
 * duel, boss skill prefabs, obstacle skins and passed-obstacle effects through Do commands and
 * waits, then checks screen text, object activity and component state. The shared base gives
 * helpers that set the hero's stage and skin, swap device info for the notch check and place built
 * prefabs under a stage. Each test relies on its waits to let timed behaviour run, so the wait
 * lengths bracket the timings being checked.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Shared steps of jobs 17-32.
public abstract class JobsBTest : GameTest
{
    /// <summary>
    /// Play and Hero read the singletons on every access, so each test sees the instances of its
    /// own run rather than ones captured earlier.
    /// </summary>
    protected static MainSceneUIPlay Play => MainSceneUI.Instance.m_MainSceneUIPlay;
    protected static HeroControl Hero => HeroControl.Instance;

    // The hero on stage n, as the code that moves it along would set it.
    protected static StageControl HeroOn(int n) => Hero.CurrentStageControl = Stage(n);

    /// <summary>
    /// Indexes the static HeroPropertyStore by hero number and applies that entry to the hero.
    /// </summary>
    protected static void Skin(int hero) => Hero.SetHeroProperty(HeroPropertys.HeroPropertyStore[hero]);

    // The notch check on that device, restored afterwards.
    protected static string Notch(string model, string os)
    {
        // The current model and system strings are saved before being overwritten so the finally
        // block can restore them even when the command throws; without that, later tests would run
        // as the overwritten device.
        string m = SystemInfo.deviceModel, o = SystemInfo.operatingSystem;
        SystemInfo.deviceModel = model;
        SystemInfo.operatingSystem = os;
        try { return Do("UpdateUIOffset.DeviceIOSAction"); }
        finally { SystemInfo.deviceModel = m; SystemInfo.operatingSystem = o; }
    }

    // A prefab placed under a stage, as a level places it; build fills in what it holds.
    protected static T Place<T>(StageControl stage, Action<GameObject, T> build = null) where T : Component
    {
        // The factory builds a fresh object with T attached and lets build add children or set
        // fields before the prefab is fixed, so every clone made from it carries that setup.
        var prefab = EngineHost.Prefab(() =>
        {
            var go = new GameObject(typeof(T).Name);
            var c = go.AddComponent<T>();
            build?.Invoke(go, c);
            return go;
        });
        // Instantiating under stage.transform parents the clone to the stage, and the T returned
        // belongs to the clone, not to the prefab.
        return Object.Instantiate(prefab, stage.transform).GetComponent<T>();
    }

    // A child holding n mesh pieces.
    protected static Transform Pieces(GameObject parent, int n)
    {
        var t = new GameObject("Pieces").transform;
        // With worldPositionStays false the child sits at the parent's local origin.
        t.SetParent(parent.transform, false);
        // Each piece is created with a MeshRenderer, which Job23 and Job24 reach through the
        // component's renderers.
        for (int i = 0; i < n; i++) new GameObject("Piece" + i, typeof(MeshRenderer)).transform.SetParent(t, false);
        return t;
    }
}

public class Jobs17To24Tests : JobsBTest
{
    [Fact]
    public void Job17_PlayHud_LabelsGaugesAndButtonsFollowTheCalls()
    {
        Do("MainSceneUI.SetUIState Play");
        Do("MainSceneUIPlay.AddScore 10");
        Do("wait 0.2");
        // The second score call adds to the first: 10 then 7 must read 17 on the label.
        Do("MainSceneUIPlay.AddScore 7");
        Do("MainSceneUIPlay.SetEnergyValue 0.5");
        Do("MainSceneUIPlay.SetSchedule 0.3");
        // ShowLevel 7 fills the level label with 7 and the next-level label with 8.
        Do("MainSceneUIPlay.ShowLevel 7");
        Do("MainSceneUIPlay.UpdateImageSkillCD 0.4");
        // The alert shown here is still up after the 0.5 s wait; the later 0.6 s wait takes it
        // past one second, by when it hides.
        Do("MainSceneUIPlay.ShowBossSceneAlertUIState");
        Do("wait 0.5");
        string screen = Host.Screen();
        Assert.Contains("PanelPlay/TextScore: \"17\"", screen);
        Assert.Contains("PanelPlay/TextLevel: \"7\"", screen);
        Assert.Contains("PanelPlay/TextNextLevel: \"8\"", screen);
        Assert.Contains("Energy/ImageEnergyValue: fill 0.5", screen);
        Assert.Contains("ImageSchedule: fill 0.3", screen);
        Assert.Contains("ButtonSkill/ImageSkillCD: fill 0.4", screen);
        Assert.True(Play.BossSceneAlertUI.activeSelf);

        // Setting the gauge and the cooldown to zero is what the later checks expect to hide the
        // energy object and the skill button.
        Do("MainSceneUIPlay.SetEnergyUI true");
        Do("MainSceneUIPlay.SetEnergyValue 0");
        Do("MainSceneUIPlay.UpdateImageSkillCD 0");
        Do("MainSceneUIPlay.SetBossSkillAlertUIState true");
        Skin(8); // a break-obstacle hero's button sits on screen
        Do("MainSceneUIPlay.UpdateButtonPosition");
        Do("wait 0.6");
        Assert.Same(Play.SpriteEnergyValue, Play.ImageEnergyValue.sprite);
        Assert.False(Play.GameObjectEnergyValue.activeSelf);
        Assert.False(Play.SkillButton.activeSelf);
        Assert.False(Play.BossSceneAlertUI.activeSelf); // hidden after a second
        Assert.True(Play.BossSkillAlertUI.activeSelf);
        // After Skin(8) and UpdateButtonPosition the button is anchored at (-170, 255), even
        // though it is inactive.
        Assert.Equal(new Vector2(-170, 255), Play.SkillButton.GetComponent<RectTransform>().anchoredPosition);
    }

    [Fact]
    public void Job18_LevelComplete_PaysGoldWithBonusOnce_NextLevelLoads()
    {
        Skin(13); // five earnings stars: +25%
        Do("MainSceneUI.SetUIState Play");
        // Completes with 100 gold; with the +25 bonus the counted label and the saved total both
        // come to 125 (100 + 25).
        Do("MainSceneUI.GameComplete 100");
        // 3.1 s lets the completion sequence reach the daily-task panel.
        Do("wait 3.1");
        Assert.True(Play.CompleteDayAssignment.activeInHierarchy);
        Assert.Equal("+25", Play.HeroPropertyEarnings.text);
        Do("MainSceneUIPlay.SetCompleteUIStep 3");
        Do("wait 0.5");
        Assert.Equal("125", Play.SceneGotGoldUI.text); // counted up to the total
        Do("MainSceneUIPlay.AdDoubleGold"); // no ad loaded: plain pay
        // SaveGold stores the single plain payment, and the header label shows the same 125.
        Do("MainSceneUIPlay.SaveGold");
        Assert.Equal(125, GoldValue.GetGlodValue());
        Assert.Equal("125", MainSceneUI.Instance.TextGlodValue.text);
        Assert.True(Play.CompleteNextScene.activeSelf);

        // ContinueGame loads the next level: the level label reads 2 and the complete panel
        // closes.
        Do("MainSceneUIPlay.ContinueGame");
        Assert.Equal("2", Play.TextLevel.text);
        Assert.False(Play.PanelComplete.activeSelf);
    }

    [Fact]
    public void Job19_GameOver_AdRevivesOrFadeReloadsTheLevel()
    {
        // The hero stands on stage 1 so the revive can be checked against that stage's InPoint.
        var stage = HeroOn(1);
        Do("MainSceneUI.GameOver Ouch");
        Do("wait 2.1");
        Assert.Contains("PanelGameOver/TextGameOver: \"Ouch\"", Host.Screen());
        Assert.True(Play.OverImageBlackScreen.gameObject.activeSelf); // fading out

        Do("MainSceneUIPlay.ReLive");
        // A true callback reports the ad finished: the hero returns to InPoint with the obstacle's
        // first collider off, play resumes and the play index stays 1, so nothing reloads.
        Do("IxrolorSDKMessage.FromAndroid true");
        Do("wait 1.3");
        Assert.False(Play.PanelGameOver.activeSelf);
        Assert.Equal(stage.InPoint.position, Hero.transform.position);
        Assert.False(stage.RelateObstacle.Colliders[0].enabled);
        Assert.True(Play.HeroGamePlaying);
        Assert.Equal(1, SceneCreater.Instance.currentPlayIndex);

        // GameOverNow skips the revive; the play index rising from 1 to 2 marks the reload.
        Do("MainSceneUIPlay.GameOverNow");
        Do("wait 1.3");
        Assert.Equal(2, SceneCreater.Instance.currentPlayIndex); // the same level again
    }

    [Fact]
    public void Job20_HeroSkill_BreaksTheObstacle_GaugeRunsDownOnce()
    {
        Skin(8);
        var stage = HeroOn(1);
        Do("MainSceneUI.SetUIState Play");
        Do("MainSceneUIPlay.UseHeroSkill");
        Do("wait 2.5");
        Assert.False(stage.RelateObstacle.gameObject.activeSelf);
        Assert.NotNull(stage.GetComponentInChildren<BreakEffect>());
        // At 2.5 s the cooldown fill is mid-run, between 0.4 and 0.6; by 5.1 s the button is
        // hidden.
        Assert.InRange(Play.ImageSkillCD.fillAmount, 0.4f, 0.6f);
        Do("wait 2.6");
        Assert.False(Play.SkillButton.activeSelf);

        // A second use after the gauge has run down changes nothing: the button stays hidden and
        // the fill stays 0.
        Do("MainSceneUIPlay.UseHeroSkill");
        Do("wait 0.5");
        Assert.False(Play.SkillButton.activeSelf);
        Assert.Equal(0, Play.ImageSkillCD.fillAmount);
    }

    [Fact]
    public void Job21_BossDuel_PointerAfterOneSecond_StopScores_BloodPips()
    {
        var war = Play.m_MainSceneUIPlayEndWar;
        Do("MainSceneUIPlayEndWar.StartEndWar");
        // At 0.9 s the blood panel is up but no pointer exists; by 1.1 s the pointer sits under
        // the hero's current stage and clicks are open.
        Do("wait 0.9");
        Assert.True(war.PanelBlood.activeSelf);
        Assert.Null(Live<BossEndWarObstacle>());
        Do("wait 0.2");
        var pointer = Live<BossEndWarObstacle>();
        Assert.True(MainSceneUIPlayEndWar.CanClick);
        Assert.Same(Hero.CurrentStageControl.transform, pointer.transform.parent);
        Do("wait 0.3");
        // Do returns the score as text, which must parse as an int within -2..2 at 1.4 s.
        Assert.InRange(int.Parse(Do("MainSceneUIPlayEndWar.GetCurrentScore")), -2, 2);
        Do("MainSceneUIPlayEndWar.PlayClick");
        // After PlayClick and UpdateBlood 3 -1 the first three boss pips stay on, the fourth goes
        // off and no hero pip is on.
        Do("MainSceneUIPlayEndWar.UpdateBlood 3 -1");
        Do("wait 1.1");
        // Compared with == rather than Assert.Null because Unity overloads == so a destroyed
        // object equals null while the C# reference remains.
        Assert.True(pointer == null);
        Assert.Equal(new[] { true, true, true, false }, war.BossBlood.Take(4).Select(b => b.activeSelf));
        Assert.DoesNotContain(war.HeroBlood, b => b.activeSelf);
        Do("MainSceneUIPlayEndWar.OverEndWar");
        Assert.False(war.PanelBlood.activeSelf);
    }

    [Fact]
    public void Job22_BossSkills_RunTheirTimedAttacks_AndRemoveThemselves()
    {
        var stage = Stage(1);
        var bat = Place<BossSkillBat>(stage);
        var wall = Place<BossSkillBatWall>(stage);
        var box = Place<BossSkillBox>(stage);
        var spikes = Place<BossSkillBoxObstacle>(stage);
        wall.WallOffset.gameObject.SetActive(false); // hidden until the attack
        Do("wait 0.1");
        // ObstacleMoveAction is a static delegate; invoking it with 1 sets every subscriber
        // moving.
        HeroControl.ObstacleMoveAction(1); // the ground moves
        // Timeline checked: by 1.5 s the wall shows, the box moves and the spikes' effect is gone;
        // by 4.4 s the bat hit moves and spikes and wall have turned; by 6.9 s bat, wall and
        // spikes are destroyed.
        Do("wait 1.4");
        Assert.True(wall.WallOffset.gameObject.activeSelf);
        Assert.True(box.TransformBox.GetComponent<StartMove>() != null);
        Assert.True(spikes.BossSkillBoxEffect == null);
        Do("wait 2.9");
        Assert.True(bat.BatHit.GetComponent<StartMove>() != null);
        Assert.NotEqual(0f, spikes.TransformObstacle.localEulerAngles.y);
        Assert.NotEqual(0f, wall.WallOffset.localEulerAngles.y);
        Do("wait 2.5");
        Assert.True(bat == null && wall == null && spikes == null);
        // The wall must also leave ObstacleMoveAction's invocation list, or the next invoke would
        // still call its destroyed handler.
        Assert.DoesNotContain(HeroControl.ObstacleMoveAction.GetInvocationList(), d => d.Target is BossSkillBatWall);
        Assert.True(box != null);
        // The box outlives the other three and is destroyed only once play stops.
        Do("MainSceneUI.GameOver Ouch"); // play stops
        Do("wait 1.1");
        Assert.True(box == null);
    }

    [Fact]
    public void Job23_Obstacles_ThemeSkins_GroundSpeed_BreakEffect()
    {
        // Level 2 then UpdateScene selects theme 2 for the stage, obstacle and automatic-material
        // skins.
        SceneCreater.CurrentSceneLevel = 2; // theme 2
        Hero.UpdateScene();
        var stage = Stage(1);
        var auto = Place<ObstacleAutoMaterial>(stage, (go, a) => Pieces(go, 2));
        Do("wait 0.1");
        var obstacle = stage.RelateObstacle;
        Assert.Equal("StageSkin2(Clone)", stage.GetComponentInChildren<StageSkin>().name);
        Assert.EndsWith("Skin2(Clone)", obstacle.ObstacleSkinElements[0].name);
        Assert.All(auto.GetComponentsInChildren<Renderer>(), r => Assert.Equal("ObstacleCommonSkin2", r.material.name));

        // Invoking with 0 stops the obstacles: the moving flag reads 0 and the gold obstacle's
        // animator speed drops to 0.
        HeroControl.ObstacleMoveAction(0);
        Assert.Equal(0, obstacle.ObstacleMoving);
        var gold = Object.FindObjectOfType<ObstacleGold>();
        Assert.Equal(0, gold.ObstacleAnimator[0].speed);

        // ObstacleCount is static, so it is captured first and the check stays relative to it.
        int count = StageControl.ObstacleCount;
        // CollideFly then DestroyObstacle hides the obstacle, adds a break effect and lowers the
        // count by exactly one; the obstacle object itself is destroyed by 5.1 s.
        stage.CollideFly();
        stage.DestroyObstacle();
        Assert.False(obstacle.gameObject.activeSelf);
        Assert.NotNull(stage.GetComponentInChildren<BreakEffect>());
        Assert.Equal(count - 1, StageControl.ObstacleCount);
        Do("wait 5.1");
        Assert.True(obstacle == null);
    }

    [Fact]
    public void Job24_PassedObstacles_PiecesFlyOrTurnGold_Once()
    {
        var stage = Stage(1);
        // Each component is handed its own two pieces as TransformParent.
        var fly = Place<ObstacleSuccess>(stage, (go, s) => s.TransformParent = Pieces(go, 2));
        var gold = Place<ObstacleSuccessFinger>(stage, (go, s) => s.TransformParent = Pieces(go, 2));
        Do("wait 0.5");
        // Before the hero arrives no piece has a Rigidbody and the finger shows.
        Assert.Empty(fly.GetComponentsInChildren<Rigidbody>());
        Assert.True(gold.TransformFinger.gameObject.activeSelf);

        // Moving the hero onto the stage's position sets off both effects.
        Hero.transform.position = stage.transform.position; // the hero reaches it
        Do("wait 0.5");
        // Each fly piece gets one Rigidbody holding exactly one added force, so the push happens
        // once.
        Assert.All(fly.GetComponentsInChildren<MeshRenderer>(), m => Assert.Single(m.GetComponent<Rigidbody>().addedForces));
        Assert.Equal(2, fly.GetComponentsInChildren<Rigidbody>().Length);
        Assert.False(gold.TransformFinger.gameObject.activeSelf);
        Assert.All(gold.TransformParent.GetComponentsInChildren<Renderer>(), r => Assert.Equal("ObstacleSuccessGold", r.material.name));
        Do("wait 0.6");
        // The gold pieces are removed 0.6 s later, leaving their parent empty.
        Assert.Equal(0, gold.TransformParent.childCount);

        stage.CollideFly();
        var effect = stage.GetComponentInChildren<BreakEffect>();
        Do("wait 0.1");
        // The break effect's pieces carry trigger colliders, and the effect is destroyed within 5
        // s.
        Assert.All(effect.GetComponentsInChildren<MeshRenderer>(), m => Assert.True(m.GetComponent<Collider>().isTrigger));
        Do("wait 5");
        Assert.True(effect == null);
    }
}
