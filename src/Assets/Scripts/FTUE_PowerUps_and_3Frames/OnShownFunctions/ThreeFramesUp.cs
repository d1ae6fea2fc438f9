using System;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.GameUI.GamePlayUISnippets;
using Com.Quavovel.Bowling.GameUI.PlayWithFriends;
using UnityEngine;

/// <summary>
/// This script is for enabling lever for 3 frames.Called by the <see cref="TooltipTweener">TooltipTweener</see>
/// script for the TooltipTTC animation game Object.
/// </summary>
public class ThreeFramesUp : MonoBehaviour
{
    //Variables

    #region Public Variables

    public static ThreeFramesUp instance; // holds ref. of ThreeFramesUp
    public TweenPosition toastTweenPosition; // holds ref. of Toast Transition Tween.

    #endregion

    #region private variables

    bool canThrow = false; // check if we can throw the ball 
    #endregion

    private void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (!canThrow)
        {
            Com.Quavovel.Bowling.GameUI.ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;
        }
    }

    public void OnThreeFramesShown()
    {
        try
        {
            // Disable set position and set angle button if it is enabled.
            CanvasFTUE.instance.buttonSetAngle.SetActive(false);
            CanvasFTUE.instance.buttonSetPosition.SetActive(false);
            ClassReferencesUIModel.instance.canvasGamePlayScript.buttonSetPosition.SetActive(false);
            ClassReferencesUIModel.instance.canvasGamePlayScript.buttonSetAngle.SetActive(false);
            ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;

            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE!=1)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.pauseButton.SetActive(true);
            }
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }

    }

    public void PlayThreeFrames()
    {
        ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 = 0;
        ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 = 0;
        ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.ResetBoard();
        ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.GenerateFrames();
        ClassReferencesGamePlayModel.instance.gameControllerScript.playerChance_1 = 0;
        canThrow = true;

        try
        {
            // Disable set position and set angle button if it is enabled.
            CanvasFTUE.instance.buttonSetAngle.SetActive(false);
            CanvasFTUE.instance.buttonSetPosition.SetActive(true);
            ClassReferencesUIModel.instance.canvasGamePlayScript.buttonSetPosition.SetActive(false);
            ClassReferencesUIModel.instance.canvasGamePlayScript.buttonSetAngle.SetActive(false);
            ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = true;

            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.pauseButton.SetActive(true);
            }
            else
            {
                //to avoid error because if pause button is disabled then referance of changeball object does not get assigned.
                ClassReferencesUIModel.instance.gamePlayUIScript.changeBall.gameObject.SetActive(false);
            }
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }

    }


}
