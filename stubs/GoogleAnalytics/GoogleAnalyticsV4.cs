// Stand-in for Google Analytics for Unity (GoogleAnalyticsV4, analytics): not the vendor's code.
// Nothing is sent anywhere: every hit is written to the console.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static GoogleAnalyticsV4 instance;

    // Screen titles the game logs again when it returns to those screens.
    public static string prevCacheTitleProfile = "";
    public static string prevCacheTitleFaceBook = "";

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        com.playsoccer.googleanalytics.imp.AnalyticsConsole.Write("screen: " + title);
    }

    public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
    {
        com.playsoccer.googleanalytics.imp.AnalyticsConsole.Write(
            "event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
    }
}

namespace com.playsoccer.googleanalytics.imp
{
    // Where the analytics hits go: the console.
    public static class AnalyticsConsole
    {
        public static void Write(string hit)
        {
            Debug.Log("[Analytics] " + hit);
        }
    }
}
