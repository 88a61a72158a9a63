/*
 * Checks the camera's drag turn, view tween and field-of-view kick, the image effects, rewarded-ad
 * and test-panel calls to the platform bridge, the level editor's saved layout, the paged skin
 * scroll, the skin list scrollbar and the notch check. Input arrives as single-frame touches or
 * axis values set on EngineHost, bridge calls are read from captured log text, and the editor's
 * result is read back from the XML file it saves.
 */
using System.Linq;
using System.Xml;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class Jobs25To32Tests : JobsBTest
{
    /// <summary>
    /// One moved touch exists for exactly one frame and is cleared after, so later frames see no
    /// touch; y picks the screen half and dx is the horizontal delta.
    /// </summary>
    static void Drag(float x, float y, float dx)
    {
        EngineHost.Touches.Add(new Touch { phase = TouchPhase.Moved, position = new Vector2(x, y), deltaPosition = new Vector2(dx, 0) });
        EngineHost.Frame();
        EngineHost.Touches.Clear();
    }

    [Fact]
    public void Job25_Camera_DragYaw_ViewTween_FovKick_DepthFlag()
    {
        var pivot = Hero.m_CameraControl.transform;
        Do("MainSceneUI.SetUIState SkinShop"); // drag control on, front view
        Drag(500, 1500, 30);
        Drag(500, 400, 30); // lower half: no turn
        // One 30-pixel drag in the upper half leaves the pivot at 210 degrees; the lower-half drag
        // adds nothing.
        Assert.Equal(210f, pivot.localEulerAngles.y, 3);
        // The back view tweens the yaw to 0 within 0.5 s.
        Do("CameraControl.SetCameraViewBack");
        Do("wait 0.5");
        Assert.Equal(0f, pivot.localEulerAngles.y, 3);

        var cam = Live<CameraTremble>();
        cam.Init();
        cam.Tremble();
        Do("wait 0.1");
        // At 0.1 s the field of view is mid-kick, within 60..71; by 1.1 s it has settled at 62.
        Assert.InRange(cam.m_Camera.fieldOfView, 60, 71);
        Do("wait 1");
        Assert.Equal(62f, cam.m_Camera.fieldOfView);
        Assert.True(cam.m_Transform.localEulerAngles.x > 5); // view A pitches with the kick
        // Masking with Depth checks only that flag, whatever other depth texture modes are set.
        Assert.Equal(DepthTextureMode.Depth, cam.m_Camera.depthTextureMode & DepthTextureMode.Depth);
    }

    [Fact]
    public void Job26_ImageEffects_BlurRampsAndDisables_OffsetCycles()
    {
        var blur = Live<RadialBlurEffect2>();
        // Starting ramps the factor up: 0.005..0.02 at 0.05 s, then 0.025 in the material with a
        // lerp factor of 2 by 0.15 s.
        blur.StarMotionBlur(false);
        Do("wait 0.05");
        Assert.InRange(blur.blurFactor, 0.005f, 0.02f);
        Do("wait 0.1");
        Assert.Equal(0.025f, blur._Material.GetFloat("_BlurFactor"));
        Assert.Equal(2f, blur._Material.GetFloat("_LerpFactor"));
        // Stopping ramps down: still enabled at 0.05 s, disabled with the factor at 0 by 0.15 s.
        blur.StopMotionBlur(false);
        Do("wait 0.05");
        Assert.True(blur.enabled);
        Do("wait 0.1");
        Assert.False(blur.enabled);
        Assert.Equal(0f, blur.blurFactor);

        var slow = Live<SlowMotionEffect>();
        // Select is deferred, so the twelve frames run only when the assert enumerates the ordered
        // sequence.
        var seen = Enumerable.Range(0, 12).Select(_ => { EngineHost.Frame(); return slow.m_Material.GetTextureOffset("_MainTex"); });
        // Across twelve frames the offset must visit exactly the four points with 0 or 0.5 on each
        // axis, sorted by y then x before comparing.
        Assert.Equal(new[] { new Vector2(0, 0), new Vector2(0.5f, 0), new Vector2(0, 0.5f), new Vector2(0.5f, 0.5f) }, seen.Distinct().OrderBy(v => v.y).ThenBy(v => v.x));
    }

    [Fact]
    public void Job27_RewardedAd_ReachesBridge_PaysAndCountsOnce()
    {
        DayAssignmentTimeClock.DayAssignmentObstacle = 60; // a finished task: 100
        var task = MainSceneUI.Instance.m_MissionsControl.m_DayAssignmentUI;
        task.UpdateValue();
        // Log returns the text written while the action ran, here the bridge call for the rewarded
        // ad.
        string log = Log(task.AdFreeLottery);
        Assert.Contains("com.message.lymessage.CustomActivity.ShowRewadAD(DayTask)", log);
        // Two callbacks still leave 200 gold and an ad count of 1, so the second changes nothing.
        Do("IxrolorSDKMessage.FromAndroid true");
        Do("IxrolorSDKMessage.FromAndroid true");
        Assert.Equal(200, GoldValue.GetGlodValue());
        Assert.Equal(1, PlayerPrefs.GetInt(KeyValue.DayTask_ADCount));
        Assert.True(DayAssignmentTimeClock.GotDAObstacle);
    }

    [Fact]
    public void Job28_AdTestPanel_CallsBridge_ShowsLoadedFlag()
    {
        string log = Log(() =>
        {
            Do("Test2.Button1");
            Do("Test2.Button2");
            Do("Test2.Button4");
            Do("Test2.Button5");
        });
        Assert.Contains("CustomActivity.AdInit()", log);
        Assert.Contains("CustomActivity.PlaySplashAD()", log);
        Assert.Contains("com.message.lymessage.sdk.Message.showToast(unityim22)", log);
        Assert.Contains("com.message.lymessage.CustomActivity.showToast(unityim22)", log);
        // After these calls the panel's label reads False.
        Assert.Equal("False", Live<Test2>().textaa.text);
    }

    static int[] SavedLevel1()
    {
        var doc = new XmlDocument();
        // Reads the file the editor writes, so the assert sees what was saved rather than the
        // scene.
        doc.Load(ReadSceneInfoXML.ScrenFilePathXML);
        var length = doc.SelectSingleNode("/sceneroot/scenelevel[@level='1']/scenelength");
        // The length attribute must equal the number of entries under it.
        Assert.Equal(length.ChildNodes.Count.ToString(), ((XmlElement)length).GetAttribute("length"));
        return length.ChildNodes.Cast<XmlNode>().Select(n => int.Parse(n.InnerText)).ToArray();
    }

    /// <summary>
    /// Finds the palette button with that obstacle index and adds that obstacle.
    /// </summary>
    static void Pick(int obstacle) => Object.FindObjectsOfType<AddTexture>().First(b => b.Index == obstacle).AddOneObstacle();

    /// <summary>
    /// row + "" turns the number into text so the row is found by its shown index.
    /// </summary>
    static void PickRow(int row) => Object.FindObjectsOfType<ObstacleElement>().First(r => r.TextObstacleIndex.text == row + "").ResetObstacle();

    [Fact]
    public void Job29_LevelEditor_ReplacesOrAppends_EscapeCancels_Saves()
    {
        Do("MainSceneUI.SceneEditor");
        Do("wait 0.1");
        Assert.Equal("SceneEdit", EngineHost.CurrentScene);
        Assert.Equal(229, Object.FindObjectsOfType<AddTexture>().Length);
        Assert.Equal(6, Object.FindObjectsOfType<ObstacleElement>().Length);

        PickRow(2);
        // With row 2 selected, picking 40 replaces the second entry.
        Pick(40);
        Do("wait 0.1");
        Assert.Equal(new[] { 1, 40, 6, 2, 7, 3 }, SavedLevel1());
        PickRow(1);
        // Escape drops the row 1 selection, so picking 9 appends a seventh entry whose row,
        // labelled 7, shows 9.
        Do("key Escape");
        Do("wait 0.1");
        Pick(9);
        Do("wait 0.1");
        Assert.Equal(new[] { 1, 40, 6, 2, 7, 3, 9 }, SavedLevel1());
        Assert.Equal("9", Object.FindObjectsOfType<ObstacleElement>().Single(r => r.TextObstacleIndex.text == "7").TextObstacleName.text);
    }

    [Fact]
    public void Job30_PagedScroll_SnapsToNearest_FlickAndButtonMoveOnePage()
    {
        Do("MainSceneUI.SetUIState SkinScene");
        var pages = Live<UICenterOnChild>();
        var rect = pages.GetComponent<ScrollRect>();
        // Pages sit at steps of 0.25, page i at i × 0.25; a slow drag to 0.3 snaps to the nearest,
        // 0.25.
        rect.horizontalNormalizedPosition = 0.3f; // dragged there slowly
        pages.OnBeginDrag(new PointerEventData());
        Do("wait 0.5");
        pages.OnEndDrag(new PointerEventData());
        Do("wait 1");
        Assert.Equal(0.25f, rect.horizontalNormalizedPosition, 3);

        pages.OnBeginDrag(new PointerEventData());
        // A Mouse X of -10 during the drag counts as a flick: from page 1 it moves to page 2, and
        // ToRight then reaches page 3 at 0.75.
        EngineHost.Axes["Mouse X"] = -10; // a quick flick left
        Do("wait 0.1");
        EngineHost.Axes.Clear();
        pages.OnEndDrag(new PointerEventData());
        Assert.Equal(2, pages.GetCurrentPageIndex());
        Do("UICenterOnChild.ToRight");
        Do("wait 1");
        Assert.Equal(0.75f, rect.horizontalNormalizedPosition, 3);
    }

    [Fact]
    public void Job31_SkinListScrollBar_LowerHalfDragMovesBar()
    {
        Do("MainSceneUI.SetUIState SkinShop");
        var bar = Live<SkinShopScrollbar>().sll;
        bar.value = 0.5f;
        // With Mouse Y at 5, an upper-half drag is left to the camera; a lower-half drag moves the
        // bar from 0.5 to 0.4.
        EngineHost.Axes["Mouse Y"] = 5;
        Drag(500, 1500, 0); // upper half: the camera's
        Assert.Equal(0.5f, bar.value);
        Drag(500, 400, 0);
        Assert.Equal(0.4f, bar.value, 4);
    }

    [Fact]
    public void Job32_NotchCheck_iPhoneXOnIOS11()
    {
        // The notch command answers with text, so the result is compared with "True".
        Assert.Equal("True", Notch("iPhone10,3", "iOS 11.2.1"));
    }
}
