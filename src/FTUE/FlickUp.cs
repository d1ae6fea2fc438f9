/*
 * Controls the flick step of the tutorial. On Start it positions the flick toast, shows and tweens
 * in the force bar and turns ball throwing back on. When FTUEController reports a flick, the toast
 * and animation close, and a normal flick opens the tilt step half a second later. The idle-prompt
 * variant only closes them and does not advance. Callers reach it through the static instance, and
 * it reads its text and buttons from CanvasFTUE.instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
public class FlickUp : MonoBehaviour
{
    public TweenPosition toastTweenPosition;
    public static FlickUp instance;
    public GameObject flickAnimation;
    public Text flickUptoastMessage;
    public Animator flickAnimator;
    /// <summary>
    /// CanvasFTUE.instance must already be set when this Awake runs, because the toast text is read
    /// from it here.
    /// </summary>
    private void Awake()
    {
        instance = this;
        flickUptoastMessage.text = CanvasFTUE.instance.no_Interaction_Message;
    }
    /// <summary>
    /// Sets userCanThrowBall back to true after FTUEController.Start and LineUp.Awake set it to
    /// false.
    /// </summary>
    void Start()
    {
        SetTweenPosition();
        ClassReferencesUIModel.instance.canvasGamePlayScript.ForceBar.SetActive(true);
        ClassReferencesUIModel.instance.canvasGamePlayScript.forceBarTweenPosition.PlayForward();
        ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = true;
    }
    /// <summary>
    /// Toast and animation close at once; the tilt screen opens 0.5 s later, after the reverse
    /// tween has had that long to run.
    /// </summary>
    public void OnFlickUpByUser()
    {
        toastTweenPosition.PlayReverse();
        flickAnimation.SetActive(false);
        StartCoroutine(OnScreenTransitionCompleted());
    }
    public void OnFlickUpByUserForNoInteraction()
    {
        flickAnimation.SetActive(false);
        toastTweenPosition.PlayReverse();
    }
    /// <summary>
    /// Only x changes: 0 when the FTUE stat equals 1, otherwise -40. The y and z values already on
    /// the tween are kept.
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
        }
    }
    public void SetTweenPositionForNoInteraction()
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
        }
    }
    IEnumerator OnScreenTransitionCompleted()
    {
        yield return new WaitForSeconds(0.5f);
        CanvasFTUE.instance.ShowTiltStart();
    }
    /// <summary>
    /// Hides the angle button, shows the position button and, when the FTUE stat is not 1, the
    /// pause button. Any exception is logged and swallowed, so the statements after the failing one
    /// are skipped without the caller seeing an error.
    /// </summary>
    public void OnFlickUpShown()
    {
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
