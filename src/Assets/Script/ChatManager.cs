using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;

namespace Com.Quavovel.Bowling.Gameplay
{
    // The chat of the game-play screen: a button for each message of the player's chat pack; a message sent shows
    // over the player, goes to the opponent (a bot answers with a mapped message after a while), and an opponent's
    // message shows over the opponent.
    public class ChatManager : MonoBehaviour
    {
        public static ChatManager instance;
        public float chatOffTime;

        public GameObject chatWindow;
        public GameObject chatButtonsPanel;
        public GameObject playerChatPopUp;
        public GameObject oppChatPopUp;
        public Text playerChatText;
        public Text oppChatText;

        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            GenerateChatButton();
        }

        ChatData.ChatPack GetChatPack()
        {
            ChatData.ChatPackID packID = DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.currentUsingChatPackId;
            return ClassReferencesData.instance.chatData.chatPack.Find(p => p.chatPackID == packID);
        }

        void GenerateChatButton()
        {
            ChatData.ChatPack chatPack = GetChatPack();
            if (chatPack == null || chatButtonsPanel.transform.childCount > 0)
            {
                return;
            }
            for (int a = 0; a < chatPack.chatMessage.Count; a++)
            {
                GameObject chatBtn = ObjectGenerator.GenerateUI("UI/ChatButton");
                chatBtn.name = "ChatButton" + a;
                chatBtn.GetComponent<ChatButtonController>()._ChatButtonController(a, chatPack.chatMessage[a]);
                chatBtn.GetComponentInChildren<Text>().text = chatPack.chatMessage[a];
                chatBtn.transform.SetParent(chatButtonsPanel.transform, false);
            }
        }

        void OnDisable()
        {
            playerChatPopUp.SetActive(false);
            oppChatPopUp.SetActive(false);
        }

        public void OnChatButtonClicked()
        {
            chatWindow.SetActive(!chatWindow.activeSelf);
        }

        public void CloseChat()
        {
            chatWindow.SetActive(false);
        }

        public void OnSendMessageButton(int chatMessageIndex, string chatMessage)
        {
            StopCoroutine("ClearMessagePlayer");
            CloseChat();
            playerChatText.text = chatMessage;
            playerChatPopUp.SetActive(true);
            AudioManager.instance.PlayOneShotSound("ChatMessage");

            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                ServerDataController.instance.SendData(ServerDataController.instance.CreateChatDataPacketForGamePlayScreen(chatMessage));
            }
            else if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer_Bot)
            {
                StopCoroutine("BotReply");
                StartCoroutine("BotReply", chatMessageIndex);
            }
            StartCoroutine("ClearMessagePlayer");
        }

        // The bot answers with one of the messages mapped to the one it got, after a random time.
        IEnumerator BotReply(int chatMessageIndex)
        {
            ChatData chatData = ClassReferencesData.instance.chatData;
            ChatData.ChatPack chatPack = GetChatPack();
            ChatData.ChatMapping mapping = chatData.chatMapping.Find(m => m.chatPackID == chatPack.chatPackID);
            ChatData.ChatMessageIndex replies = mapping == null ? null : mapping.chatMessageIndex.Find(m => m.chatIndex == chatMessageIndex);
            if (replies == null || replies.chatMappedIndex.Count == 0)
            {
                yield break;
            }
            yield return new WaitForSeconds(Random.Range(chatData.chatDataValue.replyMinTime, chatData.chatDataValue.replyMaxTime + 1));
            OnReceiveMessage(chatPack.chatMessage[replies.chatMappedIndex[Random.Range(0, replies.chatMappedIndex.Count)]]);
        }

        public void OnReceiveMessage(string message)
        {
            StopCoroutine("ClearMessageOpp");
            oppChatText.text = message;
            oppChatPopUp.SetActive(true);
            AudioManager.instance.PlayOneShotSound("ChatMessage");
            StartCoroutine("ClearMessageOpp");
        }

        IEnumerator ClearMessagePlayer()
        {
            yield return new WaitForSeconds(chatOffTime);
            playerChatPopUp.SetActive(false);
            playerChatText.text = null;
        }

        IEnumerator ClearMessageOpp()
        {
            yield return new WaitForSeconds(chatOffTime);
            oppChatPopUp.SetActive(false);
            oppChatText.text = null;
        }
    }
}
