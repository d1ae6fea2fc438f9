/*
 * Shows the on-screen feedback for each throw, namely strike streak labels, spare, gutter, miss,
 * time-out, pin counts, bonus pins and the sliding turn banners, and plays the matching sounds.
 * Separate strike streak states are kept for User_1 and User_2: OnStrike advances the current
 * user's state one step per strike, and SetSrikeShotType resets it on any non-strike result. Most
 * effects only swap sprites and activate preset objects, and HideEffect turns them off again.
 * Bonus pins reach the rule engine after a delay, and turn banners tween in, wait
 * turnEffectWaitTime, then tween out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.Bowling;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using UnityEngine.UI;


namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// Other scripts reach it through the static Instance, so exactly one should be in the scene.
    /// </summary>
    public class PinResultEffects : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake; if several exist, the last one to wake is the one used.
        /// </summary>
        public static PinResultEffects Instance;
        /// <summary>
        /// Effect roots toggled on and off: strikeNSpareBall carries strike, spare and pin-count
        /// labels, gutterBall carries gutter, miss and time-out labels, and bonusScore carries the
        /// bonus text.
        /// </summary>
        public GameObject gutterBall, strikeNSpareBall, perfactGame, bonusScore;
        public Image currentEffect0, currentEffect1, currentEffect2, gutterImg;
        /// <summary>
        /// Streak state for User_1, advanced by OnStrike and returned to NoType by SetSrikeShotType
        /// or by the strike after PerfactGame is reached.
        /// </summary>
        public StrikeShotType playerStrikeShotType = StrikeShotType.NoType;           //using this variable to determine what shop type is occured to current user
        /// <summary>
        /// Same streak state for User_2; ResetOponentStrike can also clear it without checking
        /// whose turn it is.
        /// </summary>
        public StrikeShotType opponentStrikeShotType = StrikeShotType.NoType;        //using this variable to determine what shop type is occured to oppponent
        /// <summary>
        /// Indexed directly: 0 to 10 follow the strike streak, 12 is spare, 14 gutter, 15 miss and
        /// 16 time-out, so the list needs at least 17 entries.
        /// </summary>
        public List<Sprite> textEffects = new List<Sprite>();
        /// <summary>
        /// Indexed by pin count minus one, so OnPinShow needs nine entries for counts 1 to 9.
        /// </summary>
        public List<Sprite> textForPinCount = new List<Sprite>();
        /// <summary>
        /// Only indices 0 and 1 are used, because bonusNumber wraps back to 0 after reaching 2.
        /// </summary>
        public List<Sprite> textForBonus = new List<Sprite>();
        public TweenPosition yourTrunTweenPosition, opponentTrunTweenPosition;
        /// <summary>
        /// Selects the next bonus sprite, alternating 0, 1, 0 on successive OnBonus calls, and goes
        /// back to 0 in HideBonus.
        /// </summary>
        int bonusNumber = 0;
        /// <summary>
        /// Banner tweens move from -turnTweenX to 0 on the way in and from 0 to +turnTweenX on the
        /// way out, with turnTweenY as the height; turnEffectWaitTime is the pause in seconds
        /// between the two.
        /// </summary>
        public float turnTweenX, turnTweenY, turnTweenZ, turnEffectWaitTime;
        /// <summary>
        /// Shared by both banners, so whichever banner is shown first gets the one-second delay and
        /// every later banner of either kind appears at once.
        /// </summary>
        bool alreadyNotifiedTurnNotificaiton = false;
        public Text youTurnText, opponentTurnText;

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            // Both streaks start empty, so the first strike of a match shows textEffects[0].
            playerStrikeShotType = StrikeShotType.NoType;
            opponentStrikeShotType = StrikeShotType.NoType;
            // Hides the banners until a ShowYourTurnEffect or ShowOpponentTurnEffect call
            // activates them.
            yourTrunTweenPosition.gameObject.SetActive(false);
            opponentTrunTweenPosition.gameObject.SetActive(false);
        }

        /// <summary>
        /// Uses the current user's streak to pick the label, then moves the streak to the next
        /// state. For example, three strikes in a row for User_1 go NoType to Strike to Double to
        /// Turkey and show textEffects 0, 1 and 2. When no user matches, nothing but the sound
        /// happens.
        /// </summary>
        public void OnStrike()
        {
            AudioManager.instance.PlayOneShotSound("EffectStrike");                                 //play strike sound

            // The user is read at call time, so this must run before the game controller switches
            // turns.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)           //check if this your chance
            {
                switch (playerStrikeShotType)
                {
                    case StrikeShotType.NoType:
                        playerStrikeShotType = StrikeShotType.Strike;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[0];          //set strike Image sprite

                        ShowStrike();
                        break;
                    case StrikeShotType.Strike:
                        playerStrikeShotType = StrikeShotType.Double;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[1];          //set double Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Double:
                        playerStrikeShotType = StrikeShotType.Turkey;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[2];          //set trukey Image sprite
                        // The turkey achievement is counted only for User_1 and only outside
                        // single-player games.
                        if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
                        {
                            AchievementController.Instance.ScoreTurkeys();
                        }
                        ShowStrike();
                        break;
                    case StrikeShotType.Turkey:
                        // On a Frames_3 board the fourth strike stores PerfactGame while still
                        // showing textEffects[3], so the fifth strike takes the PerfactGame
                        // branch; on other boards the streak continues to Hambone.
                        if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_3)         //if last frame it means player hit strike four times in a game
                        {
                            playerStrikeShotType = StrikeShotType.PerfactGame;      //if this is perfact match then show perfect match ntoifiaction
                        }
                        else
                        {
                            playerStrikeShotType = StrikeShotType.Hambone;
                        }
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[3];          //set hambone Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Hambone:
                        playerStrikeShotType = StrikeShotType.Yahtzee;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[4];          //set Yahtzee Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Yahtzee:
                        // Same check for Frames_5: the sixth strike stores PerfactGame, and on
                        // other boards the streak goes on to Six_Pack.
                        if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_5)       //if last frame it means player hit strike five times in a game
                        {
                            playerStrikeShotType = StrikeShotType.PerfactGame;              //if this is perfact match then show perfect match ntoifiaction
                        }
                        else
                        {
                            playerStrikeShotType = StrikeShotType.Six_Pack;
                        }
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[5];          //set Six_Pack Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Six_Pack:
                        playerStrikeShotType = StrikeShotType.SevenInRow;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[6];          //set SevenInRow Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.SevenInRow:
                        // Same check for Frames_7: the eighth strike stores PerfactGame, and on
                        // other boards the streak goes on to EightInRow.
                        if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_7)     //if last frame it means player hit strike seven times in a game
                        {
                            playerStrikeShotType = StrikeShotType.PerfactGame;          //if this is perfact match then show perfect match ntoifiaction
                        }
                        else
                        {
                            playerStrikeShotType = StrikeShotType.EightInRow;
                        }
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[7];          //set  EightInRow Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.EightInRow:
                        playerStrikeShotType = StrikeShotType.NineInRow;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[8];          //set NineInRow Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.NineInRow:
                        playerStrikeShotType = StrikeShotType.TenInRow;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[9];          //set TenInRow Image sprite
                        ShowStrike();
                        break;
                    // After ten straight strikes the label is textEffects[10], and the next strike
                    // reaches the PerfactGame branch.
                    case StrikeShotType.TenInRow:           //this is perfact game
                        playerStrikeShotType = StrikeShotType.PerfactGame;          //set current shot type
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[10];          //set PerfactGame Image sprite
                        ShowStrike();
                        break;
                    // Shows the perfect game image and particles instead of a streak label, and
                    // clears the streak so a further strike starts again at Strike.
                    case StrikeShotType.PerfactGame:
                        playerStrikeShotType = StrikeShotType.NoType;
                        perfactGame.SetActive(true);                                //Set on perfect game image              
                        ParticlesController.instance.PerfactGameEffect();
                        AudioManager.instance.PlayOneShotSound("EffectPerfactGame");
                        break;
                }
            }else if(ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                // Follows the same steps as the User_1 branch but counts no achievement.
                switch (opponentStrikeShotType)          //check current shot type to get type of shot like strike, turkey etc
                {
                    case StrikeShotType.NoType:
                        opponentStrikeShotType = StrikeShotType.Strike;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[0];          //set strike Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Strike:
                        opponentStrikeShotType = StrikeShotType.Double;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[1];          //set double Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Double:
                        opponentStrikeShotType = StrikeShotType.Turkey;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[2];          //set trukey Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Turkey:
                        if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_3)         //if last frame it means player hit strike four times in a game
                        {
                            opponentStrikeShotType = StrikeShotType.PerfactGame;    //if this is perfact match then show perfect match ntoifiaction, otherwise skip 5th hit show hambone
                        }
                        else
                        {
                            opponentStrikeShotType = StrikeShotType.Hambone;
                        }
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[3];          //set hambone Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Hambone:
                        opponentStrikeShotType = StrikeShotType.Yahtzee;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[4];          //set Yahtzee Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Yahtzee:
                        if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_5)       //if last frame it means player hit strike five times in a game
                        {
                            opponentStrikeShotType = StrikeShotType.PerfactGame;            //if this is perfact match then show perfect match ntoifiaction, otherwise skip 6th hit show six pack
                        }
                        else
                        {
                            opponentStrikeShotType = StrikeShotType.Six_Pack;
                        }
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[5];          //set Six_Pack Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.Six_Pack:
                        opponentStrikeShotType = StrikeShotType.SevenInRow;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[6];          //set SevenInRow Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.SevenInRow:
                        if (ClassReferencesGamePlayModel.instance.gameViewScript.gameLength == RuleEngineModel.RuleBoardType.Frames_7)      //if last frame it means player hit strike seven times in a game
                        {
                            opponentStrikeShotType = StrikeShotType.PerfactGame;            //if this is perfact match then show perfect match ntoifiaction, otherwise skip 8th hit show eight in a row
                        }
                        else
                        {
                            opponentStrikeShotType = StrikeShotType.EightInRow;
                        }
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[7];          //set  EightInRow Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.EightInRow:
                        opponentStrikeShotType = StrikeShotType.NineInRow;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[8];          //set NineInRow Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.NineInRow:
                        opponentStrikeShotType = StrikeShotType.TenInRow;
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[9];          //set TenInRow Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.TenInRow:
                        opponentStrikeShotType = StrikeShotType.PerfactGame;        //set current shot type
                        currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[10];          //set PerfactGame Image sprite
                        ShowStrike();
                        break;
                    case StrikeShotType.PerfactGame:
                        opponentStrikeShotType = StrikeShotType.NoType;
                        perfactGame.SetActive(true);                                         //Set on perfect game image
                        ParticlesController.instance.PerfactGameEffect();
                        AudioManager.instance.PlayOneShotSound("EffectPerfactGame");
                        break;
                }
            }
        }

        /// <summary>
        /// Pin-count labels use this too, since they share the strikeNSpareBall object with strike
        /// and spare labels.
        /// </summary>
        private void ShowStrike()
        {
            strikeNSpareBall.SetActive(true);
        }

        /// <summary>
        /// A spare ends the current user's strike streak, so the next strike shows textEffects[0]
        /// again.
        /// </summary>
        public void OnSpare()
        {
            AudioManager.instance.PlayOneShotSound("EffectSpare");                                 //play spare sound
            currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textEffects[12];            //set spare Image sprite
            strikeNSpareBall.SetActive(true);
            SetSrikeShotType();
        }

        /// <summary>
        /// Time-out, miss and gutter differ only in sound and label; each uses gutterImg rather
        /// than the three strike images and resets the streak.
        /// </summary>
        public void OnTimeOut()
        {
            AudioManager.instance.PlayOneShotSound("EffectTimeOutNMiss");                                 //play time out sound
            gutterImg.sprite = textEffects[16];
            gutterBall.SetActive(true);
            SetSrikeShotType();
        }

        public void OnMiss()
        {
            AudioManager.instance.PlayOneShotSound("EffectTimeOutNMiss");                                 //play miss sound
            gutterImg.sprite = textEffects[15];
            gutterBall.SetActive(true);
            SetSrikeShotType();
        }

        public void OnGutter()
        {
            AudioManager.instance.PlayOneShotSound("EffectGutter");                                 //play gutter sound
            gutterImg.sprite = textEffects[14];                                 //set gutter Image sprite
            gutterBall.SetActive(true);
            SetSrikeShotType();
        }

        /// <summary>
        /// For a pin count from 1 to 9, shows textForPinCount[pinNumber - 1] on all three effect
        /// images, so 7 shows entry 6. This does not touch either streak.
        /// </summary>
        public void OnPinShow(int pinNumber)
        {
            AudioManager.instance.PlayOneShotSound("EffectSinglePins");                                  //play pin sound
            // Any other value, such as 0 or 10, leaves the previous sprites in place but still
            // activates the effect object below.
            switch (pinNumber)
            {
                case 1:
                    currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textForPinCount[0];     //set 1 Image sprite
                    break;
                case 2:
                    currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textForPinCount[1];     //set 2 Image sprite
                    break;
                case 3:
                    currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textForPinCount[2];     //set 3 Image sprite
                    break;
                case 4:
                    currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textForPinCount[3];     //set 4 Image sprite
                    break;
                case 5:
                    currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textForPinCount[4];     //set 5 Image sprite
                    break;
                case 6:
                    currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textForPinCount[5];     //set 6 Image sprite
                    break;
                case 7:
                    currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textForPinCount[6];     //set 7 Image sprite
                    break;
                case 8:
                    currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textForPinCount[7];     //set 8 Image sprite
                    break;
                case 9:
                    currentEffect0.sprite = currentEffect1.sprite = currentEffect2.sprite = textForPinCount[8];     //set 9 Image sprite
                    break;
            }
            ShowStrike();
        }

        /// <summary>
        /// Lets callers end the streak without showing any effect.
        /// </summary>
        public void OnShot()                //after shot is played reset the strike shot type
        {
            SetSrikeShotType();
        }

        /// <summary>
        /// Turns off every throw result effect and also resets the bonus sprite alternation through
        /// HideBonus.
        /// </summary>
        public void HideEffect()
        {
            strikeNSpareBall.SetActive(false);
            gutterBall.SetActive(false);
            HideBonus();
        }

        /// <summary>
        /// Shows a bonus label right away and adds scoreValue to the score 1.2 seconds later.
        /// </summary>
        public void OnBonus(int scoreValue)
        {
            // Needs a bonusScore object that has an Image component.
            bonusScore.gameObject.GetComponent<Image>().sprite = textForBonus[bonusNumber];
            bonusScore.SetActive(true);
            bonusNumber++;
            // Wraps the index so the two bonus sprites alternate on calls made before the next
            // HideEffect.
            if (bonusNumber >= 2) { bonusNumber = 0; }
            // Started by name, so a string-based StopCoroutine could cancel it; each call starts
            // its own copy and adds its own points.
            StartCoroutine("ApplyBonusScore", scoreValue);             //send the call to rule engine controller to add the point
        }

        /// <summary>
        /// Gives the score to whoever is the current user when the delay ends, not when OnBonus was
        /// called.
        /// </summary>
        IEnumerator ApplyBonusScore(int scorevalue)
        {
            yield return new WaitForSeconds(1.2f);      //delay this to make sure the bonus text is appeared

            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)           //check if this your chance
            {
                // The first argument picks the player slot: 0 for User_1 and 1 for User_2.
                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateBonusPinScore(0, scorevalue);
                AchievementController.Instance.CollectBonusPins();
                // Counts the number of bonus pins collected, not their points.
                CurrentMatchStatus.instance.totalBonusPin_User_1 += 1;
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                ClassReferencesGamePlayModel.instance.ruleEngineControllerScript.UpdateBonusPinScore(1, scorevalue);
                CurrentMatchStatus.instance.totalBonusPin_User_2 += 1;
            }
        }

        /// <summary>
        /// Also called by HideEffect, so hiding always resets the next bonus sprite to
        /// textForBonus[0].
        /// </summary>
        void HideBonus()
        {
            bonusNumber = 0;
            bonusScore.SetActive(false);
        }


        /// <summary>
        /// Clears only the current user's streak, so one player's miss leaves the other player's
        /// streak unchanged.
        /// </summary>
        public void SetSrikeShotType()
        {
            //set strike type depend on current user chance
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_1)         //check if this your chance
            {
                playerStrikeShotType = StrikeShotType.NoType;          //reset current user shot, show result for the current user
            }
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == GameModel.CurrentUser.User_2)
            {
                opponentStrikeShotType = StrikeShotType.NoType;
            }
        }

        /// <summary>
        /// Clears User_2's streak no matter whose turn it is.
        /// </summary>
        public void ResetOponentStrike()
        {
            opponentStrikeShotType = StrikeShotType.NoType;
        }

        /// <summary>
        /// Slides in the YOUR TURN banner for User_1.
        /// </summary>
        public void ShowYourTurnEffect()
        {
            // Under the Legacy rule engine the banner shows only while playerChance_1 is 0; under
            // Modern it shows on every call.
            if ((ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy 
                && ClassReferencesGamePlayModel.instance.gameControllerScript.playerChance_1 == 0) 
                || ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern) {

                youTurnText.text = "YOUR TURN";
                // The very first banner of either kind is delayed by one second; later ones slide
                // in at once.
                if (!alreadyNotifiedTurnNotificaiton)
                    StartCoroutine("ShowYourTurnEffectForFirstTime");
                else 
                {
                    // Sets from and to before ResetToBeginning so the tween restarts from
                    // off-screen left even if the banner is still leaving to the right.
                    yourTrunTweenPosition.from = new Vector3(-turnTweenX, turnTweenY, turnTweenZ);
                    yourTrunTweenPosition.to = new Vector3(0, turnTweenY, 0);
                    yourTrunTweenPosition.ResetToBeginning();
                    yourTrunTweenPosition.gameObject.SetActive(true);
                    yourTrunTweenPosition.PlayForward();
                    // Stopping first restarts the hide timer, so a repeat call keeps the banner up
                    // for a full turnEffectWaitTime.
                    StopCoroutine("WaitAndHideYourTurnEffect");
                    StartCoroutine("WaitAndHideYourTurnEffect");
                }
            }
        }

        IEnumerator ShowYourTurnEffectForFirstTime()
        {
            yield return new WaitForSeconds(1.0f);
            // The flag is set only when the delay ends, not when the coroutine starts.
            alreadyNotifiedTurnNotificaiton = true;

            yourTrunTweenPosition.from = new Vector3(-turnTweenX, turnTweenY, turnTweenZ);
            yourTrunTweenPosition.to = new Vector3(0, turnTweenY, 0);
            yourTrunTweenPosition.ResetToBeginning();
            yourTrunTweenPosition.gameObject.SetActive(true);
            yourTrunTweenPosition.PlayForward();
            StopCoroutine("WaitAndHideYourTurnEffect");
            StartCoroutine("WaitAndHideYourTurnEffect");
        }

        /// <summary>
        /// Opponent version of the delayed first banner, with the same timing.
        /// </summary>
        IEnumerator ShowOpponentTurnEffectForFirstTime()
        {
            yield return new WaitForSeconds(1.0f);
            alreadyNotifiedTurnNotificaiton = true;

            opponentTrunTweenPosition.from = new Vector3(-turnTweenX, turnTweenY, turnTweenZ);
            opponentTrunTweenPosition.to = new Vector3(0, turnTweenY, 0);
            opponentTrunTweenPosition.ResetToBeginning();
            opponentTrunTweenPosition.gameObject.SetActive(true);
            opponentTrunTweenPosition.PlayForward();
            StopCoroutine("WaitAndHideOpponentTurnEffect");
            StartCoroutine("WaitAndHideOpponentTurnEffect");
        }

        /// <summary>
        /// Waits the configured time, then slides the banner out; the object stays active after the
        /// tween.
        /// </summary>
        IEnumerator WaitAndHideYourTurnEffect()
        {
            yield return new WaitForSeconds(turnEffectWaitTime);
            HideYourTurnEffect();
        }

        /// <summary>
        /// Slides out to +turnTweenX, the side opposite its entry, and then checks whether the
        /// bonus pin tip is due.
        /// </summary>
        void HideYourTurnEffect()
        {
            yourTrunTweenPosition.from = new Vector3(0, turnTweenY, 0);
            yourTrunTweenPosition.to = new Vector3(turnTweenX, turnTweenY, turnTweenZ);
            yourTrunTweenPosition.ResetToBeginning();
            yourTrunTweenPosition.PlayForward();

            ShowBonusPinNotifier();
        }

        /// <summary>
        /// Shows a one-time toast about bonus pins at most once, before User_1's first bonus frame
        /// under the Legacy rule engine.
        /// </summary>
        private void ShowBonusPinNotifier() {
            // The Count check comes before indexing selectedBonusPattern[0], and &&
            // short-circuits, so an empty pattern never gets indexed. For example, if frame_User_1
            // is 2, the toast shows when the first bonus pattern has frameNumber 3.
            if (!DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.bonusNotifierSeen && BonusController.instance.selectedBonusPattern.Count > 0 && ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy 
                && BonusController.instance.selectedBonusPattern[0].frameNumber == ClassReferencesGamePlayModel.instance.gameControllerScript.frame_User_1 + 1){
                Debug.Log("Show Bonus pin toster");
                GameObject toast = ObjectGenerator.GenerateUI("UI/GameplayInfoToast");
                toast.GetComponent<GamePlayInfoToast>().toastMessage.text = "<color=yellow>Bonus pin</color> gives you extra points";
                // Passing false keeps the toast's local layout rather than its world position
                // under the pop-up canvas.
                toast.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
                // Marks the tip as seen so later calls skip it.
                DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.bonusNotifierSeen = true;
            }
        }
        

        /// <summary>
        /// Slides in the opponent banner; like the player banner, it shows only while
        /// playerChance_2 is 0 under Legacy and on every call under Modern.
        /// </summary>
        public void ShowOpponentTurnEffect()
        {
            if ((ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Legacy 
                && ClassReferencesGamePlayModel.instance.gameControllerScript.playerChance_2 == 0) 
                || ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine == BallStatsZone.RuleEngine.Modern) {
                // Uses the rival's name in upper case only when the opponent comes from FB;
                // otherwise it uses a generic label.
                if (!RivalProfile.instance.IsOpponentFromFB()) {
                    opponentTurnText.text = "OPPONENT'S \nTURN";
                } else {
                    opponentTurnText.text = RivalProfile.instance.GetUserName().ToUpper() + "'S\nTURN";
                }

                // Shares the first-time flag with the player banner, so only the first banner
                // shown gets the one-second delay.
                if (!alreadyNotifiedTurnNotificaiton)
                    StartCoroutine("ShowOpponentTurnEffectForFirstTime");
                else 
                {
                    opponentTrunTweenPosition.from = new Vector3(-turnTweenX, turnTweenY, turnTweenZ);
                    opponentTrunTweenPosition.to = new Vector3(0, turnTweenY, 0);
                    opponentTrunTweenPosition.ResetToBeginning();
                    opponentTrunTweenPosition.gameObject.SetActive(true);
                    opponentTrunTweenPosition.PlayForward();
                    // Restarting the timer keeps repeated calls from hiding the banner early.
                    StopCoroutine("WaitAndHideOpponentTurnEffect");
                    StartCoroutine("WaitAndHideOpponentTurnEffect");
                }
            }
        }

        IEnumerator WaitAndHideOpponentTurnEffect()
        {
            yield return new WaitForSeconds(turnEffectWaitTime);
            HideOpponentTurnEffect();
        }

        /// <summary>
        /// Unlike HideYourTurnEffect, this does not check the bonus pin tip.
        /// </summary>
        void HideOpponentTurnEffect()
        {
            opponentTrunTweenPosition.from = new Vector3(0, turnTweenY, 0);
            opponentTrunTweenPosition.to = new Vector3(turnTweenX, turnTweenY, turnTweenZ);
            opponentTrunTweenPosition.ResetToBeginning();
            opponentTrunTweenPosition.PlayForward();
        }
    }
}
