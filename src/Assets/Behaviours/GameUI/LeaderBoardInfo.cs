using System;
using UnityEngine;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// One player's line in a leaderboard, as the server sends it (LeaderBoardDataSyc is what the game posts for itself).
    /// </summary>
    [Serializable]
    public class LeaderBoardInfo
    {
        public string userID;
        public string nickName;
        public string title;
        public string xp;
        public string pic_URL;
        public string countryCode;
        public string tournamentCurrency;
        public int rank;

        // Client side cache of the downloaded profile picture.
        public string pic_URL_Cache;
        public Texture pro_pic;
    }
}
