/*
 * Runs the completion screen. Start picks the toast text from CanvasFTUE by whether FTUE is 1 and
 * plays the effect tween. On a first run it waits out the effect's duration before scaling in the
 * completed panel. ContinueAfterFTUE either opens hand selection, or readies and reloads the game
 * with both tutorial flags cleared.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CompletedUp : MonoBehaviour
{
    public static CompletedUp instance;
    public GameObject toast;
    public Text toastMessage;
    public TweenScale effectTweenScale;
    public TweenScale completedUpTweenScale;
   
    void Awake()
    {
        instance = this;
    }


    // Use this for initialization
    void Start()
    {
        SetToastMessage();
        StartCoroutine(WaitAndShowComplete());
    }

    IEnumerator WaitAndShowComplete()
    {
        effectTweenScale.PlayForward();
        // On a replay the coroutine ends after starting the effect, so the completed tween is not
        // played here.
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            // Waiting the effect's duration makes the panel scale in only after the effect has
            // finished.
            yield return new WaitForSeconds(effectTweenScale.duration);
            completedUpTweenScale.PlayForward();
        }
    }

    public void SetToastMessage()
    {
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            toastMessage.text = CanvasFTUE.instance.ftue_Completion_Message_At_First_Time;
        }
        else
        {
            toastMessage.text = CanvasFTUE.instance.ftue_Completion_Message_At_Replay;
        }
    }

    public void ContinueAfterFTUE()
    {
        // Only a first run goes on to hand selection. There, ChooseHand sets the flags and
        // reloads.
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            Debug.Log("ContinueAfterFTUE Show_Hand_Selection");
            CanvasFTUE.instance.Show_Hand_Selection();
        }
        else
        {
            ClassReferencesGamePlayModel.instance.gameControllerScript.GameReady();
            GameManager.CreateFactory().isFTUE = false;
            GameManager.CreateFactory().isFTUE_First_Match = false;
            Debug.Log("ContinueAfterFTUE LoadGamePlayScene");
            ClassReferencesGamePlayModel.instance.gameControllerScript.ReloadGame();
        }
    }
}
