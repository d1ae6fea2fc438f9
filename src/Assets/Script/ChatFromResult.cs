/*
 * Runs the canned chat on the result screen. On Start it builds one button per configured result
 * message, but only while the button panel is empty. Sending shows the text in the player's
 * bubble, plays a sound, forwards it to the server in multiplayer games, and hides the bubble
 * after chatOffTime. Received messages fill the opponent's bubble the same way. Each bubble has
 * its own named timer coroutine, which is stopped before restarting so that the newest message
 * gets the full display time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.gameevents;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class ChatFromResult : MonoBehaviour
    {
        public static ChatFromResult instance;
        /// <summary>
        /// Seconds a chat bubble stays visible before being hidden and its text cleared.
        /// </summary>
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

        void GenerateChatButton()
        {
            int localInt = ClassReferencesData.instance.chatData.resultScreenChatMessage.Count;
            // The empty-panel check keeps buttons from being added a second time when the panel
            // already has children.
            if (chatButtonsPanel.transform.childCount == 0)
            {
                for (int a = 0; a < localInt; a++)
                {
                    GameObject chatBtn = ObjectGenerator.GenerateUI("UI/ChatButtonAtResultScreen");
                    chatBtn.name = "ChatButtonAtResultScreen" + a;
                    chatBtn.GetComponent<ChatButtonAtResultScreen>()._ChatButtonAtResultScreen(ClassReferencesData.instance.chatData.resultScreenChatMessage[a].resultChatMessage);
                    chatBtn.GetComponentInChildren<Text>().text = ClassReferencesData.instance.chatData.resultScreenChatMessage[a].resultChatMessage;
                    chatBtn.transform.SetParent(chatButtonsPanel.transform, false);
                }
            }
        }

        /// <summary>
        /// Deactivating the object stops its clear timers, so both bubbles are hidden here instead
        /// of staying visible with no timer left.
        /// </summary>
        void OnDisable()
        {
            playerChatPopUp.SetActive(false);
            oppChatPopUp.SetActive(false);
        }

        public void OnChatButtonClicked()
        {
            if (chatWindow.activeSelf)
            {
                chatWindow.SetActive(false);
            }
            else if (!chatWindow.activeSelf)
            {
                chatWindow.SetActive(true);
            }
        }

        public void OnSendMessageFromResult(string chatMsg)
        {
            // Stopping by name works because the timer is started with the same string; cancelling
            // it gives the new message the full chatOffTime.
            StopCoroutine("ClearMessagePlayer");
            Debug.Log(chatMsg);
            playerChatText.text = chatMsg;
            playerChatPopUp.SetActive(true);
            AudioManager.instance.PlayOneShotSound("ChatMessage");

            // Only multiplayer games send the message on; in other game types it is shown locally
            // only.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.MultiPlayer)
            {
                ServerDataController.instance.SendData(ServerDataController.instance.CreateChatDataPacketForResultScreen(chatMsg));
            }
            StartCoroutine("ClearMessagePlayer");
        }

        public void OnRecievesChatForResult(string message)
        {
            Debug.Log(message);
            StopCoroutine("ClearMessageOpp");
            oppChatText.text = message;
            oppChatPopUp.SetActive(true);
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
