/*
 * Keeps persistent progress for five mission lines, A to E, in PlayerPrefs. Each line has a loop
 * counter, a completion counter and a target computed from the loop. The completion target is (2
 * << loop) times a per-line factor, so it doubles with every loop step. Each increment method
 * stores the new value only while it stays within its cap: the loop stops at 6 and the completion
 * count stops at the current target. Nothing is cached, so every getter reads PlayerPrefs again
 * and a changed loop changes the target at once.
 */
using UnityEngine;

/// <summary>
/// 任务数量
/// </summary>
public static class MissionsData
{
    /// <summary>
    /// A线路进入的轮次
    /// </summary>
    public static int Missions_A_Loop
    {
        // The key defaults to 0, so a fresh install starts on loop 0.
        get { return PlayerPrefs.GetInt("Missions_A_Loop",0); }
    }
    public static void Missions_A_AddLoop()
    {
        int x = Missions_A_Loop;
        x++;
        // The stored loop never exceeds 6. Once it reaches 6, further calls write nothing. This
        // also keeps 2 << loop at 128 or below in every NeedCount getter.
        if(x<=6)
        {
            PlayerPrefs.SetInt("Missions_A_Loop", x);
        }
    }
    /// <summary>
    /// A线路完成数量相当于NowScene
    /// </summary>
    public static int Missions_A_CompleteCount
    {
        get { return PlayerPrefs.GetInt("Missions_A_CompleteCount",0); }
    }
    public static void Missions_A_AddCompleteCount()
    {
        int x = Missions_A_CompleteCount;
        x++;
        // The count saturates at the target. With loop 0 the target is 200, so the 201st call
        // writes nothing. Raising the loop raises the target, so a saturated count can grow again
        // without being cleared first.
        if(x <= Missions_A_NeedCount)
        {
            PlayerPrefs.SetInt("Missions_A_CompleteCount", x);
        }
    }
    /// <summary>
    /// Only the completion count is reset here; the loop counter is left as it is.
    /// </summary>
    public static void Missions_A_ClearCompleteCount()
    {
        PlayerPrefs.SetInt("Missions_A_CompleteCount", 0);
    }
    /// <summary>
    /// A线路完成总共数量
    /// </summary>
    public static int Missions_A_NeedCount
    {
        // The target is 2^(loop+1) * 100. Loop 0 gives 2 * 100 = 200, loop 1 gives 400, and loop 6
        // gives 128 * 100 = 12800.
        get { return (2<<Missions_A_Loop)*100; }
    }

    /// <summary>
    /// B线路进入的轮次
    /// </summary>
    public static int Missions_B_Loop
    {
        get { return PlayerPrefs.GetInt("Missions_B_Loop", 0); }
    }
    public static void Missions_B_AddLoop()
    {
        int x = Missions_B_Loop;
        x++;
        if (x <= 6)
        {
            PlayerPrefs.SetInt("Missions_B_Loop", x);
        }
    }
    /// <summary>
    /// B线路完成数量相当于NowScene
    /// </summary>
    public static int Missions_B_CompleteCount
    {
        get { return PlayerPrefs.GetInt("Missions_B_CompleteCount", 0); }
    }
    public static void Missions_B_AddCompleteCount()
    {
        int x = Missions_B_CompleteCount;
        x++;
        if (x <= Missions_B_NeedCount)
        {
            PlayerPrefs.SetInt("Missions_B_CompleteCount", x);
        }
    }
    public static void Missions_B_ClearCompleteCount()
    {
        PlayerPrefs.SetInt("Missions_B_CompleteCount", 0);
    }
    /// <summary>
    /// B线路完成总共数量
    /// </summary>
    public static int Missions_B_NeedCount
    {
        get {
            // The result is always a whole number, because 2 << loop is even and even times 7.5
            // has no fraction. Loop 0 gives 2 * 7.5 = 15, loop 1 gives 4 * 7.5 = 30, and loop 6
            // gives 960.
            return (int)((2 << Missions_B_Loop) * 7.5f); }
    }


    /// <summary>
    /// C线路进入的轮次
    /// </summary>
    public static int Missions_C_Loop
    {
        get { return PlayerPrefs.GetInt("Missions_C_Loop", 0); }
    }
    public static void Missions_C_AddLoop()
    {
        int x = Missions_C_Loop;
        x++;
        if (x <= 6)
        {
            PlayerPrefs.SetInt("Missions_C_Loop", x);
        }
    }
    /// <summary>
    /// C线路完成数量相当于NowScene
    /// </summary>
    public static int Missions_C_CompleteCount
    {
        get { return PlayerPrefs.GetInt("Missions_C_CompleteCount", 0); }
    }
    public static void Missions_C_AddCompleteCount()
    {
        int x = Missions_C_CompleteCount;
        x++;
        if (x <= Missions_C_NeedCount)
        {
            PlayerPrefs.SetInt("Missions_C_CompleteCount", x);
        }
    }
    public static void Missions_C_ClearCompleteCount()
    {
        PlayerPrefs.SetInt("Missions_C_CompleteCount", 0);
    }
    /// <summary>
    /// C线路完成总共数量
    /// </summary>
    public static int Missions_C_NeedCount
    {
        // Loop 0 gives 2 * 5 = 10 and loop 6 gives 640.
        get { return (2 << Missions_C_Loop) * 5; }
    }

    /// <summary>
    /// D线路进入的轮次
    /// </summary>
    public static int Missions_D_Loop
    {
        get { return PlayerPrefs.GetInt("Missions_D_Loop", 0); }
    }
    public static void Missions_D_AddLoop()
    {
        int x = Missions_D_Loop;
        x++;
        if (x <= 6)
        {
            PlayerPrefs.SetInt("Missions_D_Loop", x);
        }
    }
    /// <summary>
    /// D线路完成数量相当于NowScene
    /// </summary>
    public static int Missions_D_CompleteCount
    {
        get { return PlayerPrefs.GetInt("Missions_D_CompleteCount", 0); }
    }
    public static void Missions_D_AddCompleteCount()
    {
        int x = Missions_D_CompleteCount;
        x++;
        if (x <= Missions_D_NeedCount)
        {
            PlayerPrefs.SetInt("Missions_D_CompleteCount", x);
        }
    }
    public static void Missions_D_ClearCompleteCount()
    {
        PlayerPrefs.SetInt("Missions_D_CompleteCount", 0);
    }
    /// <summary>
    /// D线路完成总共数量
    /// </summary>
    public static int Missions_D_NeedCount
    {
        // Uses the same formula as line C: 10 at loop 0, doubling per loop up to 640.
        get { return (2 << Missions_D_Loop) * 5; }
    }


    /// <summary>
    /// E线路进入的轮次
    /// </summary>
    public static int Missions_E_Loop
    {
        get { return PlayerPrefs.GetInt("Missions_E_Loop", 0); }
    }
    public static void Missions_E_AddLoop()
    {
        int x = Missions_E_Loop;
        x++;
        if (x <= 6)
        {
            PlayerPrefs.SetInt("Missions_E_Loop", x);
        }
    }
    /// <summary>
    /// E线路完成数量相当于NowScene
    /// </summary>
    public static int Missions_E_CompleteCount
    {
        get { return PlayerPrefs.GetInt("Missions_E_CompleteCount", 0); }
    }
    public static void Missions_E_AddCompleteCount()
    {
        int x = Missions_E_CompleteCount;
        x++;
        if (x <= Missions_E_NeedCount)
        {
            PlayerPrefs.SetInt("Missions_E_CompleteCount", x);
        }
    }
    public static void Missions_E_ClearCompleteCount()
    {
        PlayerPrefs.SetInt("Missions_E_CompleteCount", 0);
    }
    /// <summary>
    /// E线路完成总共数量
    /// </summary>
    public static int Missions_E_NeedCount
    {
        // Even times 2.5 is always a multiple of 5, so the cast drops nothing. Loop 0 gives 5,
        // loop 1 gives 10, and loop 6 gives 320.
        get { return (int)((2 << Missions_E_Loop) * 2.5f); }
    }
}
