/*
 * Backs the spare step. Start reveals the gameplay top panel, OnSpareShown turns on the position
 * button (and pause when the FTUE stat is not 1), and OnSpareCompleted hides the position button
 * and the spare panel.
 */
using UnityEngine;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
public class SpareUp : MonoBehaviour
{
    public static SpareUp instance;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        ClassReferencesUIModel.instance.gamePlayUIScript.topPanel.SetActive(true);
    }
    
    public void OnSpareShown()
    {
        CanvasFTUE.instance.buttonSetPosition.SetActive(true);
        // Exceptions in this block are logged and swallowed; the position button enabled just
        // above stays on either way.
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
    public void OnSpareCompleted()
    {
        CanvasFTUE.instance.buttonSetPosition.SetActive(false);
        CanvasFTUE.instance.panelSapre.SetActive(false);
    }
}
