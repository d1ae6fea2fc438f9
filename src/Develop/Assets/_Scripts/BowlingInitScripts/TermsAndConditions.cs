/*
 * Runs the terms-and-conditions popup: Start logs a screen event, and the player either accepts,
 * which stores a PlayerPrefs flag, calls FTUEController.StartFTUE and destroys the popup, or
 * quits, which logs a rejection and closes the application after half a second. The isSelected
 * flag lets only the first button press take effect, though Quit's close sound plays on every
 * press. Update turns off ball throwing on every frame while the popup exists.
 */
using UnityEngine;
using System.Collections;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
public class TermsAndConditions : MonoBehaviour
{
    public static TermsAndConditions instance;
    bool isSelected;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        DashboardManager.Instance.AnalyticsScreenEvent("TERMS N CONDITION POPUP LAUNCHED");
        Debug.Log("<color=green>TERMS_N_CONDITION_POPUp </color>");
        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("TERMS N CONDITION POPUP LAUNCHED");
        }
    }

    public void Accept()
    {
        if(!isSelected)
        {
            isSelected = true;
            AudioManager.instance.PlayOneShotSound("sfx_accept_button");
            PlayerPrefs.SetInt(LocalDatabase.instance.is_Terms_And_Condition_Accepted, 1);
            FTUEController.instance.StartFTUE();
            Destroy(this.gameObject);
        }
    }
   
    public void Quit()
    {
        AudioManager.instance.PlayOneShotSound("CloseClip");
        if (!isSelected)
        {
            isSelected = true;
            // Stopping by name before starting means at most one QuitApp runs; a string-based
            // StopCoroutine only stops coroutines that were started with that same string.
            StopCoroutine("QuitApp");
            StartCoroutine("QuitApp");
        }
    }

    IEnumerator QuitApp()
    {
        DashboardManager.Instance.AnalyticsScreenEvent("TERMS N CONDITION REJECTED");
        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("TERMS N CONDITION REJECTED");
        }
        yield return new WaitForSeconds(0.5f);   
        Debug.Log("QuitApp");
        Application.Quit();
    }

    void Update()
    {
         ClassReferencesUIModel.instance.inputManagerScript.userCanThrowBall = false;
    }
}
