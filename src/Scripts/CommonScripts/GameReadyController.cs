using System.Collections;
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Network;

// The splash scene's controller: brings the player's dashboard (profile) from the server, asks it where the asset
// bundles are and downloads them, waits for the splash transition, then opens the game-play scene.
// NetworkManager calls LoadDashBoard again when the connection comes back.
public class GameReadyController : MonoBehaviour
{
    public static GameReadyController instance;
    public bool isSplashLoaded;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
            NetworkManager.instance.ActiveNoInternetPopupOnFirstLaunch();
        else
            LoadDashBoard();
    }

    public void LoadDashBoard()
    {
        StopCoroutine("WaitAndLoadDashBoard");
        StartCoroutine("WaitAndLoadDashBoard");
    }

    IEnumerator WaitAndLoadDashBoard()
    {
        // DashboardManager registers a new player at its start; the saved profile has his userID already.
        while (string.IsNullOrEmpty(DashboardManager.Instance.dashboardInfo.userID))
            yield return null;

        // The server's time now: the saved profile has the last session's (the seven day reward reads the day from it).
        string answer = null;
        DashboardManager.Instance.GetServerTimeSync(result => answer = result);
        while (answer == null)
            yield return null;

        // The gear and AI bundles are read from the download also when the config is local (ClassReferencesData).
        answer = null;
        DashboardManager.Instance.GetAssetBundleURL(result => answer = result);
        while (answer == null)
            yield return null;

        bool downloaded = false;
        yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBunbles(() => downloaded = true));
        if (!downloaded)
            yield break;

        while (!isSplashLoaded)
            yield return null;

        // The game-play scene reads the tutorial's state from the session flag; the profile keeps it (1: pending).
        GameManager.CreateFactory().isFTUE = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1;
        GameSceneManager.instance.LoadGamePlayScene();
    }
}
