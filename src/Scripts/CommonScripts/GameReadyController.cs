using System.Collections;
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Network;

// The splash scene's controller: brings the player's dashboard (profile) from the server, the asset bundles unless the
// config is read from Resources, waits for the splash transition, then opens the game-play scene.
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

        if (!QuavovelAdmin.instance.assetBundleFromLocal)
        {
            bool downloaded = false;
            yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBunbles(() => downloaded = true));
            if (!downloaded)
                yield break;
        }

        while (!isSplashLoaded)
            yield return null;

        GameSceneManager.instance.LoadGamePlayScene();
    }
}
