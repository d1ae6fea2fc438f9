namespace Com.Quavovel.Bowling.Api
{
    // What every request body sends to the game server: who asks, and for what Action.
    public class Auth
    {
        public string Action = null;
        public string userID = null;
        public string emailID = null;
        public string nickName = null;
        public string platform = null;
        public string AC = null;
        public string countryCode = null;
        public string loginType = null;
        public string userTimeZone = null;
    }
}
