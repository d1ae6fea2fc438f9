using System.Collections.Generic;

namespace Com.Quavovel.Bowling.Gameplay
{
    // The circle the servers put this player in, as they tell it (HUBCircleClosed, CircleClosed, RematchResponse):
    // the player server's address (DN), the circle (CID), the match (M_ID), its humans and bots in joining order
    // (each with the features it joined with), and the answer to a rematch (Task).
    [System.Serializable]
    public class MPData
    {
        static MPData _instance;

        public string DN = string.Empty;
        public string CID = string.Empty;
        public string M_ID = string.Empty;
        public string Task = string.Empty;
        public List<SocketRequestInfo.Features> Human = new List<SocketRequestInfo.Features>();
        public List<SocketRequestInfo.Features> Bots = new List<SocketRequestInfo.Features>();

        public static MPData GetInstance()
        {
            if (_instance == null)
            {
                _instance = new MPData();
            }
            return _instance;
        }
    }
}
