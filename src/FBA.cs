/*
 * Static helpers that write screen and event logs to the Unity console, build a Google Play
 * referrer query string, and open links after logging an event.
 */
using UnityEngine;

public static class FBA
{
    #region FBA calls

    /// <para><c>LogScreen</c> logs an app screen.</para>
    /// <param name="title">The title of this screen in your app.</param>
    public static void LogScreen(string title)
    {
        Debug.Log("### FBA.LogScreen: " + title);
    }


    public static void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        // The value argument is accepted but does not appear in the logged message.
        Debug.LogFormat("### FBA.LogEvent: cat:{0} act:{1} L:{2}", eventCategory, eventAction, eventLabel);
    }    
    #endregion


    #region Other functions


    public static string GetGooglePlayParamString(string content_LinkName = "", string keyword = "")
    {
        // The pieces are already URL-encoded (%3D is '=', %26 is '&'), so the whole referrer
        // travels as one query parameter.
        string param = "&referrer=utm_source%3Dtorvotor-app";

        param += "%26utm_medium%3D" + AppInfo.AppNameExt;

        if (!string.IsNullOrEmpty(content_LinkName))
        {
            param += "%26utm_content%3D" + content_LinkName;
        }
        // utm_term always gets a value: the keyword when given, otherwise the
        // DaysFromInstall.GetDaysStr() string.
        if (!string.IsNullOrEmpty(keyword))
        {
            param += "%26utm_term%3D" + keyword;
        } else 
        {
            param += "%26utm_term%3D" + DaysFromInstall.GetDaysStr();
        }
    
        return param;
    }
    #endregion

    public static void OpenURL(string url, string eventAction)
    {
        // The event is logged before the URL is opened, with the URL as its label and value 0.
        LogEvent("OpenURL", eventAction, url, 0);
        Application.OpenURL(url);
    }
}
