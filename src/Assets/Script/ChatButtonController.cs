/*
 * Stores a chat message and its index on a button and forwards both to ChatManager when pressed.
 * _ChatButtonController must run first, or the inspector values are sent.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Gameplay;

public class ChatButtonController : MonoBehaviour
{
    public int chatMessageIndex;
    public string chatMessage;

    public void _ChatButtonController(int _chatMessageIndex, string _chatMessage)
    {
        chatMessageIndex = _chatMessageIndex;
        chatMessage = _chatMessage;
    }

    public void OnSendChatMessage()
    {
        ChatManager.instance.OnSendMessageButton(chatMessageIndex, chatMessage);
    }
}
