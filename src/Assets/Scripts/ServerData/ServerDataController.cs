using System.Collections;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.GameStateRecorder;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    // The game data of an online match between the two players: packs each kind as a DataPacket named by
    // ServerDataModel, tells it to the circle through SocketManager ("Tell"), and hands each packet heard from the
    // opponent ("Listen") to the part of the game it is for. Also sets the match up when the rival is found.
    public class ServerDataController : ServerDataModel
    {
        public static ServerDataController instance;
        public int arenaId;

        void Awake()
        {
            instance = this;
            dataPacket = new DataPacket();
        }

        #region Send
        public void SendData(string data)
        {
            if (SocketManager.Instance.Socket != null)
            {
                SocketManager.Instance.sendMessage("PublicDns", "Tell", data);
            }
        }

        string Pack(string type)
        {
            dataPacket.dataPacketType = type;
            string json = JsonUtility.ToJson(dataPacket);
            dataPacket = new DataPacket();
            return json;
        }

        public string CreateShotDataPacket(GameStateRecorderController.TurnAttributes thisTurn)
        {
            dataPacket.shotRecordedDatabaseTurn = thisTurn;
            return Pack(playerShotData);
        }

        public string CreateCallForShotDataPacket(GameStateRecorderController.TurnAttributes thisTurn)
        {
            dataPacket.shotRecordedDatabaseTurn = thisTurn;
            return Pack(callForShot);
        }

        public string CreateChatDataPacketForGamePlayScreen(string message)
        {
            dataPacket.chatMessage = message;
            return Pack(chatDataForGamePlay);
        }

        public string CreateChatDataPacketForResultScreen(string message)
        {
            dataPacket.chatMessage = message;
            return Pack(chatDataForGameResult);
        }

        public string CreateBonusPinsDataPacket(List<BonusController.SelectedBonusPattern> thisSelectedBonusPattern)
        {
            dataPacket.selectedBonusPattern = thisSelectedBonusPattern;
            return Pack(bonusPin);
        }

        public string CreateJackpotDataPacket(int thisJackpotAmount)
        {
            dataPacket.jackpotAmount = thisJackpotAmount;
            return Pack(jackpotData);
        }
        #endregion

        #region Receive
        public void OnReceiveData(string data)
        {
            if (data.StartsWith("\""))
            {
                data = new JSONObject(data).str;        // told as a JSON string
            }
            DataPacket packet = JsonUtility.FromJson<DataPacket>(data);
            if (packet == null)
            {
                return;
            }
            GameStateRecorderController.TurnAttributes turn = packet.shotRecordedDatabaseTurn;

            if (packet.dataPacketType == playerShotData && GameStateRecorderControllerForOpponent.instance)
            {
                GameStateRecorderControllerForOpponent.instance.ApplyPlayerShotDataInDatabase(turn, turn.frame, turn.turn, turn.shotRecordedState.zone);
            }
            else if (packet.dataPacketType == callForShot && CurrentMatchStatus.instance)
            {
                // The opponent asks for this player's shot: send its ten zones once it is recorded.
                CurrentMatchStatus.instance.frameStatusForDataSent[turn.frame].turnStatus[turn.turn].receivedCallForShotData = true;
                PlayerShotDataPacket shotDataPacket = new GameObject("PlayerShotDataPacket").AddComponent<PlayerShotDataPacket>();
                shotDataPacket.transform.SetParent(SingletonFB<PlayerShotDataPacketParent>.Instance.transform);
                shotDataPacket.SendDataForCall(turn.frame, turn.turn);
            }
            else if (packet.dataPacketType == chatDataForGamePlay)
            {
                if (packet.chatMessage == StringConstant.GameCompletedOnOpponentSide)
                {
                    SocketManager.Instance.OnGameCompletedOnOpponentSide();
                }
                else if (ChatManager.instance)
                {
                    ChatManager.instance.OnReceiveMessage(packet.chatMessage);
                }
            }
            else if (packet.dataPacketType == chatDataForGameResult && ChatFromResult.instance)
            {
                ChatFromResult.instance.OnRecievesChatForResult(packet.chatMessage);
            }
            else if (packet.dataPacketType == bonusPin)
            {
                BonusController.instance.AssignBonusPinsFromFirstPlayer(packet.selectedBonusPattern);
            }
            else if (packet.dataPacketType == jackpotData && CurrentMatchStatus.instance)
            {
                CurrentMatchStatus.instance.jackpotAmount_User_2 = packet.jackpotAmount;
            }
        }
        #endregion

        #region Rival
        // The player server closed the circle: its two humans, in joining order. The first to join plays first.
        public void PlayerJonied(JSONObject data)
        {
            MPData mpData = MPData.GetInstance();
            JsonUtility.FromJsonOverwrite(data.ToString(), mpData);
            if (mpData.Human.Count < 2)
            {
                return;
            }

            string myUserID = DashboardManager.Instance.dashboardInfo.userID;
            int me = mpData.Human.FindIndex(p => p.UserID == myUserID);
            SocketRequestInfo.Features rival = mpData.Human[me == 0 ? 1 : 0];

            MyStats.instance.playerPriority = me == 0 ? PlayerStats.PlayerPriority.First : PlayerStats.PlayerPriority.Second;
            RivalProfile.instance.UpdateRivalProfile(rival.UID, rival.ER, rival.PL, rival.BallName, rival.BallType, string.Empty,
                rival.MaleTopID, rival.FemaleTopID, rival.MaleBottomID, rival.FemaleBottomID, rival.MaleSetID, rival.FemaleSetID,
                rival.MaleShoesID, rival.FemaleShoesID, rival.GenderID, rival.MaleTopConstant, rival.FemaleTopConstant,
                rival.MaleBottomConstant, rival.FemaleBottomConstant, rival.MaleSetConstant, rival.FemaleSetConstant,
                rival.MaleShoesConstant, rival.FemaleShoesConstant, rival.GenderConstant, rival.opponentCurrentUsingHand, rival.opponentGender);
            DashboardManager.Instance.GetOpponentProfileData(rival.UserID, null);

            ServerDatabase.instance.gameStatsAtStart.matchID = mpData.M_ID + "_1";
            ServerDatabase.instance.gameStatsAtEnd.matchID = mpData.M_ID + "_1";
            ServerDatabase.instance.gameStatsAtStart.player2RealPerson = "Y";
            ServerDatabase.instance.gameStatsAtStart.userID1 = me == 0 ? myUserID : rival.UserID;
            ServerDatabase.instance.gameStatsAtStart.userID2 = me == 0 ? rival.UserID : myUserID;

            GameController gameController = ClassReferencesGamePlayModel.instance.gameControllerScript;
            gameController.isRivalFound = true;
            gameController.isSearchingForRival = false;
            gameController.SetMultiPlayerGame();

            if (!SocketManager.isRematch)           // a rematch is started by MultiplayerHandler
            {
                StartCoroutine(WaitAndPlay(true));
            }
        }

        // The hub found no human in time and gave a bot: the bot's profile was set when the arena was chosen.
        public void OnRivalFoundWithBots()
        {
            StartCoroutine(WaitAndPlay(false));
        }

        IEnumerator WaitAndPlay(bool withPlayer)
        {
            yield return new WaitForSeconds(2f);    // the rival shows on the find-rival screen
            if (withPlayer)
            {
                ClassReferencesUIModel.instance.uIcontrollerScript.PlayGame();
            }
            else
            {
                ClassReferencesUIModel.instance.uIcontrollerScript.PlayWithBot();
            }
        }
        #endregion
    }
}
