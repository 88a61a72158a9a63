/*
 * Holds the Chinese and English UI string tables, keyed by the same integers from 0 to 78. It
 * returns whichever table matches Language.CurrentLanguage, along with a font loaded from
 * Resources to match it. Callers such as LanguageSetting and LanguageAutoSet index a table
 * directly by an integer. A key missing from the table throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageProperty : MonoBehaviour {

    /// <summary>
    /// Loaded lazily by FontUse and kept for the rest of the session.
    /// </summary>
    static Font _fontUse;


    /// <summary>
    /// Each key has the same meaning in LanguageEN. A new string needs the same key added to both
    /// tables, or one language throws on lookup.
    /// </summary>
    public static Dictionary<int, string> LanguageCN = new Dictionary<int, string>() {
        { 0, ""},
        { 1, "每日任务"},
        { 2, "跳过60个障碍物"},
        { 3, "触发8次慢动作 "},
        { 4, "原地复活5次"},
        { 5, "未完成"},
        { 6, "关闭"},
        { 7, "获得了"},
        { 8, "×3倍"},
        { 9, "不，谢谢"},
        { 10, "点击屏幕继续"},
        { 11, "已完成"},
        { 12, "原地复活"},
        { 13, "漂浮岛"},
        { 14, "点击开始"},
        { 15, "抽奖"},
        { 16, "商店"},
        { 17, "成就" },
        { 18, "幸运大转盘"},
        { 19, "免费"},
        { 20, "开始"},
        { 21, "购买"},
        { 22, "皮肤" },
        { 23, "金币" },
        { 24, "关后开发" },
        { 25, "游刃有余" },
        { 26, "绝世高手" },
        { 27, "技术玩家" },
        { 28, "最终奖励" },
        { 29, "无可领取" },
        { 30, "设置" },
        { 31, "音效" },
        { 32, "震动" },
        { 33, "升级" },
        { 34, "移除广告" },
        { 35, "恢复购买" },
        { 36, "B视角" },
        { 37, "A视角" },
        { 38, "第一天" },
        { 39, "第二天" },
        { 40, "第三天" },
        { 41, "第四天" },
        { 42, "第五天" },
        { 43, "第六天" },
        { 44, "第七天" },
        { 45, "距下一次奖励时间" },
        { 46, "澄澈冰川"},
        { 47, "无界沙漠"},
        { 48, "惊险吊桥"},
        { 49, "签到"},
        { 50, "领取"},
        { 51, "双倍"},
        { 52, "视角"},
        { 53, "近"},
        { 54, "远"},
        { 55, "未完成"},
        { 56, "可领取"},
        { 57, "已领取"},
        { 58, "领取"},
        { 59, "距离下次免费还要"},
        { 60, "你还未获取这个皮肤"},
        { 61, "没有皮肤可购买"},
        { 62, "总得分"},
        { 63, "×2倍"},
        { 64, "过关啦"},
        { 65, "领取"},
        { 66, "看广告"},
        { 67, "角色皮肤收益"},
        { 68, "10关后开放"},
        { 69, "20关后开放"},
        { 70, "30关后开放"},
        { 71, "40关后开放"},
        { 72, "属性"},
        { 73, "能量"},
        { 74, "速度"},
        { 75, "收益"},
        { 76, "50关后开放"},
        { 77, "限定\n皮肤"},
        { 78, "微型世界"},
    };

    /// <summary>
    /// Same keys as LanguageCN, so a caller's index gets the matching text in either language.
    /// </summary>
    public static Dictionary<int, string> LanguageEN = new Dictionary<int, string>() {
        { 0, ""},
        { 1, "Daily Missions"},
        { 2, "Skip obstacles"},
        { 3, "Slow motions"},
        { 4, "AD Relive"},
        { 5, "Unfinished"},
        { 6, "Close"},
        { 7, "Get"},
        { 8, "×3 times"},
        { 9, "No,thanks"},
        { 10, "Tap to continue"},
        { 11, "Completed"},
        { 12, "Continue"},
        { 13, "Floating Island"},
        { 14, "Tap to start"},
        { 15, "Lottery"},
        { 16, "Store"},
        { 17, "Missions" },
        { 18, "Turntable"},
        { 19, "Free"},
        { 20, "Start"},
        { 21, "Buy"},
        { 22, "Skin" },
        { 23, "Gold coins" },
        { 24, "Need Level" },
        { 25, "Adept" },
        { 26, "Peerless master" },
        { 27, "Technical master" },
        { 28, "Ultimate reward" },
        { 29, "Nothing to collect" },
        { 30, "Setting" },
        { 31, "Sound" },
        { 32, "Vibrate" },
        { 33, "Upgrade" },
        { 34, "Remove ADS" },
        { 35, "Resume purchase" },
        { 36, "B Perspective" },
        { 37, "A Perspective" },
        { 38, "DAY1" },
        { 39, "DAY2" },
        { 40, "DAY3" },
        { 41, "DAY4" },
        { 42, "DAY5" },
        { 43, "DAY6" },
        { 44, "DAY7" },
        { 45, "The next reward time" },
        { 46, "Clear Glacier"},
        { 47, "Endless Desert"},
        { 48, "Suspension Bridge" },
        { 49, "CHECK IN" },
        { 50, "Receive" },
        { 51, "Double" },
        { 52, "View" },
        { 53, "Near" },
        { 54, "Far" },
        { 55, "Incomplete" },
        { 56, "Receive" },
        { 57, "Received" },
        { 58, "Receive" },
        { 59, "The next reward time" },
        { 60, "You haven't got the skin yet" },
        { 61, "No purchase" },
        { 62, "SCORE" },
        { 63, "Claim ×2" },
        { 64, "Complete" },
        { 65, "Claim" },
        { 66, "WATCH AD" },
        { 67, "Skin benefits" },
        { 68, "Need Level 10" },
        { 69, "Need Level 20" },
        { 70, "Need Level 30" },
        { 71, "Need Level 40" },
        { 72, "Property" },
        { 73, "Fever" },
        { 74, "Speed" },
        { 75, "Earnings" },
        { 76, "Need Level 50" },
        { 77, "Skin" },
        { 78, "Microworld" },
    };

    /// <summary>
    /// Returns the table object itself, not a copy, so any change made through it affects the
    /// shared static table.
    /// </summary>
    public static Dictionary<int, string> CurrentLanguage
    {
        get
        {
            if (Language.CurrentLanguage == Language.LanguageType.ZH_CN)
                return LanguageCN;
            else
                return LanguageEN;
        }
    }

    public static Font FontUse
    {
        get
        {
            // The null check means a failed Resources.Load, which returns null, is retried on the
            // next read.
            if(_fontUse == null)
            {
                // This is a reference comparison. It works because CurrentLanguage returns the
                // same static LanguageCN instance each time.
                if (CurrentLanguage == LanguageCN)
                    _fontUse = Resources.Load<Font>("Arial");
                else
                    _fontUse = Resources.Load<Font>("HelveticaRdBd_0");
            }
            return _fontUse;
        }
    }
}
