/*
 * While this object is active, it keeps gesture input switched off for User_1 during a running
 * game, hides the flick animation and resets the frame result notifier. It applies this in Awake
 * and OnEnable and again on every Update. Disabling or destroying it switches gesture input back
 * on under the same User_1 and running-game test.
 */
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using UnityEngine;
using UnityEngine.UI;

public class InputControlHandler : MonoBehaviour {
    private void OnEnable()
    {
        // These singletons are read without null checks, so ClassReferencesGamePlayModel and
        // ClassReferencesUIModel must exist before this object wakes.
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
        {
           if(GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
            ClassReferencesUIModel.instance.gestureScript.canTakeGestureInput = false;
        }

        if ((CanvasNoInteraction.instance))
        {
            CanvasNoInteraction.instance.HideFlickAnimation();
        }

        if(GamePlayNotifier.instance)
        {
            GamePlayNotifier.instance.ResetFrameResultNotifier();
        }
    }

    /// <summary>
    /// Awake runs once when the object loads, even if the component starts disabled, so the same
    /// setup is applied then.
    /// </summary>
    private void Awake()
    {
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
        {
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
                ClassReferencesUIModel.instance.gestureScript.canTakeGestureInput = false;
        }

        if ((CanvasNoInteraction.instance))
        {
            CanvasNoInteraction.instance.HideFlickAnimation();
        }

        if (GamePlayNotifier.instance)
        {
            GamePlayNotifier.instance.ResetFrameResultNotifier();
        }
    }

    /// <summary>
    /// Because this repeats every frame, any change made elsewhere to canTakeGestureInput, the
    /// flick animation or the notifier is undone on the next Update while this is enabled.
    /// </summary>
    private void Update()
    {
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
        {
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
                ClassReferencesUIModel.instance.gestureScript.canTakeGestureInput = false;
        }

        if ((CanvasNoInteraction.instance))
        {
            CanvasNoInteraction.instance.HideFlickAnimation();
        }

        if (GamePlayNotifier.instance)
        {
            GamePlayNotifier.instance.ResetFrameResultNotifier();
        }
    }

    /// <summary>
    /// The user and game state are tested again here, so if the game is no longer running when the
    /// object is disabled, canTakeGestureInput keeps the false value set earlier.
    /// </summary>
    private void OnDisable()
    {
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
        {
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
                ClassReferencesUIModel.instance.gestureScript.canTakeGestureInput = true;
        }
    }

    private void OnDestroy()
    {
        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)
        {
            if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning)
                ClassReferencesUIModel.instance.gestureScript.canTakeGestureInput = true;
        }
    }
}
