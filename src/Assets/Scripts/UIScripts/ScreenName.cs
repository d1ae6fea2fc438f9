namespace Com.Quavovel.Bowling.GameUI
{
    // The screen that UIModel.ManageCamerasInScene sets the cameras for.
    public enum ScreenName
    {
        HomeScreen,
        ArenaScreen,
        FindRivalScreen,
        LeaderboardScreen,
        PracticeScreen,
        ShopScreen,
        PopUpsWithNoAlpha
    }
}
