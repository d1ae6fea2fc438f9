using UnityEngine;

namespace Com.Quavovel.Bowling.Api
{
    // The Facebook player of this session: filled from FBprofileData when FacebookManager signs in (null when not signed in).
    public static class FBData
    {
        public static string userid;
        public static string playerImgUrl;
        public static Texture userTexture;

        // The ids of the friends who play the game, sent with leaderboard requests.
        public static string GetFriendData()
        {
            if (FBManager.instance == null)
            {
                return string.Empty;
            }
            string[] ids = new string[FBManager.instance.friendList_UsingApp.Count];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = FBManager.instance.friendList_UsingApp[i].userId;
            }
            return string.Join(",", ids);
        }

        public static void Apply(FBprofileData profile)
        {
            userid = profile.ID;
            playerImgUrl = profile.Pro_Pic_URL;
            userTexture = profile.profile_pic;
        }
    }
}
