namespace Com.Quavovel.Bowling.GameUI
{
    // How a prize's rank range is written: "min - max" or "Top n".
    public enum PositionRangeType
    {
        LINEAR,
        TOP
    }

    // What LeaderBoardUI.getTournamentItemsData returns.
    public enum tournamentDataRetType
    {
        tournamentTypeInfo,
        NoOfProfileToShow_Leaderboard
    }
}
