using System.Collections;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Facebook.Unity;
using UnityEngine;

// Facebook friends of the signed-in player: who plays, who can be invited, who is online, who got a gift; and the
// play-with-friends screen.
public class FBManager : MonoBehaviour
{
    public static FBManager instance;

    public GameObject pwfScreen;
    public bool playWithFriendHubServer;    // the next match is with a friend: the socket joins the friend's hub

    public List<FBModel.FriendList> friendList_UsingApp = new List<FBModel.FriendList>();
    public List<FBModel.FriendList> friendList_Inviteable = new List<FBModel.FriendList>();
    public List<string> friendID_Online = new List<string>();
    public List<string> friendID_GiftSent = new List<string>();

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        if (FacebookManager.Instance.IsFBLoggedIn())
        {
            LoadFriends();
        }
    }

    public void LoadFriends()
    {
        FB.API("me/friends?fields=id,name,first_name,picture&limit=5000", HttpMethod.GET, result => OnFriendsLoaded(result, friendList_UsingApp));
        FB.API("me/invitable_friends?fields=id,name,first_name,picture&limit=5000", HttpMethod.GET, result => OnFriendsLoaded(result, friendList_Inviteable));
    }

    void OnFriendsLoaded(IGraphResult result, List<FBModel.FriendList> list)
    {
        object data;
        if (!string.IsNullOrEmpty(result.Error) || !result.ResultDictionary.TryGetValue("data", out data))
        {
            Debug.Log("Facebook friends not loaded: " + result.Error);
            return;
        }
        list.Clear();
        foreach (object item in (IList<object>)data)
        {
            Dictionary<string, object> friendObject = (Dictionary<string, object>)item;
            FBModel.FriendList friend = new FBModel.FriendList();
            friend.userIndexInList = list.Count;
            friend.userId = (string)friendObject["id"];
            friend.friendObject = friendObject;
            friend.picURL = GraphUtil.GetPictureURL(friendObject);
            list.Add(friend);
            GraphUtil.LoadImgFromURL(friend.picURL, picture => friend.profilePic = picture);
        }
        Debug.Log("Facebook friends loaded: " + list.Count);
    }

    public FBModel.FriendList GetFriendDetail_UsingApp(string userId)
    {
        int index = GetFriend_IndexInList(userId);
        return index >= 0 ? friendList_UsingApp[index] : null;
    }

    public int GetFriend_IndexInList(string userId)
    {
        return friendList_UsingApp.FindIndex(friend => friend.userId == userId);
    }

    public string GetFriendName_UsingApp(string userId)
    {
        FBModel.FriendList friend = GetFriendDetail_UsingApp(userId);
        if (friend == null)
        {
            return string.Empty;
        }
        Dictionary<string, object> friendObject = (Dictionary<string, object>)friend.friendObject;
        object name;
        if (friendObject.TryGetValue("first_name", out name))
        {
            return (string)name;
        }
        return ((string)friendObject["name"]).Split(' ')[0];
    }

    public Texture GetFriendProfilePic_UsingApp(int indexInList)
    {
        return ProfilePic(indexInList >= 0 && indexInList < friendList_UsingApp.Count ? friendList_UsingApp[indexInList] : null);
    }

    public Texture GetFriendProfilePic_UsingApp(string userId)
    {
        return ProfilePic(GetFriendDetail_UsingApp(userId));
    }

    public Texture GetFriendProfilePic_Inviteable(int indexInList)
    {
        return ProfilePic(indexInList >= 0 && indexInList < friendList_Inviteable.Count ? friendList_Inviteable[indexInList] : null);
    }

    Texture ProfilePic(FBModel.FriendList friend)
    {
        return friend != null && friend.profilePic ? friend.profilePic : Resources.Load("Avatar/DefaultPicture") as Texture;
    }

    // Gifts waiting in the inbox: those from friends who play.
    public int GetRemainingGiftCount()
    {
        Gifts fbGifts = DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts;
        int count = 0;
        if (fbGifts != null)
        {
            for (int i = 0; i < fbGifts.gifts.Count; i++)
            {
                if (GetFriend_IndexInList(fbGifts.gifts[i].SenderID) >= 0)
                {
                    count++;
                }
            }
        }
        return count;
    }

    // A friend who got a gift gets none again until the wait for gifts is over.
    public void AddIDToGiftSentList(string userId)
    {
        if (!friendID_GiftSent.Contains(userId))
        {
            friendID_GiftSent.Add(userId);
            StartCoroutine(WaitAndAllowGift(userId));
        }
    }

    IEnumerator WaitAndAllowGift(string userId)
    {
        yield return new WaitForSeconds(ClassReferencesData.instance.facebookData.common.waitTimeToSendGiftAgain);
        friendID_GiftSent.Remove(userId);
    }

    // Play with friends: the friends screen when signed in to Facebook, else the pop-up that signs in.
    public void CheckFacebookLoginStatus()
    {
        AudioManager.instance.PlayOneShotSound("ButtonClick");
        if (!FacebookManager.Instance.IsFBLoggedIn())
        {
            GameObject loginPopUp = ObjectGenerator.GenerateUI(StringConstant.LoginFB);
            loginPopUp.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
            loginPopUp.transform.SetAsLastSibling();
            loginPopUp.SetActive(true);
            return;
        }
        if (pwfScreen == null)
        {
            pwfScreen = ObjectGenerator.GenerateUI(StringConstant.PWFMainPanel);
            pwfScreen.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform, false);
            PWFMainPanel mainPanel = pwfScreen.GetComponent<PWFMainPanel>();
            mainPanel.friendsPanel.GetComponent<PWFFriendPanel>().GenerateFriendsList();
            mainPanel.inboxPanel.GetComponent<PWFInboxPanel>().GenerateInboxList();
            mainPanel.sendReqPanel.GetComponent<PWFSendReqPanel>().GenerateFriendsList();
            mainPanel.invitePanel.GetComponent<PWFInvitePanel>().GenerateInviteFriendsList();
        }
        pwfScreen.SetActive(true);
        pwfScreen.GetComponent<PWFMainPanel>().OnFriendsButtonClick();
        DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, true, false, false);
        ResetScrolls();
    }

    public void ResetScrolls()
    {
        if (PWFFriendPanel.instance) PWFFriendPanel.instance.ResetScroll();
        if (PWFInboxPanel.instance) PWFInboxPanel.instance.ResetScroll();
        if (PWFSendReqPanel.instance) PWFSendReqPanel.instance.ResetScroll();
        if (PWFInvitePanel.instance) PWFInvitePanel.instance.ResetScroll();
    }
}
