/*
 * Runs the line-up step. On load it disables throwing, sets the toast text, places the toast and
 * grows a hand hint. When the player presses the position control, the hand hides, the arrow
 * tweens play and the toast slides away faster. Releasing the control moves the tutorial on to the
 * flick screen through CanvasFTUE. FTUEController calls both handlers through the static instance,
 * and only while in Line_Up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
public class LineUp : MonoBehaviour
{
    public TweenPosition arrowLeftTweenPosition;
    public TweenPosition arrowRightTweenPosition;
    public static LineUp instance;
    public GameObject hand;
    public TweenPosition toastTweenPosition;
    public float showHandDelay;
    public TweenScale handTweenScale;
    public Text lineUpToastMessage;
    /// <summary>
    /// Like FlickUp, this Awake needs CanvasFTUE.instance set beforehand to read the toast text.
    /// </summary>
    private void Awake()
    {
        instance = this;
        ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;
        lineUpToastMessage.text = CanvasFTUE.instance.line_up_Avatar_ToastMessage;
    }
    void Start()
    {
        SetTweenPosition();
        StartCoroutine(WaitAndShowHand());

    }
    /// <summary>
    /// Uses the same x rule as FlickUp (0 or -40). When the FTUE stat is not 1, both guide arrows
    /// are also hidden, so their later PlayForward runs on inactive objects.
    /// </summary>
    public void SetTweenPosition()
    {
        if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE == 1)
        {
            toastTweenPosition.from = new Vector3(0, toastTweenPosition.from.y, toastTweenPosition.from.z);
            toastTweenPosition.to = new Vector3(0, toastTweenPosition.to.y, toastTweenPosition.to.z);
        }
        else
        {
            toastTweenPosition.from = new Vector3(-40, toastTweenPosition.from.y, toastTweenPosition.from.z);
            toastTweenPosition.to = new Vector3(-40, toastTweenPosition.to.y, toastTweenPosition.to.z);
            arrowLeftTweenPosition.gameObject.SetActive(false);
            arrowRightTweenPosition.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The zero-second wait defers the hand's scale tween to a later frame than Start.
    /// </summary>
    IEnumerator WaitAndShowHand()
    {
        yield return new WaitForSeconds(0);
        handTweenScale.PlayForward();
    }
    public void OnLineUpStartedByUser()
    {
        hand.SetActive(false);
        arrowLeftTweenPosition.PlayForward();
        arrowRightTweenPosition.PlayForward();
        // The duration is set before PlayReverse, so the exit takes 0.3 s. The new value stays on
        // the tween for any later play.
        toastTweenPosition.duration = 0.3f;
        toastTweenPosition.PlayReverse();
    }
    public void OnLineRemovedUpByUser()
    {
        CanvasFTUE.instance.ShowFlickScreen();

    }
    /// <summary>
    /// buttonLineUp is enabled outside the try block, so it stays on even if a later lookup throws
    /// and the exception is logged.
    /// </summary>
    public void OnLineUpShown()
    {
        CanvasFTUE.instance.buttonLineUp.SetActive(true);
        try
        {
            CanvasFTUE.instance.buttonSetAngle.SetActive(false);
            CanvasFTUE.instance.buttonSetPosition.SetActive(true);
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
}
