/*
 * Chat content asset. It holds message packs keyed by Basic, Silver or Gold, a per-pack mapping
 * from a message index to a list of indexes, reply timing values and numbered result screen
 * messages.
 */
using UnityEngine;
using System.Collections.Generic;

[CreateAssetMenu(fileName = "ChatData", menuName = "Bowling ScritableObject/ChatData", order = 16)]

public class ChatData : ScriptableObject {

    public List<ChatPack> chatPack;

    public List<ChatMapping> chatMapping;

    public ChatDataValues chatDataValue;

    public List<ResultScreenChatMessage> resultScreenChatMessage;

    public enum ChatPackID
    {
        Basic,
        Silver,
        Gold
    }

    [System.Serializable]
    public class ChatPack
    {
        public ChatPackID chatPackID;

        public string chatPackName;

        /// <summary>
        /// Initialised to an empty list, so a new pack never holds a null message list.
        /// </summary>
        public List<string> chatMessage = new List<string>();
    }

    [System.Serializable]
    public class ChatMapping
    {
        public ChatPackID chatPackID;

        /// <summary>
        /// Each entry links one chatIndex to a list of other indexes within the pack.
        /// </summary>
        public List<ChatMessageIndex> chatMessageIndex;
    }

    [System.Serializable]
    public class ChatMessageIndex
    {
        public int chatIndex;
        /// <summary>
        /// Also starts empty rather than null.
        /// </summary>
        public List<int> chatMappedIndex = new List<int>();
    }

    [System.Serializable]
    public class ChatDataValues
    {
        /// <summary>
        /// Lower and upper bounds for reply timing, stored as integers.
        /// </summary>
        public int replyMinTime;

        public int replyMaxTime;

        public int firstMessageProbability;
    }

    [System.Serializable]
    public class ResultScreenChatMessage
    {
        public int resultChatId;

        public string resultChatMessage;
    }
}
