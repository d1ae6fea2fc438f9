using System;

namespace Com.Quavovel.Bowling.GameUI
{
    /// <summary>
    /// The current leaderboards (the server's answer to GetLeaderBoard): this week's tournaments and the all time boards.
    /// </summary>
    [Serializable]
    public class AllLeaderBoardData
    {
        public allWeeklyLeaderBoard Weekly = new allWeeklyLeaderBoard();
        public allTimeLeaderBoard AllTime = new allTimeLeaderBoard();
        public double tournamentRemainingTime_InSecond;
        [NonSerialized]
        public DateTime startTime;

        /// <summary>
        /// One board: the top players of the segment and the user's own line.
        /// </summary>
        [Serializable]
        public class board
        {
            public LeaderBoardInfo[] segmentSpecificData = new LeaderBoardInfo[0];
            public LeaderBoardInfo userSpecificData = new LeaderBoardInfo();
        }

        [Serializable]
        public class allWeeklyLeaderBoard
        {
            public board league = new board();
            public board friends = new board();
            public board country = new board();
            public board world = new board();
            public board championship = new board();
        }

        [Serializable]
        public class allTimeLeaderBoard
        {
            public board friends = new board();
            public board country = new board();
            public board world = new board();
        }
    }
}
