using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

// Starts the game as the host example does, behind the expiry check: its object is destroyed
// before game time runs, then the start-up builds the level.
public abstract class GameTest : TestBase
{
    protected GameTest()
    {
        MainSceneUI.TestView = false;
        HeroControl.ObstacleMoveAction = null;
        Restart();
    }

    internal static void Restart()
    {
        Host.Start();
        Object.Destroy(GameObject.Find("TimeCheck"));
        EngineHost.Run(0.5f);
    }

    protected static string Do(string line) => Host.Execute(line);

    protected static T Live<T>() where T : Object => Object.FindObjectOfType<T>();

    // Stage n of the built level (0 is the start stage).
    protected static StageControl Stage(int n)
    {
        var s = HeroControl.Instance.CurrentStageControl;
        while (n-- > 0) s = s.NextStageControl;
        return s;
    }

    // What the calls log (Debug and the Android bridge write lines to standard output).
    protected static string Log(Action a)
    {
        var old = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        try { a(); } finally { Console.SetOut(old); }
        return w.ToString();
    }
}
