using System;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// Last week's final leaderboards (the server's answer to GetLastWeekLeaderBoard).
    /// </summary>
    [Serializable]
    public class LastWeekleaderBoardData
    {
        public AllLeaderBoardData.board league = new AllLeaderBoardData.board();
        public AllLeaderBoardData.board country = new AllLeaderBoardData.board();
        public AllLeaderBoardData.board world = new AllLeaderBoardData.board();
        public AllLeaderBoardData.board championship = new AllLeaderBoardData.board();
    }
}
