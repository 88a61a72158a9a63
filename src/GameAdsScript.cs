using UnityEngine;

/// <summary>
/// The game's side of rewarded ads. The video goes through the IxrolorSDKMessage bridge
/// (m_IxrolorSDKMessage); its answer is passed on to RewardedVideoComplete, which reads the count
/// its button showed, and then counts a watched placement under placement + "_ADCount" (the
/// KeyValue keys).
/// </summary>
public class GameAdsScript : MonoBehaviour
{
    public delegate void DelegateUserAdClosed(bool complete);
    public DelegateUserAdClosed RewardedVideoComplete;

    public static GameAdsScript Instance;
    public IxrolorSDKMessage m_IxrolorSDKMessage;

    // The bridge's name of the rewarded-video ad.
    private const string RewardADName = "RewardAD";
    // The placement of the video asked for; null once its answer came.
    private string placement;

    void Awake()
    {
        Instance = this;
    }

    public bool IsADLoaded()
    {
        return m_IxrolorSDKMessage.IsADLoaded(RewardADName);
    }

    /// <summary>
    /// Position indexes KeyValue.RewardADPosition; callers set RewardedVideoComplete after this.
    /// </summary>
    public void UserChoseToWatchAd(int position)
    {
        placement = KeyValue.RewardADPosition[position];
        m_IxrolorSDKMessage.UI_ShowRewardedVideo(VideoClosed, placement);
    }

    /// <summary>
    /// Only the first answer to a request counts.
    /// </summary>
    private void VideoClosed(bool complete)
    {
        if (placement == null)
        {
            return;
        }
        string key = placement + "_ADCount";
        placement = null;
        if (RewardedVideoComplete != null)
        {
            RewardedVideoComplete(complete);
        }
        if (complete)
        {
            PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
        }
    }
}
