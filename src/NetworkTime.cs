/*
 * When it starts, the component requests a time page over HTTP in a coroutine. It reads the ten
 * characters that follow the first '=' in the reply as a Unix timestamp in seconds. GetTime turns
 * those seconds into a local DateTime, which is kept in m_DateTime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class NetworkTime : MonoBehaviour
{
    private string m_info;
    private DateTime m_DateTime;    //时间

    void Start()
    {
        StartCoroutine(GetData());
    }

    IEnumerator GetData()
    {
        UnityWebRequest uwr = UnityWebRequest.Get("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=2");
        yield return uwr.SendWebRequest();
        if (uwr.isNetworkError || uwr.isHttpError)
        {
            Debug.Log(uwr.error);
        }
        else
        {
            Debug.Log("Get:请求成功");
            Debug.Log(uwr.downloadedBytes);
            m_info = uwr.downloadHandler.text;
            // Takes the text after the first '=' and keeps its first ten characters.
            string text = m_info.Split('=')[1].Substring(0, 10);
            m_DateTime = GetTime(text);
        }
        // Runs on both the error and success paths, so the request is released either way.
        uwr.Dispose();
    }

    public DateTime GetTime(string timeStamp)
    {
        // The epoch is taken in UTC and the sum turned into local time, so the result is local
        // wall-clock time.
        DateTime dateTimeStart = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Appending seven zeros multiplies the seconds by 10^7, which turns them into
        // 100-nanosecond ticks for TimeSpan. For example, "1000000000" becomes 10000000000000000
        // ticks.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        DateTime dt = dateTimeStart.Add(toNow).ToLocalTime(); // 当地时区
        Debug.Log(dt);
        return dt;
    }
}
