/*
 * Holds a player uId, one DataPacket and six read-only packet type names, each returning a string
 * equal to its own property name, e.g. callForShot returns "callForShot". Because the names are
 * fixed strings, they can be compared directly with DataPacket.dataPacketType.
 */
using System.Collections.Generic;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.GameStateRecorder;
using UnityEngine;

public class ServerDataModel : MonoBehaviour
{
    /// <summary>
    /// Serializable so Unity can serialize it; the type tag is a free string, and the payload
    /// fields sit side by side in every packet.
    /// </summary>
    [System.Serializable]
    public class DataPacket
    {
        public string dataPacketType;
        public string chatMessage;
        public GameStateRecorderController.TurnAttributes shotRecordedDatabaseTurn;
        public List<BonusController.SelectedBonusPattern> selectedBonusPattern;
        public int jackpotAmount;
    }

    public string uId { get; set; }

    public string playerShotData
    {
        get
        {
            return "playerShotData";
        }
    }

    public string chatDataForGamePlay
    {
        get
        {
            return "chatDataForGamePlay";
        }
    }

    public string chatDataForGameResult
    {
        get
        {
            return "chatDataForGameResult";
        }
    }

    public string callForShot
    {
        get
        {
            return "callForShot";
        }
    }

    public string bonusPin
    {
        get
        {
            return "bonusPin";
        }
    }

    public string jackpotData
    {
        get
        {
            return "jackpotData";
        }
    }

    public ServerDataModel.DataPacket dataPacket;
}
