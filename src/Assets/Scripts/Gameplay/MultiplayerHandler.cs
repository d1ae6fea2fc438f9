using Com.Quavovel.Bowling.GameUI;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    // Starts the next match of an online pairing from the result screen (rematch with the bot or with the player),
    // and tells whether the match is one with a Facebook friend.
    public class MultiplayerHandler : MonoBehaviour
    {
        public static MultiplayerHandler instance;

        public bool playWithFriends
        {
            get { return FBManager.instance != null && FBManager.instance.playWithFriendHubServer; }
        }

        void Awake()
        {
            instance = this;
        }

        public void StartRematchWithBot()
        {
            AIAlgorithm.instance.SetRematchCondition();
            StartRematch();
            ClassReferencesGamePlayModel.instance.gameControllerScript.SetMultiPlayerGameWithBot();
            ClassReferencesUIModel.instance.uIcontrollerScript.PlayWithBot();
        }

        public void StartRematchWithPlayer()
        {
            StartRematch();
            ClassReferencesGamePlayModel.instance.gameControllerScript.SetMultiPlayerGame();
            ClassReferencesUIModel.instance.uIcontrollerScript.PlayGame();
        }

        // Clears the finished match as going home does, keeping the rival; the same arena is played again.
        void StartRematch()
        {
            SocketManager.isRematch = true;
            GameController gameController = ClassReferencesGamePlayModel.instance.gameControllerScript;
            gameController.GameReady();
            gameController.ReloadGame();
            ClassReferencesUIModel.instance.uIModelnewScript.homeScreen.SetActive(false);
            gameController.isSearchingForRival = false;
            gameController.isRivalFound = true;
            ClassReferencesGamePlayModel.instance.gameViewScript.SetGameLength(ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaFrame);
        }
    }
}
