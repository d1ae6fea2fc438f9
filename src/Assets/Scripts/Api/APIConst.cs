using System;

namespace Com.Quavovel.Bowling.Api
{
    // The game server's addresses. All are built on one setting, the environment variable BOWLING_SERVER_URL
    // (default: a server on this machine), so the game calls no outside address.
    public static class APIConst
    {
        const string DEFAULT_SERVER_URL = "http://127.0.0.1:8085";

        static string SERVER_URL
        {
            get
            {
                string url = Environment.GetEnvironmentVariable("BOWLING_SERVER_URL");
                return (string.IsNullOrEmpty(url) ? DEFAULT_SERVER_URL : url).TrimEnd('/');
            }
        }

        public static string GAMESTATS_URL { get { return SERVER_URL + "/gamestats"; } }
        public static string PURCHASE_ITEMS_URL { get { return SERVER_URL + "/purchase"; } }
        public static string SAVEGIFTUSER_URL { get { return SERVER_URL + "/savegiftuser"; } }
        public static string REMOVEGIFTUSER_URL { get { return SERVER_URL + "/removegiftuser"; } }
        public static string DASHBOARD_URL { get { return SERVER_URL + "/dashboard"; } }
        public static string LEADERBOARD_URL { get { return SERVER_URL + "/leaderboard"; } }
        public static string IAP_URL { get { return SERVER_URL + "/iap"; } }
        public static string ANALYTICS_URL { get { return SERVER_URL + "/analytics"; } }
    }
}
