/*
 * Sends the clicked button's child label text as a result-screen chat message through
 * ChatFromResult.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;

public class ChatButtonAtResultScreen : MonoBehaviour
{
    public string chatMessage;

    public void _ChatButtonAtResultScreen(string _chatMessage)
    {
        chatMessage = _chatMessage;
    }

    public void OnSendChatMessage(Button btn)
    {
        // The label text, not the chatMessage field, is what gets sent.
        string sentchatMessage = btn.gameObject.GetComponentInChildren<Text>().text;
        ChatFromResult.instance.OnSendMessageFromResult(sentchatMessage);
    }
}
