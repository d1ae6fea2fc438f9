using UnityEngine;

// A Facebook friend as the play-with-friends screens show him.
public class FBModel
{
    public enum FriendType
    {
        UsingApp,       // plays the game: challenge, gifts
        Inviteable      // does not play yet: invite
    }

    public class FriendList
    {
        public int userIndexInList;     // index in FBManager's list of his type
        public string userId;
        public string picURL;
        public Texture profilePic;      // null until downloaded
        public object friendObject;     // the Graph object (Dictionary<string, object>: id, name, first_name, picture)
    }
}
