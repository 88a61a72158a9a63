/*
 * Checks start-up and the main menu through the game's host: GameTest's constructor gives each
 * test a fresh start, commands go through Do, and assertions read live objects, saved files and
 * screen text. Tests that change http_proxy restore it in finally, and the assembly runs tests one
 * at a time, so such changes never overlap. Serve is a loopback HTTP server that Job05 reaches as
 * its proxy. Job04Tests derives from TestBase, so TimeCheck survives and the expiry check can
 * switch scenes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Xml;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 1-8: start-up, layout, level, expiry lock, web time, menu screens, gold purse, settings.
public class Jobs01To08Tests : GameTest
{
    // A new run of the game on the same data, behind the expiry check as GameTest starts it.
    [Fact]
    public void Job01_StartUp_CopiesOrKeepsLayout_BuildsLevel_ShowsPrepare()
    {
        string path = ReadSceneInfoXML.ScrenFilePathXML;
        Assert.Contains("vertion=\"v02b31\"", File.ReadAllText(path)); // copied on first run
        Assert.Contains("PanelPrepare/TextLevel: \"1\"", Host.Screen());
        // Three changes come before a second start: a marker on the layout, a frame rate of -1 and
        // 70 gold, so the checks after Restart show what start-up keeps or resets.
        File.AppendAllText(path, "<!--kept-->");
        Application.targetFrameRate = -1;
        GoldValue.AddGlodToChache(70);

        Restart();

        Assert.EndsWith("<!--kept-->", File.ReadAllText(path));
        Assert.Equal(60, Application.targetFrameRate);
        Assert.Equal(7, Object.FindObjectsOfType<StageControl>().Length); // start + 6 stages
        string screen = Host.Screen();
        Assert.Contains("PanelPrepare/TextGold: \"70\"", screen);
        Assert.Contains("PanelPrepare/TextLevel: \"1\"", screen);
    }

    [Fact]
    public void Job02_LayoutGenerator_WritesAllObstaclesAndRandomLevels()
    {
        // An empty reply means the command ran cleanly; a failing one replies with text starting
        // "Error:", as Job06 checks.
        Assert.Equal("", Do("CreatSceneXML.CreateXml"));

        var doc = new XmlDocument();
        doc.Load(ReadSceneInfoXML.ScrenFilePathXML);
        Assert.Equal("v02b31", doc.DocumentElement.GetAttribute("vertion"));
        int[] Obstacles(string level) => doc.SelectNodes($"//scenelevel[@level='{level}']//obstacle")
            .Cast<XmlElement>().Select(e => int.Parse(e.InnerText)).ToArray();
        Assert.Equal(Enumerable.Range(0, 230), Obstacles("-1"));
        var levels = doc.SelectNodes("//scenelevel/@level").Cast<XmlAttribute>().Select(a => a.Value);
        // Expected level order: -1, then 100 to 229, since Range(100, 130) yields 130 numbers
        // starting at 100.
        Assert.Equal(new[] { "-1" }.Concat(Enumerable.Range(100, 130).Select(i => i.ToString())), levels);
        foreach (int i in new[] { 100, 229 })
        {
            var o = Obstacles(i.ToString());
            // The expected count truncates i / 3.334 + 10: level 100 gives 39.99, so 39 obstacles;
            // level 229 gives 78.69, so 78.
            Assert.Equal((int)(i / 3.334f + 10), o.Length);
            Assert.All(o, x => Assert.InRange(x, 0, 229));
            Assert.True(o.Distinct().Count() > 5);
        }
    }

    [Fact]
    public void Job03_BuildLevel_StageChainObstaclesThemeAndBridges()
    {
        SceneCreater.CurrentSceneLevel = 4; // theme 2, obstacles 19, 6 (bridge), 7 (bridge), 20, 21, ...

        Assert.Equal("", Do("ReadSceneInfoXML.LoadCurrentLevel"));
        Do("wait 0.1");

        var stages = new List<StageControl>();
        for (var s = HeroControl.Instance.CurrentStageControl; s != null; s = s.NextStageControl) stages.Add(s);
        // Nine stages: the start, five with obstacles 19, 6, 7, 20 and 21, then three without;
        // only index 8 is the success stage.
        Assert.Equal(9, stages.Count);
        Assert.Equal(new[] { 8 }, Enumerable.Range(0, 9).Where(i => stages[i].SuccessStage()));
        // RelateObstacle is tested as a bool, as UnityEngine.Object allows, so a stage lacking one
        // maps to -1.
        Assert.Equal(new[] { -1, 19, 6, 7, 20, 21, -1, -1, -1 }, stages.Select(s => s.RelateObstacle ? s.RelateObstacle.ObstacleIndex : -1));
        Assert.StartsWith("Obstacle19Skin2", stages[1].RelateObstacle.ObstacleSkinElements[0].name);
        Assert.All(stages, s => Assert.StartsWith("StageSkin2", s.GetComponentInChildren<StageSkin>().name));
        // Only stages 2 and 3, holding bridge obstacles 6 and 7, have their first bridge-hiding
        // object inactive.
        Assert.Equal(new[] { 2, 3 }, Enumerable.Range(0, 9).Where(i => !stages[i].GetComponentInChildren<StageSkin>().GameObjectBridgeHide[0].activeSelf));
    }

    [Fact]
    public void Job05_WebTime_ParsesReplyThroughProxy_LogsNetworkError()
    {
        string old = Environment.GetEnvironmentVariable("http_proxy");
        TcpListener listener = null;
        try
        {
            // Offline: the request fails at once and its error is logged.
            Environment.SetEnvironmentVariable("http_proxy", null);
            // Log swaps Console.Out around the whole Restart, so the error written during start-up
            // is captured.
            Assert.Contains("Cannot connect to destination host", Log(Restart));

            // Online through a loopback stand-in of the time service, answering 2010-01-01 00:00 UTC.
            listener = Serve("200 OK", "0=1262304000000");
            // Started by hand, not through Restart, so no fixed half second runs; the loop below
            // runs frames only until the reply is stored.
            Host.Start();
            Object.Destroy(GameObject.Find("TimeCheck"));
            var field = typeof(NetworkTime).GetField("m_DateTime", BindingFlags.NonPublic | BindingFlags.Instance);
            // The Stopwatch measures real time, so a missing reply ends the loop after five
            // seconds instead of hanging the test.
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while ((DateTime)field.GetValue(Live<NetworkTime>()) == default && watch.Elapsed.TotalSeconds < 5) EngineHost.Frame();
            // The body's 1262304000000 is in milliseconds; the test expects it as 1262304000
            // seconds, in local time.
            Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1262304000).LocalDateTime, field.GetValue(Live<NetworkTime>()));
        }
        finally
        {
            listener?.Stop();
            Environment.SetEnvironmentVariable("http_proxy", old);
        }
    }

    // A loopback stand-in of the time service (the game reaches it as its http_proxy): every
    // request gets this reply.
    internal static TcpListener Serve(string status, string body)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // Serves connections one after another for as long as the task lives; disposing each
        // client closes it after its single reply.
        System.Threading.Tasks.Task.Run(() =>
        {
            while (true)
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    // Reads until the blank line that ends the headers or until the client closes;
                    // any body after the headers is not waited for.
                    var request = new StringBuilder();
                    var buffer = new byte[4096];
                    int n;
                    while (!request.ToString().Contains("\r\n\r\n") && (n = stream.Read(buffer, 0, buffer.Length)) > 0) request.Append(Encoding.ASCII.GetString(buffer, 0, n));
                    // Content-Length counts characters, which equals the byte count here because
                    // ASCII writes one byte per character.
                    byte[] reply = Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n{body}");
                    stream.Write(reply, 0, reply.Length);
                }
        });
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        return listener;
    }

    [Fact]
    public void Job06_MenuScreens_EachStateShowsItsPanels_UnknownNameThrows()
    {
        var ui = Live<MainSceneUI>();
        var panels = new[] { ui.PanelPrepare, ui.PanelPlay, ui.m_DayContinuousSignUI.gameObject, ui.PanelSkinShop,
            ui.PanelLottery, ui.PanelSetting, ui.PanelTask, ui.PanelSkinScene };
        // Shown panels per state, in UIState order.
        string[] shown = { "10000000", "01000000", "10100000", "00010000", "10001000", "10000100", "10000010", "00000001" };
        // Each state's value indexes shown, so the states are taken as 0 to 7; the third string,
        // 10100000, expects only the prepare and sign-in panels.
        foreach (UIState state in Enum.GetValues(typeof(UIState)))
        {
            Assert.Equal("", Do("MainSceneUI.SetUIState " + state));
            Assert.Equal(shown[(int)state], string.Concat(panels.Select(p => p.activeSelf ? "1" : "0")));
        }
        // Shop is not a UIState name, so the command fails and the reply carries the exception
        // type.
        Assert.StartsWith("Error: ArgumentException", Do("MainSceneUI.SetUIState Shop"));
    }

    [Fact]
    public void Job07_GoldPurse_TotalLabelAndAnimation()
    {
        var alert = Live<AlertDialog>();

        Do("MainSceneUI.AddGoldToCache 300");
        Do("MainSceneUI.AddGoldToCache -120");

        Assert.Equal(180, GoldValue.GetGlodValue());
        Assert.DoesNotContain("\"i180\"", File.ReadAllText(Path.Combine(DataPath, "PlayerPrefs.json"))); // kept encrypted
        Assert.Equal("180", Live<MainSceneUI>().TextGlodValue.text);
        Assert.True(alert.GoldAnimation.activeSelf);
        Do("wait 2");
        Assert.False(alert.GoldAnimation.activeSelf);
    }

    [Fact]
    public void Job08_Settings_FlipPersistTestViewEnergyAndEditor()
    {
        var ui = Live<MainSceneUI>();
        // TestView is static and outlives the test, so finally clears it even when an assertion
        // fails.
        try
        {
            Do("MainSceneUI.ChangeVoiceState");
            Do("MainSceneUI.ChangeVibrationState");
            Do("MainSceneUI.ChangeCameraView");
            Assert.True(Live<HeroControl>().GetComponent<AudioSource>().mute);
            Assert.Equal(LanguageProperty.CurrentLanguage[36], ui.TextCameraView.text);

            Do("MainSceneUI.ChangeTest"); // toggle off: test view on, level -1 with every obstacle
            Assert.True(ui.AddEnergButton.activeSelf);
            Assert.Equal(229, SceneCreater.Instance.stageCount);
            Do("MainSceneUI.SetUIState Play");
            Do("MainSceneUI.AddEnerg");
            // One AddEnerg press is expected to fill a quarter of the energy bar.
            Assert.Equal(0.25f, ui.m_MainSceneUIPlay.ImageEnergyValue.fillAmount);
            Assert.True(ui.m_MainSceneUIPlay.GameObjectEnergyValue.activeInHierarchy);
        }
        finally { MainSceneUI.TestView = false; }

        // A fresh start on the saved data shows that the three settings flipped above were kept.
        Restart();
        ui = Live<MainSceneUI>();
        Assert.False(ui.ToggleVoice.isOn);
        Assert.False(ui.ToggleVibration.isOn);
        Assert.Equal(LanguageProperty.CurrentLanguage[36], ui.TextCameraView.text);
        Do("MainSceneUI.SceneEditor");
        // The scene loads at the end of a frame, so frames run before CurrentScene is read.
        Do("wait 0.1");
        Assert.Equal("SceneEdit", EngineHost.CurrentScene);
    }
}

// The expiry check itself: started as the game starts, never passed.
public class Job04Tests : TestBase
{
    [Fact]
    public void Job04_ExpiryLock_LoadsLockOnTodaysDate()
    {
        string old = Environment.GetEnvironmentVariable("http_proxy");
        Environment.SetEnvironmentVariable("http_proxy", null); // offline: the device clock decides
        try
        {
            // Unlike GameTest, TimeCheck is left alive here, so the expiry check runs on the
            // device clock.
            Host.Start();
            EngineHost.Run(0.9f);
            Assert.Equal(Scenes.Main, EngineHost.CurrentScene);
            EngineHost.Run(0.6f);
            Assert.Equal("Lock", EngineHost.CurrentScene);
            Assert.NotNull(GameObject.Find("TimeCheck")); // kept across scenes
        }
        finally { Environment.SetEnvironmentVariable("http_proxy", old); }
    }
}
