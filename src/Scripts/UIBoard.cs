/*
 * Receives shot outcomes during play and forwards each to PinResultEffects. Outside single-player
 * it also updates strike and spare totals in the user's profile and triggers pin-count and
 * perfect-game achievements. It registers itself with ClassReferencesUIModel in Awake, and
 * boardState records which kind of result was last shown.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using System.Text.RegularExpressions;
using Com.Quavovel.Bowling.Api;

namespace Com.Quavovel.Bowling.GameUI
{
    public class UIBoard : MonoBehaviour
    {
        enum BoardState
        {
            NoState,
            ShotResult,
            Message,
            PinStatusUI,
        };

        public GameObject pinStatusObject;
        public GameObject resultObject;
        /// <summary>
        /// Last pin count extracted from a message by ShowMessage.
        /// </summary>
        private int numberofPins = 0;

        private BoardState boardState { get; set; }
        public int strikeCounterPlayer { get; set; }
        public int strikeCountPracticeMode { get; set; }
        public int spareCountPracticeMode { get; set; }
        void Awake()
        {
            // If ClassReferencesUIModel.instance is not set yet, the NullReferenceException is
            // caught and logged, and this board stays unregistered.
            try
            {
                ClassReferencesUIModel.instance.uIBoardScript = this;
            }
            catch (System.NullReferenceException invalidRef)
            {

                Debug.Log("uIBoardScript not found !!!" + invalidRef);
            }
        }

        // Use this for initialization
        void Start()
        {
            boardState = BoardState.NoState;
        }

        public void ShowPinStatus()
        {

            boardState = BoardState.PinStatusUI;
        }
        public void ShowStrike()
        {
            // Profile totals count only for user index 0 outside single-player; the effect and the
            // practice tally below run on every strike.
            if ((int)ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == 0 && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
            {
                strikeCounterPlayer = strikeCounterPlayer + 1;
                DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalStrikes = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalStrikes + 1;
                // Equality fires once, on the exact count: with a game length of 10 that is the
                // 12th strike.
                if (strikeCounterPlayer == ClassReferencesGamePlayModel.instance.ruleBoardScript.GetGameLength() + 2)
                {
                    DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.PerfectGames = DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.PerfectGames + 1;
                    if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
                    {
                        AchievementController.Instance.PerfectGame();
                    }
                }
            }

            PinResultEffects.Instance.OnStrike();
            strikeCountPracticeMode = strikeCountPracticeMode + 1;
        }

        public void ShowSpare()
        {
            // Same user and game-type filter as ShowStrike; the effect and practice tally again
            // run unconditionally.
            if ((int)ClassReferencesGamePlayModel.instance.gameControllerScript.GetCurrentUser() == 0 && ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalSpares += 1;
            }
            PinResultEffects.Instance.OnSpare();
            spareCountPracticeMode = spareCountPracticeMode + 1;
        }

        public void ShowTimeOut()
        {
            PinResultEffects.Instance.OnTimeOut();
        }

        public void ShowMiss()
        {
            PinResultEffects.Instance.OnMiss();
        }

        public void ShowGutterBall()
        {
            PinResultEffects.Instance.OnGutter();
        }

        public void ShowShot()
        {
            PinResultEffects.Instance.OnShot();
        }


        public void ShowMessage(string message)
        {
            string num;
            bool result;

            // Takes the first run of digits: "7 pins" gives 7, and with no digits the parse fails
            // and numberofPins becomes 0.
            num = Regex.Match(message, @"\d+").Value;
            result = int.TryParse(num, out this.numberofPins);

            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() != GameModel.GameType.SinglePlayer)

                AchievementController.Instance.KnockDownPins(numberofPins);

            boardState = BoardState.Message;
            int num1 = 0;
            // int.Parse needs the whole message to be a number: "7" shows seven pins, while "7
            // pins" throws, is logged and shows no pin effect.
            try
            {
                num1 = int.Parse(message);
                PinResultEffects.Instance.OnPinShow(num1);
            }
            catch (System.Exception exp)
            {
                Debug.Log(message + " " + exp);
            }

        }

        public void HideMessage()
        {
            // Hides the current effect and returns the board to NoState.
            PinResultEffects.Instance.HideEffect();
            boardState = BoardState.NoState;
        }
    }
}
