/*
 * Wraps an Android Java activity object for ads; Start creates it, so the other calls need Start
 * to have run first. A rewarded-video request stores the callback that FromAndroid later invokes
 * with the parsed string result.
 */
using System;
using UnityEngine;

public class IxrolorSDKMessage: MonoBehaviour
{
	public delegate void DelegateVideoComplete(bool complete);
	private DelegateVideoComplete  delegateVideoComplete;
	private AndroidJavaObject _ajc;
	void Start()
	{
		_ajc = new AndroidJavaObject("com.message.lymessage.CustomActivity");
	}
	public void IxrolorAdInit()
    {
        _ajc.Call("AdInit");
        _ajc.Call("PlaySplashAD");
    }
    public bool IsADLoaded(string name)
    {
        return false;
    }
    public void UI_ShowRewardedVideo(DelegateVideoComplete delegateVideoComplete, string adName)
    {
        _ajc.Call("ShowRewadAD", adName);
        this.delegateVideoComplete = delegateVideoComplete;
    }
    public void FromAndroid(string adcomplete)
	{
		bool complete=false;
		// Only the exact string "true" counts as complete; anything else reports false.
		if ("true".Equals(adcomplete))
		{
			complete = true;
		}
		delegateVideoComplete(complete);
	}
}
