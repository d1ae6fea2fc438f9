using Facebook.Unity;
using UnityEngine;

// Shares the game on the player's Facebook timeline (the share dialog).
public class FBShare
{
    public static void FbShareCall()
    {
        FB.ShareLink(null, "Quavovel Bowling", "Strike with me in Quavovel Bowling!", null, result =>
        {
            if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
            {
                Debug.Log("Facebook share not done: " + (result.Cancelled ? "cancelled" : result.Error));
            }
            else
            {
                Debug.Log("Facebook share done");
                if (GoogleAnalyticsV4.instance != null)
                {
                    GoogleAnalyticsV4.instance.LogScreen("Facebook share");
                }
            }
        });
    }
}
