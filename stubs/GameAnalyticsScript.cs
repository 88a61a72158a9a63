// Stand-in for GameAnalyticsScript, the analytics service: each event is logged.
using UnityEngine;

public static class GameAnalyticsScript
{
    static void Event(string text) { Debug.Log("Analytics: " + text); }
    public static void InstallAPP() { Event("InstallAPP"); }
    public static void FirstStart() { Event("FirstStart"); }
    public static void FailLevel(int level) { Event("FailLevel " + level); }
    public static void UserEarnedReward(int position) { Event("UserEarnedReward " + position); }
    public static void UseSkin(int skin) { Event("UseSkin " + skin); }
}
