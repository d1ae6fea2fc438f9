using UnityEngine;
using Com.Quavovel.Bowling.GameUI;

[CreateAssetMenu(fileName = "LeaderBoardData", menuName = "Bowling ScritableObject/LeaderBoardData", order = 15)]
public class LeaderBoardData : ScriptableObject
{
    public TournamentData tournamentData;

    [System.Serializable]
    public class TournamentData
    {
        public Tournament weekly;
    }

    [System.Serializable]
    public class Tournament
    {
        public TournamentItemsData tournamentItemsData;
        public LeaderBoardTypeInfo[] tournamentTypeInfo;
    }

    [System.Serializable]
    public class TournamentItemsData
    {
        public int NoOfProfileToShow_Leaderboard;
    }
}

[System.Serializable]
public class LeaderBoardTypeInfo
{
    public string leaderBoardtype;
    public string leaderBoardPopUpInfo1;
    public string leaderBoardPopUpInfo2;
    public string leaderBoardPopUpInfo3;
    public string leaderBoardInfoForEmpty;
    public Prize[] prize;

    [System.Serializable]
    public class Prize
    {
        public PositionRangeType PositionRangeType;
        public int minRange;
        public int maxRange;
        public int winAmount;
        public Currency winBag;
    }
}
