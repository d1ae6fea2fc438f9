/*
 * Shows the per-frame banners and the frame-result notifiers during a match. Start clears the
 * results and shows the banner for frame 0. ShowNotifier and ShowNotifierOnTieTurn pick one result
 * notifier, play a sound, then restart a coroutine that reports notifierHideTime to the game
 * controller and hides the notifier after that time. Banners stay off in the tutorial, and result
 * notifiers only appear while GameManager's shared state is GameRunning.
 */
using UnityEngine;
using System.Collections;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using BowlingEngine.RuleEngine;
using UnityEngine.UI;

public class GamePlayNotifier : MonoBehaviour {

    public static GamePlayNotifier instance;

    public GameObject youWonFrameNotifier;
    public GameObject youLostFrameNotifier;
    public GameObject tieFrameNotifier;

    public GameObject goingToSuperShotNotifier;

    public float notifierHideTime;

    public GameObject[] frameNotifier;
    public GameObject[] superFrameNotifier;

    //Frame Notifier Individual Message

    public Text youWonFrameMessage;
    public Text opponentWonFrameMessage;
    public Text tieFrameMessage;
    public Text supershotMessage;
    public Text secondShotMessage;

    //for Awake
    void Awake() {
        instance = this;
    }

    // Use this for initialization
    void Start() {
        ResetFrameResultNotifier();

        InitializeFrameNotifier(0);

    }

    /// <summary>
    /// Unlike ShowFrameNotifier, this does not check the game state, so the first banner appears
    /// even before the match is running. In the tutorial, every banner stays off.
    /// </summary>
    void InitializeFrameNotifier(int thisFrameNumber) {
        OffAllFrameNotifier();
        if (GameManager.CreateFactory().isFTUE)
            return;
        frameNotifier[thisFrameNumber].SetActive(true);
    }

    /// <summary>
    /// The flags are checked in this order: goingToSuperShot, youWinFrame, youLostFrame, tieFrame.
    /// Only the first true one is shown. If all are false, nothing shows but the hide timer still
    /// restarts. Outside GameRunning the method only clears the notifiers.
    /// </summary>
    public void ShowNotifier(bool goingToSuperShot, bool youWinFrame, bool youLostFrame, bool tieFrame) {
        ResetFrameResultNotifier();

        //show notifier Based on game state
        if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning) {
            if (goingToSuperShot) {

                supershotMessage.text = "GOING TO\nSUPER SHOT!";
                tieFrameNotifier.SetActive(false);
                youWonFrameNotifier.SetActive(false);
                youLostFrameNotifier.SetActive(false);

                goingToSuperShotNotifier.SetActive(true);
            } else if (youWinFrame) {

                youWonFrameMessage.text = "YOU WON\nTHIS FRAME!";

                AudioManager.instance.PlayOneShotSound("EffectStrike");

                tieFrameNotifier.SetActive(false);
                youWonFrameNotifier.SetActive(true);
                youLostFrameNotifier.SetActive(false);
                goingToSuperShotNotifier.SetActive(false);
            } else if (youLostFrame) {

                // A Facebook opponent is named by their upper-cased user name; any other opponent
                // gets the generic message.
                if (!RivalProfile.instance.IsOpponentFromFB()) {
                    opponentWonFrameMessage.text = "OPPONENT WON\nTHIS FRAME!";
                } else {
                    opponentWonFrameMessage.text = RivalProfile.instance.GetUserName().ToUpper() + " WON\nTHIS FRAME!";
                }


                AudioManager.instance.PlayOneShotSound("EffectTimeOutNMiss");
                tieFrameNotifier.SetActive(false);
                youWonFrameNotifier.SetActive(false);
                youLostFrameNotifier.SetActive(true);
                goingToSuperShotNotifier.SetActive(false);
            } else if (tieFrame) {

                tieFrameMessage.text = "TIED";

                AudioManager.instance.PlayOneShotSound("EffectTimeOutNMiss");
                tieFrameNotifier.SetActive(true);
                youWonFrameNotifier.SetActive(false);
                youLostFrameNotifier.SetActive(false);
                goingToSuperShotNotifier.SetActive(false);
            }

            // Stopping the coroutine by name before starting it resets the timer. A new result
            // therefore gets the full notifierHideTime instead of being hidden early by an older
            // coroutine.
            StopCoroutine("WaitAndResetNotifier");
            StartCoroutine("WaitAndResetNotifier");
        }
    }

    /// <summary>
    /// Shows the tie notifier together with the second-shot line. ResetFrameResultNotifier hides
    /// that line again.
    /// </summary>
    public void ShowNotifierOnTieTurn() {
        ResetFrameResultNotifier();
        //show notifier Based on game state
        if (GameManager.CreateFactory().GetGameState() == GameModel.GameState.GameRunning) {

            tieFrameMessage.text = "TIED";
            secondShotMessage.text = "2nd SHOT COMING UP!";

            secondShotMessage.gameObject.SetActive(true);

            AudioManager.instance.PlayOneShotSound("EffectTimeOutNMiss");
            tieFrameNotifier.SetActive(true);
            youWonFrameNotifier.SetActive(false);
            youLostFrameNotifier.SetActive(false);
            goingToSuperShotNotifier.SetActive(false);

            StopCoroutine("WaitAndResetNotifier");
            StartCoroutine("WaitAndResetNotifier");
        }
    }

    IEnumerator WaitAndResetNotifier() {

        ClassReferencesGamePlayModel.instance.gameControllerScript.frameNotifierTime = notifierHideTime;

        yield return new WaitForSeconds(notifierHideTime);
        ResetFrameResultNotifier();
    }

    public void ResetFrameResultNotifier() {
        tieFrameNotifier.SetActive(false);
        youWonFrameNotifier.SetActive(false);
        youLostFrameNotifier.SetActive(false);
        goingToSuperShotNotifier.SetActive(false);

        secondShotMessage.gameObject.SetActive(false);
    }

    public void ShowFrameNotifier(int thisFrameNumber) {
        OffAllFrameNotifier();

        // OffAllFrameNotifier has already cleared every banner, so returning early here leaves
        // none visible in the tutorial or when the match is not running.
        if (GameManager.CreateFactory().isFTUE || GameManager.CreateFactory().gameState != GameModel.GameState.GameRunning)
            return;


        // Under the Legacy rule engine, the last frame always uses banner 3. Otherwise, frame
        // numbers at or past the last index fall back to banner 2. For example, with four banners,
        // frame 5 shows banner 2 and frame 1 shows banner 1.
        if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy && ClassReferencesGamePlayModel.instance.ruleBoardScript.IsLastFrame()) {
            frameNotifier[3].SetActive(true);
        } else if (thisFrameNumber >= frameNotifier.Length - 1) {
            frameNotifier[2].SetActive(true);
        } else {
            frameNotifier[thisFrameNumber].SetActive(true);
        }
    }

    public void OffAllFrameNotifier () {

        // Both arrays are cleared here, so showing a frame banner also hides any super-frame
        // banner, and the reverse.
        for (int i = 0; i < superFrameNotifier.Length; i++) {
            superFrameNotifier[i].SetActive(false);
        }

        for (int i = 0; i < frameNotifier.Length; i++) {
            frameNotifier[i].SetActive(false);
        }

    }

    public void ShowSuperFrameNotifier(int thisFrameNumber) {
        OffAllFrameNotifier();

        if (GameManager.CreateFactory().isFTUE || GameManager.CreateFactory().gameState != GameModel.GameState.GameRunning)
            return;


        // A super frame within the array's length uses banner 0, and any later one uses banner 1.
        // For example, with two entries, frames 0 and 1 show banner 0 and frame 2 shows banner 1.
        if (thisFrameNumber >= superFrameNotifier.Length) {
            superFrameNotifier[1].SetActive(true);
        } else {
            superFrameNotifier[0].SetActive(true);
        }

    }
}
