/*
 * Shows or hides a single flick animation object through a static instance. Start hides it, so it
 * stays hidden until ShowFlickAnimation is called.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;

public class CanvasNoInteraction : MonoBehaviour {

    public static CanvasNoInteraction instance;

    public GameObject flickObject;

    void Awake() {
        instance = this;
    }

    // Use this for initialization
    void Start () {
        HideFlickAnimation();
    }

    public void HideFlickAnimation()
    {
        flickObject.SetActive(false);
    }

    public void ShowFlickAnimation()
    {
        flickObject.SetActive(true);
    }
}
