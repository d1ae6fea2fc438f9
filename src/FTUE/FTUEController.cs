/*
 * Drives a scripted bowling tutorial as a state machine kept in ftueState. This class reacts to
 * player input and shot results, and the state itself is set from outside through the public
 * setter. Start either opens a terms canvas or begins the tutorial after a delay, which hands off
 * to the line-up screen. OnSetPosition, OnRemoveSetPosition and OnFlick then advance LineUp and
 * FlickUp only when the state matches. Shot results go through OnShotResult: it either runs the
 * first/second-shot coroutine that picks the spare or three-frames screen, or, during the
 * three-frame game, sends per-frame analytics events. A separate timer shows a flick prompt when
 * the player stays idle after a camera reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;
/// <summary>
/// Scene singleton: Awake stores the running component in the static instance, so LineUp, FlickUp
/// and other callers reach it without a reference; a second component would replace that reference.
/// </summary>
public class FTUEController : MonoBehaviour
{
    public static FTUEController instance;

    /// <summary>
    /// Seconds WaitAndStartFTUE waits before the line-up screen is shown.
    /// </summary>
    public float startFTUEWaitTime;

    public GameObject termsAndConditions;

    public bool isFTUEStarted;

    public bool isAngleSet;
    /// <summary>
    /// Tutorial steps. Within this class only Second_Shot is ever assigned (in WaitAndShowSpare),
    /// so every other transition has to come through the public ftueState setter or the public
    /// _ftueState field.
    /// </summary>
    public enum FTUE_STATE
    {
        No_State,
        Line_Up,
        Flick,
        Tilt,
        First_Shot,
        Second_Shot,
        Three_Frames,
        Angle,
        Last_State,
        Completed,
        Choose_Hand
    }
    /// <summary>
    /// The backing field is public as well, so writes straight to _ftueState skip the change log
    /// that the property setter emits.
    /// </summary>
    public FTUE_STATE _ftueState;
    public FTUE_STATE ftueState
    {
        get { return _ftueState; }
        set { _ftueState = value; Debug.Log("State Changed " + _ftueState); }
    }

    /// <summary>
    /// When true and the state is neither First_Shot nor Second_Shot, OnShotResult sends per-frame
    /// analytics events instead of driving tutorial screens.
    /// </summary>
    public bool threeFramesGame;
    /// <summary>
    /// Delay in seconds before the spare and angle screens appear after a shot.
    /// </summary>
    public float waitTimeToShowMessageAfterShot;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Throwing is switched off first, so no ball can be released before the tutorial screens take
    /// over.
    /// </summary>
    void Start()
    {
         ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;
        DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, true, false, false);
        // The terms canvas is generated only when the PlayerPrefs acceptance key reads 0 (also
        // what GetInt returns for a missing key) and the profile's FTUE stat equals 1. Every other
        // combination starts the tutorial directly.
        if (PlayerPrefs.GetInt(LocalDatabase.instance.is_Terms_And_Condition_Accepted) == 0)
        {
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
            {
                ObjectGenerator.GenerateUI("UI/Canvas TC");
            }
            else
            {
                StartFTUE();
            }
        }
        else
        {
            StartFTUE();
        }
    }
    /// <summary>
    /// The named Stop/StartCoroutine pair restarts the delay instead of stacking it: a second call
    /// within startFTUEWaitTime cancels the pending one. The string form is used for both, since
    /// StopCoroutine by name only stops coroutines started by name.
    /// </summary>
    public void StartFTUE()
    {
        ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;
        StopCoroutine("WaitAndStartFTUE");
        StartCoroutine("WaitAndStartFTUE");
    }
    /// <summary>
    /// After the delay, sets the game controller's tutorial flag, opens the line-up screen and puts
    /// background music back at full volume.
    /// </summary>
    IEnumerator WaitAndStartFTUE()
    {
        yield return new WaitForSeconds(startFTUEWaitTime);
        ClassReferencesGamePlayModel.instance.gameControllerScript.isFTUEStarted = true;
        CanvasFTUE.instance.ShowLineUpScreen();
        AudioManager.instance.backgroundMusic.volume = 1;
    }

    /// <summary>
    /// Press of the position control; ignored outside Line_Up. The dashboard layout from Start is
    /// reapplied, then LineUp hides the hand and plays its arrow and toast tweens.
    /// </summary>
    public void OnSetPosition()
    {

        if (ftueState == FTUE_STATE.Line_Up)
        {
            DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, true, false, false);
            LineUp.instance.OnLineUpStartedByUser();
        }

    }
    /// <summary>
    /// Releasing the position control in Line_Up makes LineUp open the flick screen through
    /// CanvasFTUE.
    /// </summary>
    public void OnRemoveSetPosition()
    {
        if (ftueState == FTUE_STATE.Line_Up)
        {
            LineUp.instance.OnLineRemovedUpByUser();
        }
    }

    /// <summary>
    /// In Flick, the flick toast closes and FlickUp opens the tilt step 0.5 s later. Otherwise, if
    /// the idle prompt is on screen, it is dismissed. The idle timer is stopped in every case, so
    /// any flick cancels a pending prompt.
    /// </summary>
    public void OnFlick()
    {
        if (ftueState == FTUE_STATE.Flick)
        {
            FlickUp.instance.OnFlickUpByUser();
        }
        else if (isNoInteractionActivated == true)
        {
            HideFlickForNoInteraction();
        }
        StopCoroutine("WaitAndShowFlickForNoInteraction");
    }
    /// <summary>
    /// Holds the latest shot type, because a coroutine started by name takes only one argument
    /// (fallenPins). WaitAndMessageAfterShot reads the type from here.
    /// </summary>
    public GameModel.ShotType shotTypeForEvent { get; set; }
    /// <summary>
    /// There are two paths. During First_Shot or Second_Shot the result drives tutorial screens
    /// through WaitAndMessageAfterShot; otherwise, in the three-frame game, an analytics event
    /// named by frame and shot is sent. Events go out only when the profile's FTUE stat equals 1.
    /// </summary>
    public void OnShotResult(int fallenPins,GameModel.ShotType shotType)
    {
        shotTypeForEvent = shotType;
        if (ftueState == FTUE_STATE.First_Shot || ftueState == FTUE_STATE.Second_Shot)
        {
            // Restarting means two results within the delay produce a single message, for the
            // latest pin count.
            StopCoroutine("WaitAndMessageAfterShot");
            StartCoroutine("WaitAndMessageAfterShot", fallenPins);
        }
        else if (threeFramesGame == true)
        {
            // frame_User_1 is zero-based (0, 1 and 2 map to event frames 1, 2 and 3) and
            // turn_User_1 picks shot 1 or 2; any other frame or turn value sends nothing. Example:
            // frame index 1, turn 0, 7 pins, not a gutter ball gives the FRAME 2-SHOT 1 -
            // NON-STRIKE event.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 == 0)
            {
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 0)
                {
                    // Only shot 1 can be reported as a strike. On turn 1, ten pins still falls
                    // into the gutter/non-strike split.
                    if (fallenPins == 10)
                    {
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                        {
                            DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 1 - STRIKE");
                            // The dashboard event is not gated on GoogleAnalyticsV4; only the
                            // second logger is null-checked before use.
                            if (GoogleAnalyticsV4.instance != null)
                            {
                                GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 1 - STRIKE");
                            }
                        }
                    }
                    else
                    {
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                        {
                            if (shotType == GameModel.ShotType.GutterBall)
                            {
                                DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 1 - GUTTER");
                                if (GoogleAnalyticsV4.instance != null)
                                {
                                    GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 1 - GUTTER");
                                }
                            }
                            else
                            {
                                DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 1 - NON-STRIKE");
                                if (GoogleAnalyticsV4.instance != null)
                                {
                                    GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 1 - NON-STRIKE");
                                }
                            }
                        }
                    }
                }
                else if(ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 1)
                {

                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                    {
                        if (shotType == GameModel.ShotType.GutterBall)
                        {
                            DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 2 - GUTTER");
                            if (GoogleAnalyticsV4.instance != null)
                            {
                                GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 2 - GUTTER");
                            }
                        }
                        else
                        {
                            DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 2 - NON-STRIKE");
                            if (GoogleAnalyticsV4.instance != null)
                            {
                                GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 2 - NON-STRIKE");
                            }
                        }
                    }
                }
            }
            else if(ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 == 1)
            {
                // Same branching as frame index 0, with event names for frame 2.
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 0)
                {
                    if (fallenPins == 10)
                    {
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                        {
                            DashboardManager.Instance.AnalyticsScreenEvent("FRAME 2-SHOT 1 - STRIKE");
                            if (GoogleAnalyticsV4.instance != null)
                            {
                                GoogleAnalyticsV4.instance.LogScreen("FRAME 2-SHOT 1 - STRIKE");
                            }
                        }
                    }
                    else
                    {
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                        {
                            if (shotType == GameModel.ShotType.GutterBall)
                            {
                                DashboardManager.Instance.AnalyticsScreenEvent("FRAME 2-SHOT 1 - GUTTER");
                                if (GoogleAnalyticsV4.instance != null)
                                {
                                    GoogleAnalyticsV4.instance.LogScreen("FRAME 2-SHOT 1 - GUTTER");
                                }
                            }
                            else
                            {
                                DashboardManager.Instance.AnalyticsScreenEvent("FRAME 2-SHOT 1 - NON-STRIKE");
                                if (GoogleAnalyticsV4.instance != null)
                                {
                                    GoogleAnalyticsV4.instance.LogScreen("FRAME 2-SHOT 1 - NON-STRIKE");
                                }
                            }
                        }
                    }
                }
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 1)
                {

                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                    {
                        if (shotType == GameModel.ShotType.GutterBall)
                        {
                            DashboardManager.Instance.AnalyticsScreenEvent("FRAME 2-SHOT 2 - GUTTER");
                            if (GoogleAnalyticsV4.instance != null)
                            {
                                GoogleAnalyticsV4.instance.LogScreen("FRAME 2-SHOT 2 - GUTTER");
                            }
                        }
                        else
                        {
                            DashboardManager.Instance.AnalyticsScreenEvent("FRAME 2-SHOT 2 - NON-STRIKE");
                            if (GoogleAnalyticsV4.instance != null)
                            {
                                GoogleAnalyticsV4.instance.LogScreen("FRAME 2-SHOT 2 - NON-STRIKE");
                            }
                        }
                    }
                }
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 == 2)
            {
                // Same branching again, with event names for frame 3.
                if (ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 0)
                {
                    if (fallenPins == 10)
                    {
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                        {
                            DashboardManager.Instance.AnalyticsScreenEvent("FRAME 3-SHOT 1 - STRIKE");
                            if (GoogleAnalyticsV4.instance != null)
                            {
                                GoogleAnalyticsV4.instance.LogScreen("FRAME 3-SHOT 1 - STRIKE");
                            }
                        }
                    }
                    else
                    {
                        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                        {
                            if (shotType == GameModel.ShotType.GutterBall)
                            {
                                DashboardManager.Instance.AnalyticsScreenEvent("FRAME 3-SHOT 1 - GUTTER");
                                if (GoogleAnalyticsV4.instance != null)
                                {
                                    GoogleAnalyticsV4.instance.LogScreen("FRAME 3-SHOT 1 - GUTTER");
                                }
                            }
                            else
                            {
                                DashboardManager.Instance.AnalyticsScreenEvent("FRAME 3-SHOT 1 - NON-STRIKE");
                                if (GoogleAnalyticsV4.instance != null)
                                {
                                    GoogleAnalyticsV4.instance.LogScreen("FRAME 3-SHOT 1 - NON-STRIKE");
                                }
                            }
                        }
                    }
                }
                else if (ClassReferencesGamePlayModel.instance.gameControllerScript.turn_User_1 == 1)
                {

                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                    {
                        if (shotType == GameModel.ShotType.GutterBall)
                        {
                            DashboardManager.Instance.AnalyticsScreenEvent("FRAME 3-SHOT 2 - GUTTER");
                            if (GoogleAnalyticsV4.instance != null)
                            {
                                GoogleAnalyticsV4.instance.LogScreen("FRAME 3-SHOT 2 - GUTTER");
                            }
                        }
                        else
                        {
                            DashboardManager.Instance.AnalyticsScreenEvent("FRAME 3-SHOT 2 - NON-STRIKE");
                            if (GoogleAnalyticsV4.instance != null)
                            {
                                GoogleAnalyticsV4.instance.LogScreen("FRAME 3-SHOT 2 - NON-STRIKE");
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The zero-second wait still suspends the coroutine until a later frame before the state is
    /// read. In First_Shot, ten pins skips the spare lesson and opens the three-frames screen,
    /// while fewer pins logs the shot and moves to the spare step. In Second_Shot, shot 2 is logged
    /// and the three-frames screen opens whatever was knocked down.
    /// </summary>
    IEnumerator WaitAndMessageAfterShot(int thisFallenPins)
    {
        yield return new WaitForSeconds(0);
        Debug.LogError("Wrong shot"+shotTypeForEvent);
        if (ftueState == FTUE_STATE.First_Shot)
        {
            if (thisFallenPins == 10)
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                {
                    DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 1 - STRIKE");
                    if (GoogleAnalyticsV4.instance != null)
                    {
                        GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 1 - STRIKE");
                    }
                }
                CanvasFTUE.instance.ShowForThreeFramesScreen();
            }
            else
            {
                if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
                {
                    if (shotTypeForEvent == GameModel.ShotType.GutterBall)
                    {
                        DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 1 - GUTTER");
                        if (GoogleAnalyticsV4.instance != null)
                        {
                            GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 1 - GUTTER");
                        }
                    }
                    else
                    {
                        DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 1 - NON-STRIKE");
                        if (GoogleAnalyticsV4.instance != null)
                        {
                            GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 1 - NON-STRIKE");
                        }
                    }
                }
                // OnShotToSetSpare switches the state to Second_Shot before its delay. A further
                // shot result arriving during that delay therefore already takes the Second_Shot
                // branch.
                instance.OnShotToSetSpare();
            }            
        }
        else if (ftueState == FTUE_STATE.Second_Shot)
        {


            if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
            {
                if (shotTypeForEvent == GameModel.ShotType.GutterBall)
                {
                    DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 2 - GUTTER");
                    if (GoogleAnalyticsV4.instance != null)
                    {
                        GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 2 - GUTTER");
                    }
                }
                else
                {
                    DashboardManager.Instance.AnalyticsScreenEvent("FRAME 1-SHOT 2 - NON-STRIKE");
                    if (GoogleAnalyticsV4.instance != null)
                    {
                        GoogleAnalyticsV4.instance.LogScreen("FRAME 1-SHOT 2 - NON-STRIKE");
                    }
                }
            }
            CanvasFTUE.instance.ShowForThreeFramesScreen();
        }
    }
    /// <summary>
    /// Started by reference, so no by-name StopCoroutine can cancel it, and each call schedules its
    /// own angle screen after waitTimeToShowMessageAfterShot.
    /// </summary>
    public void OnShotToSetAngle()
    {
        StartCoroutine(WaitAndShowAngle());
    }
    public void OnShotToSetSpare()
    {
        StartCoroutine(WaitAndShowSpare());
    }

    /// <summary>
    /// Restarting the 0.2 s delayed coroutine means calls arriving within that window send the
    /// event once.
    /// </summary>
    public void OnOneFrameCompleted()
    {
        StopCoroutine("OneFrameCompleteEvent");
        StartCoroutine("OneFrameCompleteEvent");
        
    }

    IEnumerator OneFrameCompleteEvent()
    {
        yield return new WaitForSeconds(0.2f);
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            DashboardManager.Instance.AnalyticsScreenEvent("Frame 1 Completed");
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Frame 1 Completed");
            }
        }
    }
    /// <summary>
    /// Sends its event immediately, without the delay OnOneFrameCompleted uses.
    /// </summary>
    public void OnTwoFramesCompleted()
    {
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            DashboardManager.Instance.AnalyticsScreenEvent("Frame 2 Completed");
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Frame 2 Completed");
            }
        }
    }
    /// <summary>
    /// The completion screen appears only in Last_State. The two analytics events below are sent
    /// whenever the FTUE stat equals 1, whatever the state.
    /// </summary>
    public void OnThreeFramesCompleted()


    {
        if (ftueState == FTUE_STATE.Last_State)
        {
            CanvasFTUE.instance.Show_FTUE_Completed();
        }
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            DashboardManager.Instance.AnalyticsScreenEvent("Frame 2 Completed");

            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Frame 2 Completed");
            }
        }
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            DashboardManager.Instance.AnalyticsScreenEvent("Coach Message-Trigger Game 1");
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Coach Message-Trigger Game 1");
            }
        }

    }
    /// <summary>
    /// Everything before the yield runs synchronously inside StartCoroutine: the FTUE panels and
    /// top bar hide and the state becomes Second_Shot at once. Only the spare screen waits for
    /// waitTimeToShowMessageAfterShot.
    /// </summary>
    IEnumerator WaitAndShowSpare()
    {
        CanvasFTUE.instance.DeactivateAll();
        CanvasFTUE.instance.topBar.SetActive(false);
        instance.ftueState = FTUE_STATE.Second_Shot;
        yield return new WaitForSeconds(waitTimeToShowMessageAfterShot);
        CanvasFTUE.instance.ShowForSpareScreen();
    }
    IEnumerator WaitAndShowAngle()
    {
        yield return new WaitForSeconds(waitTimeToShowMessageAfterShot);
        CanvasFTUE.instance.ShowForAngleScreen();
    }
    /// <summary>
    /// Arms the idle prompt. Both flags are cleared and any pending timer is restarted, so the
    /// prompt appears thisWaitTime seconds after the latest call unless OnFlick stops the timer
    /// first.
    /// </summary>
    public void CheckForNoInterAction(int thisWaitTime)
    {
        Debug.Log("Check For No InterAction");
        isNoInteractionActivated = false;
        isNoInteractionCase = false;
        StopCoroutine("WaitAndShowFlickForNoInteraction");
        StartCoroutine("WaitAndShowFlickForNoInteraction",thisWaitTime);
    }
    /// <summary>
    /// thisWaitTime arrives boxed through the by-name StartCoroutine overload, which forwards a
    /// single object argument.
    /// </summary>
    IEnumerator WaitAndShowFlickForNoInteraction(int thisWaitTime)
    {
        yield return new WaitForSeconds(thisWaitTime);
        ShowFlickForNoInteraction();
    }
    /// <summary>
    /// isNoInteractionActivated marks the prompt as on screen and is cleared when it hides.
    /// isNoInteractionCase stays true until the next CheckForNoInterAction.
    /// </summary>
    void ShowFlickForNoInteraction()
    {
        isNoInteractionActivated = true;
        isNoInteractionCase = true;
        CanvasFTUE.instance.ShowFlickScreenForNoInteraction();
        Debug.Log("ShowFlickForNoInteraction");
    }
    /// <summary>
    /// Does nothing unless the prompt is up, so repeated calls reverse the flick toast only once.
    /// </summary>
    public void HideFlickForNoInteraction()
    {
        if (isNoInteractionActivated == true)
        {
            FlickUp.instance.OnFlickUpByUserForNoInteraction();
            isNoInteractionActivated = false;
            Debug.Log("HideFlickForNoInteraction");
        }
    }
    public bool isNoInteractionActivated;
    public bool isNoInteractionCase;
    /// <summary>
    /// Line_Up, Flick and Angle return early, so no idle timer is armed during those steps. In any
    /// other state the prompt is scheduled 5 seconds out.
    /// </summary>
    public void OnCameraReset()
    {
        Debug.Log("OnCameraReset " + ftueState);
        if(ftueState == FTUE_STATE.Line_Up || ftueState == FTUE_STATE.Flick || ftueState == FTUE_STATE.Angle)
        {
            return;
        }
        CheckForNoInterAction(5);
    }
}
