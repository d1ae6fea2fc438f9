namespace Com.Quavovel.Bowling.Gameplay
{
    // Asks the socket server to join the player to a circle.
    [System.Serializable]
    public class JoinRequestInfo
    {
        public string CID;
        public string emailID;
        public string nickName;

        public JoinRequestInfo(string cid, string emailID, string nickName)
        {
            this.CID = cid;
            this.emailID = emailID;
            this.nickName = nickName;
        }
    }
}
