/// <summary>
/// Holds fixed string tables: the rewarded-ad position names, the matching ad-count keys, and two
/// five-entry scene lists for names and unlock notices.
/// </summary>
public static class KeyValue{

	#region ADReward
	/// <summary>
	/// Each name here has a matching "_ADCount" key below.
	/// </summary>
	public static readonly string[] RewardADPosition = new string[6] { "DayTask", "DaySignUI", "Lottery", "DoubleGold", "ReLive", "SkinShopGetGold" };
	public static readonly string DayTask_ADCount = "DayTask_ADCount";
	public static readonly string DaySignUI_ADCount = "DaySignUI_ADCount";
	public static readonly string Lottery_ADCount = "Lottery_ADCount";
	public static readonly string DoubleGold_ADCount = "DoubleGold_ADCount";
	public static readonly string ReLive_ADCount = "ReLive_ADCount";
	public static readonly string SkinShopGetGold_ADCount = "SkinShopGetGold_ADCount";

    public static readonly string[] SceneName = new string[5]{"漂浮岛", "澄澈冰川", "无界沙漠", "惊险吊桥", "音乐世界"};

    public static readonly string[] SceneLockAlert = new string[5]{"新手场景", "10关后解锁", "20关后解锁", "30关后解锁", "40关后解锁"};
    #endregion
}
