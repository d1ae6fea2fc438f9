/*
 * Switches the tutorial canvas between its screens: line up, flick, tilt, spare, three frames,
 * angle, completion and hand choice. Most Show methods call DeactivateAll first so only one step
 * panel is visible. They then set FTUEController's state and tell that step's helper, such as
 * FlickUp or TiltUp, that it is shown. The control-button handlers pass taps to the gesture script
 * and use the controller state to decide whether AngleUp should react. AngleUp reads this instance
 * and its message strings in its own Awake, so this Awake must run first.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CanvasFTUE : MonoBehaviour
{
    public static CanvasFTUE instance;
    public GameObject buttonLineUp, buttonFlick, buttonTilt;
    public GameObject panelLineUp, panelFlick, panelTilt, panelSapre, panelThreeFrames, panelAngle, panelCompleted, panelChooseHand, topBar;
    public GameObject buttonSetPosition, buttonSetAngle, doneLineUp, doneFlick, doneTilt;

    public string no_Interaction_Message;
    public string ftue_Completion_Message_At_Replay, ftue_Completion_Message_At_First_Time;

    public string line_up_Avatar_ToastMessage;
    public string tilt_up_ToastMessage;
    public string angle_up_ToastMessage;

    public Text lineUpText, flickText, tiltText;
    public Color textColorAfterAction;

    void Awake()
    {
        instance = this;
        // DeactivateAll turns topBar on, so topBar must be hidden after it.
        DeactivateAll();
        topBar.SetActive(false);
    }

    void Start()
    {
        ClassReferencesUIModel.instance.gamePlayUIScript.topPanel.SetActive(false);
    }

    /// <summary>
    /// Hides every step button and panel but shows topBar. It leaves the done markers alone, so
    /// completed steps stay marked.
    /// </summary>
    public void DeactivateAll()
    {
        buttonLineUp.SetActive(false);
        buttonFlick.SetActive(false);
        buttonTilt.SetActive(false);
        
        panelLineUp.SetActive(false);
        panelFlick.SetActive(false);
        panelTilt.SetActive(false);
        panelSapre.SetActive(false);
        panelThreeFrames.SetActive(false);
        topBar.SetActive(true);
        panelAngle.SetActive(false);
        panelCompleted.SetActive(false);
        panelChooseHand.SetActive(false);
    }

    // first Action (LINE UP)
    public void ShowLineUpScreen()
    {
        DeactivateAll();

        // The state is set before the panel is shown. Unlike the other steps, no line-up button or
        // helper is activated here.
        FTUEController.instance.ftueState = FTUEController.FTUE_STATE.Line_Up;

        instance.panelLineUp.SetActive(true);
        // Colouring the step label marks it as reached in the top bar.
        instance.lineUpText.color = textColorAfterAction;
    }

    // second Action ( Flick _ Hook )
    public void ShowFlickScreen()
    {
        DeactivateAll();

        buttonFlick.SetActive(true);
        panelFlick.SetActive(true);

        FTUEController.instance.ftueState = FTUEController.FTUE_STATE.Flick;
        // The state is set before FlickUp is told its screen is shown.
        FlickUp.instance.OnFlickUpShown();

        flickText.color = textColorAfterAction;
        // Marks line up as done. DeactivateAll never hides it, so it stays visible on later steps.
        doneLineUp.SetActive(true);

    }

    /// <summary>
    /// Places the flick panel over the current screen without DeactivateAll or a state change. It
    /// reuses FlickUp's toast to show the no-interaction message.
    /// </summary>
    public void ShowFlickScreenForNoInteraction()
    {
        panelFlick.SetActive(true);

        FlickUp.instance.flickAnimation.SetActive(true);
        FlickUp.instance.flickUptoastMessage.text = no_Interaction_Message;
        FlickUp.instance.SetTweenPositionForNoInteraction();
        FlickUp.instance.toastTweenPosition.PlayForward();
    }

    // Third Action (Tilt )
    public void ShowTiltStart()
    {
        DeactivateAll();
        buttonTilt.SetActive(true);
        panelTilt.SetActive(true);

        FTUEController.instance.ftueState = FTUEController.FTUE_STATE.Tilt;
        TiltUp.instance.OnTiltUpShown();
        tiltText.color = textColorAfterAction;
        // Marks the flick step as done on the top bar.
        doneFlick.SetActive(true);
    }

    public void ShowForSpareScreen()
    {
        DeactivateAll();
        topBar.SetActive(false);
        panelSapre.SetActive(true);
    }

    /// <summary>
    /// Changes no panels. The flag and the Angle state are set before OnShotToSetAngle, and
    /// SetAngle later checks for that same state.
    /// </summary>
    public void ShowForThreeFramesScreen()
    {
        Debug.Log("ShowForThreeFramesScreen");
        topBar.SetActive(false);
        FTUEController.instance.threeFramesGame = true;
        FTUEController.instance.ftueState = FTUEController.FTUE_STATE.Angle;
        FTUEController.instance.OnShotToSetAngle();
    }

    public void ShowForAngleScreen()
    {
        DeactivateAll();
        topBar.SetActive(false);
        panelAngle.SetActive(true);
    }

    /// <summary>
    /// Also disables the gameplay UI and the force bar. Clearing threeFramesGame ends the
    /// three-frame run.
    /// </summary>
    public void Show_FTUE_Completed()
    {
        DeactivateAll();
        ClassReferencesUIModel.instance.canvasGamePlayScript.DisableUI();
        ClassReferencesUIModel.instance.canvasGamePlayScript.ForceBar.SetActive(false);
        topBar.SetActive(false);
        panelCompleted.SetActive(true);

        FTUEController.instance.ftueState = FTUEController.FTUE_STATE.Completed;
        FTUEController.instance.threeFramesGame = false;

        //comtrol settings
        try
        {
            // The tutorial set buttons are hidden here. Failures are only logged, as in AngleUp.
            buttonSetAngle.SetActive(false);
            buttonSetPosition.SetActive(false);
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.pauseButton.SetActive(true);
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex);
        }
    }

    /// <summary>
    /// Same teardown as the completed screen, but it shows the hand choice panel and the
    /// Choose_Hand state.
    /// </summary>
    public void Show_Hand_Selection()
    {
        DeactivateAll();
        ClassReferencesUIModel.instance.canvasGamePlayScript.DisableUI();
        ClassReferencesUIModel.instance.canvasGamePlayScript.ForceBar.SetActive(false);
        topBar.SetActive(false);
        panelChooseHand.SetActive(true);

        FTUEController.instance.ftueState = FTUEController.FTUE_STATE.Choose_Hand;
        FTUEController.instance.threeFramesGame = false;

        //comtrol settings
        try
        {
            buttonSetAngle.SetActive(false);
            buttonSetPosition.SetActive(false);
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1)
            {
                ClassReferencesUIModel.instance.gamePlayUIScript.pauseButton.SetActive(true);
            }
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex);
        }
    }

    //control buttons
    public void SetPosition()
    {
        // Any open settings or chat panel is closed before the tap is passed on.
        CloseOpenMenu();

        ClassReferencesUIModel.instance.gestureScript.TapToSetPosition();
        FTUEController.instance.OnSetPosition();
    }

    public void SetAngle()
    {
        CloseOpenMenu();

        ClassReferencesUIModel.instance.gestureScript.TapToSetAngle();

        // AngleUp reacts only in the Angle state. OnSetAngle then moves to Last_State, so later
        // taps reach only the gesture script.
        if (FTUEController.instance.ftueState == FTUEController.FTUE_STATE.Angle)
        {
            AngleUp.instance.OnSetAngle();
        }
    }

    public void CloseOpenMenu()
    {
        ClassReferencesUIModel.instance.gamePlayUIScript.CloseSettings();
        // A chat manager may not be present, so the chat is closed only when an instance exists.
        if (ChatManager.instance != null)
        {
            ChatManager.instance.CloseChat();
        }
    }

    public void RemoveTapPosition()
    {
        ClassReferencesUIModel.instance.gestureScript.RemoveTap();
        FTUEController.instance.OnRemoveSetPosition();
    }

    public void RemoveTapAngle()
    {
        ClassReferencesUIModel.instance.gestureScript.RemoveTap();
        // Only after OnSetAngle has moved the state to Last_State does removing the angle tap
        // unlock throwing again.
        if (FTUEController.instance.ftueState == FTUEController.FTUE_STATE.Last_State)
        {
            AngleUp.instance.OnRemoveSetAngle();
        }
    }
}
