/*
 * Hides the relaunch panel, then reloads the splash screen scene.
 */
using UnityEngine;

public class ReloadGame : MonoBehaviour
{
    public GameObject relaunchPanel;
    public void OnReloadGame()
    {
        relaunchPanel.SetActive(false);
        GameSceneManager.LoadSplashScreenScene();
    }
}
