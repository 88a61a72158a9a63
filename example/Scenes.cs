// The scenes and prefabs the engine would load, built in code; what they leave unset becomes a
// blank placeholder through the stand-in.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Main is the scene Host.Start starts; Edit is registered alongside it, and both names are
    /// keys handed to EngineHost.RegisterScene.
    /// </summary>
    public const string Main = "MainScene", Edit = "SceneEdit";
    /// <summary>
    /// Fixes the length of s_Obstacles and so of the array each ModelsHelp receives; slots run 0 to
    /// 225.
    /// </summary>
    public const int ObstacleSlots = 226;

    /// <summary>
    /// Filled by Register and cloned in BuildMain, so Register has to run before the main scene is
    /// built, or the Clone call there meets null.
    /// </summary>
    static GameObject[] s_Obstacles;

    /// <summary>
    /// Hands builder delegates to EngineHost rather than building the scenes here; only the
    /// obstacle slots are stored locally, as the objects EngineHost.Prefab returns.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene(Main, BuildMain);
        EngineHost.RegisterScene(Edit, BuildEdit);
        s_Obstacles = new GameObject[ObstacleSlots];
        for (int i = 0; i < ObstacleSlots; i++)
        {
            // A per-iteration copy: a lambda capturing i would share the one loop variable and, if
            // run after the loop, see 226 for every slot.
            int slot = i;
            s_Obstacles[i] = EngineHost.Prefab(() => Obstacle(slot));
        }
        EngineHost.RegisterPrefab("StageShell", StageShell);
        // name is declared inside the body, so each lambda keeps its own; the third registration
        // builds "StageSkin2".
        for (int i = 0; i < 5; i++)
        {
            string name = "StageSkin" + i;
            EngineHost.RegisterPrefab(name, () => StageSkin(name));
        }
        // The Pointer child is turned 180 degrees about Y before it becomes TransformPointer.
        EngineHost.RegisterPrefab("BossEndWarObstacle", () =>
        {
            var go = new GameObject("BossEndWarObstacle");
            var pointer = Obj("Pointer", go);
            pointer.transform.localEulerAngles = new Vector3(0, 180, 0);
            go.AddComponent<BossEndWarObstacle>().TransformPointer = pointer.transform;
            return go;
        });
        // Three MeshRenderer children, Piece0 to Piece2, under the BreakEffect component.
        EngineHost.RegisterPrefab("BreakEffect", () =>
        {
            var go = new GameObject("BreakEffect", typeof(BreakEffect));
            for (int i = 0; i < 3; i++) Add<MeshRenderer>("Piece" + i, go);
            return go;
        });
        EngineHost.RegisterPrefab("EditorButtonObstacle", () => new GameObject("EditorButtonObstacle", typeof(AddTexture)));
        EngineHost.RegisterPrefab("TextIndex", () => new GameObject("TextIndex", typeof(Text)));
        EngineHost.RegisterPrefab("ObstacleElement", () => new GameObject("ObstacleElement", typeof(ObstacleElement)));
    }

    // ModelsHelp's slot: slot 5 is the gold kind, 6 and 7 the bridges; every tenth from 5 animates.
    static GameObject Obstacle(int slot)
    {
        var go = new GameObject("Obstacle" + slot);
        // The cast holds only because ObstacleGold derives from Obstacle; slots 5, 15, 25 up to
        // 225 get the ObstacleGold component.
        var o = (Obstacle)go.AddComponent(slot % 10 == 5 ? typeof(ObstacleGold) : typeof(Obstacle));
        o.ObstacleIndex = slot;
        // The type looks at the exact slot, not at slot % 10: slot 5 is Gold, 6 and 7 are bridges,
        // while slot 15 has ObstacleGold but stays Normal and 16 stays Normal.
        o.m_ObastacleType = slot == 5 ? ObastacleType.Gold : slot == 6 ? ObastacleType.BridgeCanFly
            : slot == 7 ? ObastacleType.BridgeCantFly : ObastacleType.Normal;
        // One Skin child as the only skin parent, and one BoxCollider as the only collider.
        o.ObstacleSkinElementsParent = new[] { Obj("Skin", go) };
        o.Colliders = new Collider[] { go.AddComponent<BoxCollider>() };
        return go;
    }

    /// <summary>
    /// Stage points lie on the local z axis at 0, 5, 9 and 10; HeroControl.Revive puts the hero
    /// back at InPoint.
    /// </summary>
    static GameObject StageShell()
    {
        var go = new GameObject("StageShell");
        var s = go.AddComponent<StageControl>();
        s.InPoint = Point(go, "InPoint", 0);
        s.CenterPoint = Point(go, "CenterPoint", 5);
        s.OutPoint = Point(go, "OutPoint", 9);
        s.NextStagePoint = Point(go, "NextStagePoint", 10);
        return go;
    }

    static GameObject StageSkin(string name)
    {
        var go = new GameObject(name);
        var s = go.AddComponent<StageSkin>();
        // Both skin variants start inactive, both bridges active.
        s.GameObjectStageSkins = new[] { Obj("Variant0", go, false), Obj("Variant1", go, false) };
        s.GameObjectBridgeHide = new[] { Obj("Bridge0", go), Obj("Bridge1", go) };
        return go;
    }

    static void BuildMain()
    {
        var ads = Obj("Ads");
        // The one IxrolorSDKMessage is shared by GameAdsScript here and Test2 at the end, so both
        // talk to the same bridge.
        var sdk = ads.AddComponent<IxrolorSDKMessage>();
        ads.AddComponent<GameAdsScript>().m_IxrolorSDKMessage = sdk;
        var timeCheck = Obj("TimeCheck");
        timeCheck.AddComponent<GetTimeFromNetwork>();
        Obj("NetworkTime").AddComponent<NetworkTime>();

        var game = Obj("Game");
        game.AddComponent<CreatSceneXML>().DontDestroy = new[] { ads, timeCheck };
        game.AddComponent<SceneCreater>();
        game.AddComponent<SceneInit>();
        var models = game.AddComponent<ModelsHelp>();
        // Sets a non-public field by name; renaming GameObjectObstacles makes GetField return null
        // and SetValue throw. Clone gives this ModelsHelp its own array, though a shallow one
        // holding the same GameObjects.
        typeof(ModelsHelp).GetField("GameObjectObstacles", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(models, s_Obstacles.Clone());

        // The hero with its parts; the camera rides a pivot that CameraControl turns.
        var hero = Obj("Hero");
        var hc = hero.AddComponent<HeroControl>();
        hc.m_VoiceControl = hero.AddComponent<VoiceControl>();
        hc.m_HeroSkin = hero.AddComponent<HeroSkin>();
        hc.m_HeroSkillControl = hero.AddComponent<HeroSkillControl>();
        var pivot = Obj("CameraPivot", hero);
        // CameraControl turns the pivot, and the camera, as its child, turns with it.
        hc.m_CameraControl = pivot.AddComponent<CameraControl>();
        var cam = Obj("MainCamera", pivot);
        hc.CameraTransform = cam.transform;
        var tremble = cam.AddComponent<CameraTremble>();
        // CameraTremble gets the camera and the transform of its own object.
        tremble.m_Camera = cam.AddComponent<Camera>();
        tremble.m_Transform = cam.transform;
        cam.AddComponent<TCP2_CameraDepth>();
        cam.AddComponent<RadialBlurEffect2>();
        cam.AddComponent<SlowMotionEffect>();

        var canvas = Obj("Canvas");
        canvas.AddComponent<UpdateUIOffset>();
        var ui = canvas.AddComponent<MainSceneUI>();
        var prepare = ui.PanelPrepare = Obj("PanelPrepare", canvas);
        var play = ui.PanelPlay = Obj("PanelPlay", canvas);
        var shop = ui.PanelSkinShop = Obj("PanelSkinShop", canvas);
        var themes = ui.PanelSkinScene = Obj("PanelSkinScene", canvas);
        var lottery = ui.PanelLottery = Obj("PanelLottery", canvas);
        var setting = ui.PanelSetting = Obj("PanelSetting", canvas);
        var task = ui.PanelTask = Obj("PanelTask", canvas);
        ui.TextGlodValue = Add<Text>("TextGold", prepare);
        Add<Text>("TextTapToStart", prepare).gameObject.AddComponent<LanguageAutoSet>().LanguageIndex = 14;

        ui.TextCameraView = Add<Text>("TextCameraView", setting);
        ui.ToggleVoice = Add<Toggle>("ToggleVoice", setting);
        ui.ToggleVibration = Add<Toggle>("ToggleVibration", setting);
        ui.ToggleTest = Add<Toggle>("ToggleTest", setting);
        ui.SceneEditorButton = Add<Button>("ButtonSceneEditor", setting).gameObject;
        ui.AddEnergButton = Add<Button>("ButtonAddEnerg", play).gameObject;
        // Starts hidden, so Host.Screen lists nothing for it until something activates it.
        ui.AddEnergButton.SetActive(false);
        var language = setting.AddComponent<LanguageSetting>();
        // Only indexes 30 to 32 hold Texts here; the other thirty entries stay null.
        language.StaticTexts = new Text[33];
        language.StaticTexts[30] = Add<Text>("TextSetting", setting);
        language.StaticTexts[31] = Add<Text>("TextVoice", setting);
        language.StaticTexts[32] = Add<Text>("TextVibration", setting);
        language.StaticTextsOther = new[] { ui.TextCameraView };

        // The play screen's parts sit on the panels where they show.
        var pl = ui.m_MainSceneUIPlay = Add<MainSceneUIPlay>("Play", canvas);
        pl.m_MainSceneUIPlayEndWar = pl.gameObject.AddComponent<MainSceneUIPlayEndWar>();
        // Several objects share names, such as TextLevel under PanelPrepare and under PanelPlay;
        // Host.Screen tells them apart by path, e.g. "Canvas/PanelPrepare/TextLevel" and
        // "Canvas/PanelPlay/TextLevel".
        pl.TextLevelPrepare1 = Add<Text>("TextLevel", prepare);
        pl.TextLevelPrepare2 = Add<Text>("TextNextLevel", prepare);
        pl.TextSceneSkinName = Add<Text>("TextSceneName", prepare);
        pl.TextLevel = Add<Text>("TextLevel", play);
        pl.TextNextLevel = Add<Text>("TextNextLevel", play);
        pl.TextScore = Add<Text>("TextScore", play);
        pl.TextScoreAdd = Add<Text>("TextScoreAdd", play);
        pl.ImageSchedule = Add<Image>("ImageSchedule", play);
        // Energy starts inactive, so its ImageEnergyValue is not active in the hierarchy and
        // Host.Screen skips it until Energy is shown.
        pl.GameObjectEnergyValue = Obj("Energy", play, false);
        pl.ImageEnergyValue = Add<Image>("ImageEnergyValue", pl.GameObjectEnergyValue);
        // The gauge starts empty; HeroControl.AddEnerg raises it by 0.25 per press up to 1.
        pl.ImageEnergyValue.fillAmount = 0;
        pl.SkillButton = Add<Button>("ButtonSkill", play).gameObject;
        // HeroSkillControl's skill gauge reaches this through UpdateImageSkillCD, counting from 1
        // down to 0.
        pl.ImageSkillCD = Add<Image>("ImageSkillCD", pl.SkillButton);
        pl.RawImageSkill = Add<RawImage>("RawImageSkill", pl.SkillButton);
        // PanelComplete and PanelGameOver hang under the Play object, not under PanelPlay.
        var complete = pl.PanelComplete = Obj("PanelComplete", pl.gameObject);
        pl.SceneGotGoldUI = Add<Text>("TextGold", complete);
        pl.HeroPropertyEarnings = Add<Text>("TextEarnings", complete);
        pl.TextScoreComplete = Add<Text>("TextScore", complete);
        // Three steps of the completion panel; only the day-assignment step carries a component.
        pl.CompleteDayAssignment = Obj("StepDayAssignment", complete);
        pl.m_DayAssignmentUI = Add<DayAssignmentUI>("DayAssignment", pl.CompleteDayAssignment);
        pl.CompleteDoubleAward = Obj("StepDoubleAward", complete);
        pl.CompleteNextScene = Obj("StepNextScene", complete);
        var over = pl.PanelGameOver = Obj("PanelGameOver", pl.gameObject);
        pl.TextGameOverValue = Add<Text>("TextGameOver", over);
        pl.OverRelive = Obj("Relive", over);
        pl.OverImageDeadingUI = Add<Image>("ImageReliveTime", pl.OverRelive);
        pl.ButtonNoThanks = Add<Button>("ButtonNoThanks", pl.OverRelive).gameObject;

        // DayBackground index i holds the object "Day" + (i + 1), so index 0 is Day1 and index 6
        // is Day7.
        var sign = ui.m_DayContinuousSignUI = Add<DayContinuousSignUI>("PanelDayAward", canvas);
        sign.GameObjectTimeClock = Obj("TimeClock", sign.gameObject);
        sign.TextNextRecordTime = Add<Text>("TextNextTime", sign.GameObjectTimeClock);
        sign.DayBackground = new Image[7];
        for (int i = 0; i < 7; i++) sign.DayBackground[i] = Add<Image>("Day" + (i + 1), sign.gameObject);

        var lot = ui.m_DayLotteryUI = Add<DayLotteryUI>("Lottery", lottery);
        lot.GameObjectTimeClock = Obj("TimeClock", lot.gameObject);
        lot.TextTimeClock = Add<Text>("TextTime", lot.GameObjectTimeClock);

        var missions = ui.m_MissionsControl = Add<MissionsControl>("Missions", task);
        missions.GameObjectMissions = Obj("MissionsList", missions.gameObject);
        missions.m_MissionsUI = missions.GameObjectMissions.AddComponent<MissionsUI>();
        missions.GameObjectDayTask = Obj("DayTask", missions.gameObject);
        // A second DayAssignmentUI, separate from the one under StepDayAssignment.
        missions.m_DayAssignmentUI = missions.GameObjectDayTask.AddComponent<DayAssignmentUI>();

        // The shop's skin buttons carry their skin by position.
        var skinShop = ui.m_SkinShop = Add<SkinShop>("SkinShop", shop);
        skinShop.ButtonBuy = Add<Button>("ButtonBuy", shop);
        skinShop.TextSkinPrice = Add<Text>("TextPrice", skinShop.ButtonBuy.gameObject);
        skinShop.m_SkinShopHeroPropertyUI = Add<SkinShopHeroPropertyUI>("HeroProperty", shop);
        var list = Obj("SkinList", shop);
        list.AddComponent<SkinShopScrollbar>();
        // Sixteen buttons, one per entry of HeroPropertys.HeroPropertyStore; button i carries
        // SkinIndex i and is named "Skin" + i.
        skinShop.HSSBS = new HeroSkinSelectButtonState[16];
        for (int i = 0; i < 16; i++)
        {
            skinShop.HSSBS[i] = Add<HeroSkinSelectButtonState>("Skin" + i, list);
            skinShop.HSSBS[i].SkinIndex = i;
        }

        ui.m_SkinScene = Add<SkinScene>("SkinScene", themes);
        var pages = Obj("ScenePages", themes);
        pages.AddComponent<ScrollRect>();
        // Five pages, the same count as the StageSkin prefabs registered in Register.
        pages.AddComponent<UICenterOnChild>().pageCount = 5;

        // Pop-ups: each text sits in the part that shows it.
        var alert = Add<AlertDialog>("Alert", canvas);
        alert.PanelSkin = Obj("PanelSkin", alert.gameObject);
        alert.TextSkinName = Add<Text>("TextSkinName", alert.PanelSkin);
        alert.RawImageSkin = Add<RawImage>("RawImageSkin", alert.PanelSkin);
        alert.PanelSmallText = Obj("PanelSmallText", alert.gameObject);
        alert.TextSmall = Add<Text>("TextSmall", alert.PanelSmallText);
        // PanelUpText keeps the local origin Obj leaves it, and AlertDialog takes its start
        // position for the rising "+N" from there.
        alert.PanelUpText = Obj("PanelUpText", alert.gameObject);
        alert.TextUp = Add<Text>("TextUp", alert.PanelUpText);
        alert.UpGoldIcon = Obj("GoldIcon", alert.PanelUpText);

        // The test panel reuses the same SDK bridge as GameAdsScript.
        Add<Test2>("PanelTest", canvas).m_IxrolorSDKMessage = sdk;
    }

    /// <summary>
    /// The editor scene holds only a canvas with the SceneEditor and the obstacle-button builder.
    /// </summary>
    static void BuildEdit()
    {
        var canvas = Obj("Canvas");
        canvas.AddComponent<SceneEditor>();
        Add<CreatObstacleElement>("ObstacleButtons", canvas);
    }

    /// <summary>
    /// SetParent with worldPositionStays false keeps the default local transform, so a child sits
    /// on its parent's origin; an inactive object hides its whole subtree from Host.Screen.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Always makes a new child, so two calls with one name give two siblings of that name.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// x and y stay 0; only z places the point along the stage.
    /// </summary>
    static Transform Point(GameObject stage, string name, float z)
    {
        var t = Obj(name, stage).transform;
        t.localPosition = new Vector3(0, 0, z);
        return t;
    }
}
