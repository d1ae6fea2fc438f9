using System;
using System.Collections.Generic;

namespace Com.Quavovel.Bowling.Api
{
    // A gift of coins or diamonds from one Facebook player to his friends (to APIConst.SAVEGIFTUSER_URL).
    [Serializable]
    public class SaveGiftUserDetails
    {
        public List<string> receiverIDs;
        public string senderID;
        public string senderNickName;
        public string quantity;
        public string type;

        public SaveGiftUserDetails(List<string> receiverIDs, string senderID, string senderNickName, string quantity, string type)
        {
            this.receiverIDs = receiverIDs;
            this.senderID = senderID;
            this.senderNickName = senderNickName;
            this.quantity = quantity;
            this.type = type;
        }
    }

    // The gifts a player has collected, to take out of his inbox (to APIConst.REMOVEGIFTUSER_URL).
    [Serializable]
    public class RemoveGiftUserDetails
    {
        public string receiverID;
        public List<string> senderIDs;

        public RemoveGiftUserDetails(string receiverID, List<string> senderIDs)
        {
            this.receiverID = receiverID;
            this.senderIDs = senderIDs;
        }
    }
}
