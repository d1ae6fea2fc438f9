/*
 * Shared base for friend-list rows and panels. It fills a row from a friend record, builds rows
 * from prefabs for inviteable and app-using friends, toggles row buttons, and runs the gift
 * request. The static lists are shared by every instance and last for the whole session, so rows
 * built by different panels append to the same collections. A gift goes from OnSendGiftButton
 * through a server request to OnSuccesfullGiftSent or OnSendGiftCancelled. Success ends in
 * MakeDisable, which hands the row to a CheckForReEnable object.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Wrapper Class
public class PWFDataModel : MonoBehaviour
{
    public RawImage profilePics;
    public Text playerName;
    public Text invitedText;
    public Image tick, tickBG;

    /// <summary>
    /// GetInviteableList and GetFriendList append to these lists. OnSendGiftButton adds to
    /// SendGiftRecipient, which both branches of the server reply empty.
    /// </summary>
    public static List <string> InvitableFriendsName = new List<string>();
    public static List<Transform> InvitableFriends = new List<Transform>();
    public static List<Transform> Friends = new List<Transform>();
    public static List<string> SendGiftRecipient = new List<string>();

    public int indexInList;
    public string userId { set; get; }
    public string url { set; get; }

    public static int invitedFriendLimit;
    public static int numberOfTurns;

    PWFInviteElement invitableFriendElement;
    PWFSendReqElement friendElement;


    public string userName;
    public FBModel.FriendType friendType;
    ScrollElementOptimizer scrollElementOptimizer;
    GameObject FrdgameObject;


        //GiftFriendList 
    public Button giftButton;
    public Button challengeButton;
    public Text buttonMessage;
    public Text titleText, nofriendsMessage;
    public ScrollRect thisScrollRect;
    public Transform container;
    public GameObject selectAllTick;
    public Button selectAllButton;
    public Button sendButon;
    public Text selectAllText;
    public InputField searchBar;
    public string defaultString = "Search...";
    public Text searchText;

    public void ResetScroll()
    {
        // A normalized vertical position of 1 puts the ScrollRect at its top.
        thisScrollRect.verticalNormalizedPosition = 1;
    }

    public void SetupElement(FBModel.FriendList thisFriend, FBModel.FriendType thisFriendType)
    {
        // This block prefers the first_name field. Any exception here, such as a missing key or a
        // failed cast, drops to the catch, which shows the first word of the full name instead.
        try
        {
            indexInList = thisFriend.userIndexInList;
            friendType = thisFriendType;
            userId = thisFriend.userId;
            profilePics.texture = thisFriend.profilePic;
            Dictionary<string, object> dict = (Dictionary<string, object>)thisFriend.friendObject;
            userName = playerName.text = (string)dict["first_name"];
        }
        catch (System.Exception)
        {
            Dictionary<string, object> dict = (Dictionary<string, object>)thisFriend.friendObject;
            // " "[0] is the space character, so "Ana Lopez" splits into ["Ana", "Lopez"] and "Ana"
            // is shown; a name with no space is used whole.
            string[] nameParts = ((string)dict["name"]).Split(" "[0]);
            userName = playerName.text = nameParts[0];
        }
    }
    public void OnNoFriendInListDisableComponents()
    {
        if (selectAllButton)
        {
            selectAllButton.gameObject.SetActive(false);
        }
        if (sendButon)
        {
            sendButon.transform.GetChild(0).gameObject.GetComponent<Text>().text = "SEND FRIEND INVITES";
        }
        // The empty-list message appears only when the container has no rows, while hiding
        // select-all and relabelling the send button happen regardless.
        if (container.childCount == 0)
        {
            nofriendsMessage.gameObject.SetActive(true);
        }
    }

    public void GetInviteableList()
    {
        for (int i = 0; i < FBManager.instance.friendList_Inviteable.Count; i++)
        {
            // Each friend gets a fresh prefab instance. SetParent with false keeps the prefab's
            // local layout rather than its world position.
            FrdgameObject = ObjectGenerator.GenerateObject("UI/PWFInviteFriendElement");
            invitableFriendElement = FrdgameObject.GetComponent<PWFInviteElement>();
            invitableFriendElement.SetupElement(FBManager.instance.friendList_Inviteable[i], FBModel.FriendType.Inviteable);
            invitableFriendElement.transform.SetParent(container.transform, false);
            // The name is read back from the row's label at child 0, child 1, after SetupElement
            // has filled it.
            InvitableFriendsName.Add(invitableFriendElement.transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text);
            InvitableFriends.Add(invitableFriendElement.transform);

            scrollElementOptimizer = FrdgameObject.GetComponent<ScrollElementOptimizer>();
            // Each new row starts with the optimizer's child object hidden.
            scrollElementOptimizer.childObject.SetActive(false);
        }
        if (FBManager.instance.friendList_UsingApp.Count == 0)
        {
            OnNoFriendInListDisableComponents();
        }
    }

    public void GetFriendList()
    {
        for (int i = 0; i < FBManager.instance.friendList_UsingApp.Count; i++)
        {
            FrdgameObject = ObjectGenerator.GenerateObject("UI/PWFSendReqElement");
            friendElement = FrdgameObject.GetComponent<PWFSendReqElement>();
            friendElement.SetupElement(FBManager.instance.friendList_UsingApp[i], FBModel.FriendType.UsingApp);
            friendElement.transform.SetParent(container.transform, false);
            Friends.Add(friendElement.transform);

            scrollElementOptimizer = FrdgameObject.GetComponent<ScrollElementOptimizer>();
            scrollElementOptimizer.childObject.SetActive(false);
        }
        if (FBManager.instance.friendList_UsingApp.Count == 0)
        {
            OnNoFriendInListDisableComponents();
        }

    }
    public void MakeDisable(CheckForReEnable.ReferenceType thisReferenceType)
    {
        // A new GameObject named after the user carries the CheckForReEnable component and,
        // through DontDestroyOnLoad, outlives scene loads. referenceType and pWFDataModel are set
        // before Initialize so it starts with both.
        GameObject thisObject = new GameObject();
        thisObject.name = userId;
        CheckForReEnable thisComponent = thisObject.AddComponent<CheckForReEnable>();
        DontDestroyOnLoad(thisComponent);
        thisComponent.referenceType = thisReferenceType;
        thisComponent.pWFDataModel = this;
        CustomeInteractable(thisReferenceType, false);
        thisComponent.Initialize();
    }

    public void CustomeInteractable(CheckForReEnable.ReferenceType thisReferenceType, bool thisInteractable)
    {
        // Online rows show "Play" when enabled and "Sent" when disabled; offline rows show
        // "Challenge" or "Sent". SendGift only toggles the gift button, and Invite changes
        // nothing.
        switch (thisReferenceType)
        {
            case CheckForReEnable.ReferenceType.OnlineFriends:
                challengeButton.interactable = thisInteractable;
                if (thisInteractable)
                {
                    buttonMessage.text = "Play";
                }
                else
                {
                    buttonMessage.text = "Sent";
                }
                break;
            case CheckForReEnable.ReferenceType.OfflineFriends:
                challengeButton.interactable = thisInteractable;
                if (thisInteractable)
                {
                    buttonMessage.text = "Challenge";
                }
                else
                {
                    buttonMessage.text = "Sent";
                }
                break;
            case CheckForReEnable.ReferenceType.SendGift:
                giftButton.interactable = thisInteractable;
                break;
            case CheckForReEnable.ReferenceType.Invite:
                break;
        }
    }

    public void OnSendGiftButton()
    {
        // The button is disabled at once, and OnSendGiftCancelled turns it back on if the server
        // reports failure.
        if (giftButton)
        {
            giftButton.interactable = false;
        }
        AudioManager.instance.PlayOneShotSound("ChatMessage");
        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("Tap on gift for particular user");
        }

        SendGiftRecipient.Add(userId);

        // The loop walks backwards so RemoveAt does not shift unvisited entries. With [a, b] and b
        // already in the gift-sent list, i = 1 removes b and i = 0 keeps a.
        for (int i = SendGiftRecipient.Count - 1; i >= 0; i--)
        {
            if (FBManager.instance.friendID_GiftSent.Contains(SendGiftRecipient[i]))
            {
                SendGiftRecipient.RemoveAt(i);
            }
        }
        if (SendGiftRecipient.Count > 0)
        {
            SaveGiftUserDetails post = new SaveGiftUserDetails(
                SendGiftRecipient,
                FBData.userid,
                PlayerPrefs.GetString("NickName"),
                ClassReferencesData.instance.facebookData.common.coinGiftOnSendRequest.ToString(),
                ClassReferencesData.instance.facebookData.common.currencyOptedForGift.ToString());
            string playerData = JsonUtility.ToJson(post);
            // The callback treats a status of "1" as success. The field's string form carries JSON
            // quotes, which Trim removes before comparing.
            DashboardManager.Instance.SendRequest("", APIConst.SAVEGIFTUSER_URL, playerData, (string result) =>
            {
                JSONObject jsonobj = new JSONObject(result);
                Debug.LogError("RESULT " + result);
                if (jsonobj.GetField("status").ToString().Trim('"') == "1")
                {
                    OnSuccesfullGiftSent();
                }
                else
                {
                    // On failure every pending recipient is dropped, not only this row's user.
                    SendGiftRecipient.Clear();
                    OnSendGiftCancelled();
                }
            });
        }
        else
        {
            Debug.LogError("SendReqFriendsIDs is empty");
        }
    }
    public void OnSendGiftCancelled()
    {
        giftButton.interactable = true;
        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("Gift cancel for particular user");
        }
    }
    public void OnSuccesfullGiftSent()
    {
        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("Gift sent for particular user");
        }
        Debug.LogError("Gift sent successful");

        // Every pending id is recorded as gifted before the shared list is cleared, and then this
        // row's gift button goes to MakeDisable.
        for (int i = 0; i < SendGiftRecipient.Count; i++)
        {
            FBManager.instance.AddIDToGiftSentList(SendGiftRecipient[i]);
        }
        SendGiftRecipient.Clear();
        MakeDisable(CheckForReEnable.ReferenceType.SendGift);
    }
}
