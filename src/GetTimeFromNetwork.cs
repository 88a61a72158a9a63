/*
 * Locks the game outside a fixed date window by loading the "Lock" scene. On Start a coroutine
 * waits a second and checks the device clock if offline. It then waits for connectivity, fetches a
 * timestamp from a web time service and tests it against the same window. A failed request falls
 * back to the device clock.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetTimeFromNetwork: MonoBehaviour
{
	string m_info;
	DateTime endTime = new DateTime(2020, 8, 29, 0, 0, 0);
	DateTime starTime = new DateTime(2020, 7, 28, 0, 0, 0);
	void Start() {
		StartCoroutine("GetData");
	}
	void CheckDeviceTime() {
		DateTime time1 = DateTime.Now;
		if (DateTime.Compare(time1, endTime) > 0 || DateTime.Compare(time1, starTime) < 0)
		{
			SceneManager.LoadScene("Lock");
		}
	}
	IEnumerator GetData()
	{
		yield return new WaitForSeconds(1.0f);
		if (!IsNetwork()) {
			CheckDeviceTime();
		}
		while (!IsNetwork())
		{
			yield return new WaitForSeconds(3.0f);
		}
		WWW www = new WWW("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=2");
		yield return www;
		if (www.error != null) {
			CheckDeviceTime();
			yield break;
		}
		m_info = www.text;
		// Takes the text after the first '=' and keeps its first ten characters as whole Unix
		// seconds.
		string time = m_info.Split(new char[] { '=' })[1].Substring(0,10);
		DateTime serverTime = GetTime(time);
		if (DateTime.Compare(serverTime, endTime) > 0 || DateTime.Compare(serverTime, starTime) < 0)
		{
			SceneManager.LoadScene("Lock");
		}
	}
	public DateTime GetTime(string timeStamp) {
		DateTime dateTimeStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		// Appending seven zeros turns seconds into 100-nanosecond ticks, so "1" becomes 10,000,000
		// ticks, one second.
		TimeSpan toNow = new TimeSpan(long.Parse(timeStamp + "0000000"));
		return dateTimeStart.Add(toNow).ToLocalTime();
	}

	public static bool IsNetwork()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
			return true;
		return true;
	}
}
