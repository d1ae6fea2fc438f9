/*
 * Picks which numbered AI database extension set is loaded for bots. On the first change request
 * it downloads the AI extension asset bundle, and requests that arrive during the download are
 * dropped. Once the bundle is loaded, a request is acted on only while the game state is
 * GameReady. The first such request after launch always changes the set; later ones do so only
 * when the call counter is a multiple of the configured interval and the set number differs.
 * ChangeSet instantiates the right, left and perfect extension prefabs and records the set in use,
 * or falls back to the base set when none loads.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using System.Collections;
using UnityEngine;

public class AIEngineDatabaseController : MonoBehaviour {
    private int aiEngineDatabaseSet;
    private int previousAIEngineDatabaseSet;
    private int setCount;
    private int baseDatabaseSet;
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one reached through this field.
    /// </summary>
    public static AIEngineDatabaseController instance;
    /// <summary>
    /// isDownloading blocks new downloads while one is running. isExtensionLoaded routes later
    /// requests straight to CheckForChangeSet.
    /// </summary>
    private bool isExtensionLoaded, isDownloading;
    /// <summary>
    /// Counts accepted GameReady requests; the interval check tests it with modulo.
    /// </summary>
    private int changeAISetCallCount;
    private bool isFirstCallAfterLaunch;

    private void Awake () {
        instance = this;
    }

    // Use this for initialization
    private void Start () {
        isFirstCallAfterLaunch = true;
        changeAISetCallCount = 0;
        setCount = 0;

        previousAIEngineDatabaseSet = baseDatabaseSet = 0;
    }

    public void ChangeAIEngineDatabaseSet (int thisSet) {
        Debug.LogWarning ("Change AI Set " + thisSet);
        // Only the first request starts the download, and its set number is the one applied when
        // the download completes.
        if (isExtensionLoaded == false && isDownloading == false) {
            isDownloading = true;
            StartCoroutine (AssetBundleManager.Instance.DownloadAIExtensionBundles (() => {
                Debug.Log ("<color=green>AI Extension Bundle Loaded.</color>");
                isExtensionLoaded = true;
                isDownloading = false;
                CheckForChangeSet (thisSet);
            }));
        } else if (isDownloading == false && isExtensionLoaded == true) {
            CheckForChangeSet (thisSet);
        }
    }

    /// <summary>
    /// Clamps the requested set to at least baseDatabaseSet, which Start sets to 0.
    /// </summary>
    private void CheckForChangeSet (int thisSet) {
        if (GameManager.CreateFactory ().GetGameState () == GameModel.GameState.GameReady) {
            aiEngineDatabaseSet = thisSet;
            if (aiEngineDatabaseSet < baseDatabaseSet)
                aiEngineDatabaseSet = baseDatabaseSet;
            Debug.LogWarning ("previousAIEngineDatabaseSet " + previousAIEngineDatabaseSet);
            Debug.LogWarning ("aiEngineDatabaseSet " + aiEngineDatabaseSet);
            if (isFirstCallAfterLaunch == true) {
                isFirstCallAfterLaunch = false;
                StopCoroutine ("ChangeSet");
                StartCoroutine ("ChangeSet");
            } else {
                // The interval > 0 test comes first so the modulo never divides by zero. With
                // interval 3, the first call runs and the counter becomes 1, so the next call that
                // can pass is the one made when the counter is 3.
                if (ClassReferencesData.instance.botData.commonData.changeAISetInterval > 0
                    && changeAISetCallCount % ClassReferencesData.instance.botData.commonData.changeAISetInterval == 0
                    && aiEngineDatabaseSet != previousAIEngineDatabaseSet) {
                    StopCoroutine ("ChangeSet");
                    StartCoroutine ("ChangeSet");
                }
            }
            // Incremented after ChangeSet has run up to its yield, so any counter value that
            // ChangeSet sets is raised by one here.
            changeAISetCallCount++;
        }
    }

    /// <summary>
    /// Generates the six base prefabs, base, normal and perfect for each hand, only when no object
    /// tagged "AI Engine Database" exists.
    /// </summary>
    public void GenerateAISet () {
        if (GameObject.FindGameObjectWithTag ("AI Engine Database") == null) {
            ObjectGenerator.GenerateAIEngineDatabase ("AI Engine/AI Engine Database Set Right Base");
            ObjectGenerator.GenerateAIEngineDatabase ("AI Engine/AI Engine Database Set Left Base");

            ObjectGenerator.GenerateAIEngineDatabase ("AI Engine/AI Engine Database Set Right");
            ObjectGenerator.GenerateAIEngineDatabase ("AI Engine/AI Engine Database Set Left");

            ObjectGenerator.GenerateAIEngineDatabase ("AI Engine/AI Engine Database Set Right Perfect");
            ObjectGenerator.GenerateAIEngineDatabase ("AI Engine/AI Engine Database Set Left Perfect");
        }
    }

    /// <summary>
    /// Counts the extension prefabs that generate without throwing, out of four: right, left, right
    /// perfect and left perfect.
    /// </summary>
    private IEnumerator ChangeSet () {
        setCount = 0;
        try {
            setCount++;
            ObjectGenerator.GenerateAIDatabase_Extension ("AI Database Extension/AI Engine Database Set Right " + aiEngineDatabaseSet);
        } catch (System.Exception) { setCount--;
            Debug.Log ("AI Database Extension/AI Engine Database Set Right " + aiEngineDatabaseSet + " is not ready"); }
        try {
            setCount++;
            ObjectGenerator.GenerateAIDatabase_Extension ("AI Database Extension/AI Engine Database Set Left " + aiEngineDatabaseSet);
        } catch (System.Exception) { setCount--;
            Debug.Log ("AI Database Extension/AI Engine Database Set Left " + aiEngineDatabaseSet + " is not ready"); }
        try {
            setCount++;
            ObjectGenerator.GenerateAIDatabase_Extension ("AI Database Extension/AI Engine Database Set Right Perfect " + aiEngineDatabaseSet);
        } catch (System.Exception) { setCount--;
            Debug.Log ("AI Database Extension/AI Engine Database Set Right Perfect " + aiEngineDatabaseSet + " is not ready"); }
        try {
            setCount++;
            ObjectGenerator.GenerateAIDatabase_Extension ("AI Database Extension/AI Engine Database Set Left Perfect " + aiEngineDatabaseSet);
        } catch (System.Exception) { setCount--;
            Debug.Log ("AI Database Extension/AI Engine Database Set Left Perfect " + aiEngineDatabaseSet + " is not ready"); }
        // If at least one loaded, the set is stored in the user's stash and as the previous set,
        // and the field moves on to the next number.
        if (setCount >= 1)
        {
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingAIDatabaseSet = previousAIEngineDatabaseSet = aiEngineDatabaseSet;
            aiEngineDatabaseSet++;
        }
        else
        {
            // If none loaded, the base set is used. Setting the counter to interval - 1 means the
            // increment in CheckForChangeSet brings it to the interval, so the next request passes
            // the modulo test again.
            DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingAIDatabaseSet = aiEngineDatabaseSet = baseDatabaseSet;
            changeAISetCallCount = ClassReferencesData.instance.botData.commonData.changeAISetInterval - 1;
        }
        yield return new WaitForEndOfFrame ();
    }
}
