using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;

// Loads the game's scenes: the splash (start) scene, the game-play scene, and additively the default lane scene
// and the arena art of each city (one at a time). Lives from the splash scene on (DontDestroyOnLoad).
public class GameSceneManager : MonoBehaviour
{
    public const string SplashScene = "Splash";
    public const string GamePlayScene = "GamePlay";
    const string DefaultScene = "Default";

    public static GameSceneManager instance;

    // True once the splash has sent the game to the game-play scene; a game-play scene opened without it goes back to the splash.
    public static bool isSplashScreenLoaded
    {
        get { return ClassReferencesGamePlayModel.isSplashScreenLoaded; }
        set { ClassReferencesGamePlayModel.isSplashScreenLoaded = value; }
    }

    bool defaultSceneLoaded;
    string arenaScene;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    public static void LoadSplashScreenScene()
    {
        isSplashScreenLoaded = false;
        SceneManager.LoadScene(SplashScene);
    }

    public void LoadGamePlayScene()
    {
        isSplashScreenLoaded = true;
        defaultSceneLoaded = false;
        arenaScene = null;
        StartCoroutine(LoadAsync(GamePlayScene, LoadSceneMode.Single, progress =>
        {
            if (CanvasBowlingChamp.instance) CanvasBowlingChamp.instance.ShowGamePlaySceneLoading(progress);
        }, EventManager.OnGameplaySceneLoaded));
    }

    public void LoadDefaultAsynAdditiveScene()
    {
        if (defaultSceneLoaded)
        {
            EventManager.OnDefaultSceneLoaded();
            return;
        }
        defaultSceneLoaded = true;
        StartCoroutine(LoadAsync(DefaultScene, LoadSceneMode.Additive, progress =>
        {
            if (CanvasBowlingChamp.instance) CanvasBowlingChamp.instance.ShowDefaultSceneLoading(progress);
        }, EventManager.OnDefaultSceneLoaded));
    }

    public void LoadTorontoAsynAdditiveScene() { LoadArenaScene("Toronto"); }
    public void LoadSanFranciscoAdditiveScene() { LoadArenaScene("SanFrancisco"); }
    public void LoadTokyoAdditiveScene() { LoadArenaScene("Tokyo"); }
    public void LoadLondonAdditiveScene() { LoadArenaScene("London"); }
    public void LoadNewYorkAdditiveScene() { LoadArenaScene("NewYork"); }
    public void LoadParisAdditiveScene() { LoadArenaScene("Paris"); }

    void LoadArenaScene(string sceneName)
    {
        if (arenaScene == sceneName)
            return;
        if (arenaScene != null)
            SceneManager.UnloadSceneAsync(arenaScene);
        arenaScene = sceneName;
        StartCoroutine(LoadAsync(sceneName, LoadSceneMode.Additive, progress => { }, () => Debug.Log("Arena scene loaded " + sceneName)));
    }

    IEnumerator LoadAsync(string sceneName, LoadSceneMode mode, Action<float> onProgress, Action onLoaded)
    {
        AsyncOperation loading = SceneManager.LoadSceneAsync(sceneName, mode);
        while (!loading.isDone)
        {
            onProgress(loading.progress);
            yield return null;
        }
        onProgress(1f);
        onLoaded();
    }
}
