namespace Com.Quavovel.Bowling.Api
{
    // How the player signed in (PlayerPrefs "Login_Type").
    public enum LoginType
    {
        FB
    }

    // The Action a request body carries.
    public enum RequestType
    {
        REGISTER,
        LOGIN,
        SYNC_DATA,
        GET_BUNDLE,
        PUT_DEVICE_KEY,
        RECORD_APP_LAUNCH
    }

    // Which part of the profile SyncData sends.
    public enum Sync_Type
    {
        UserGameData,
        UserStats,
        UserStash,
        Achievement,
        Promotions
    }

    // The leaderboards a player ranks in.
    public enum LeaderBoardType
    {
        School,
        World,
        Season,
        Championship
    }
}
