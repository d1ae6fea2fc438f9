/*
 * Builds an inbox of gift rows from the dashboard's gift list and lets the player collect the
 * coins and send a gift back. GenerateInboxList creates one PWFInboxElement row under container
 * for each gift whose sender is a known app friend. The select-all toggle and the row ticks feed
 * PWFInboxElement's static GiftSenderIDReference and GiftSenderGameObjectReference lists, which
 * CollectAndSendGift reads. When the server confirms the removal, ActionOnCoinCollect credits
 * coins, marks the chosen rows as collected and prunes the local gift list. AcceptAndSend then
 * posts a return gift to each sender not already gifted, while isAcceptingCoins blocks a second
 * collect during the request.
 */
namespace Com.Quavovel.Bowling.GameUI
{
    using Com.Quavovel.Bowling.Api;
    using Com.Quavovel.Bowling.Data;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class PWFInboxPanel : PWFDataModel
    {
        /// <summary>
        /// Assigned in Awake, so it refers to whichever panel woke most recently.
        /// </summary>
        public static PWFInboxPanel instance;
        private GameObject myFrdgameObject;
        private PWFInboxElement inboxFriendElement;
        /// <summary>
        /// Static queue of sender IDs owed a return gift. CollectAndSendGift fills it,
        /// AcceptAndSend drops IDs already gifted, and the save-gift response clears it on both
        /// success and failure.
        /// </summary>
        public static List<string> AcceptAndSendList = new List<string>();
        /// <summary>
        /// Set true when a collect starts and reset when ActionOnCoinCollect ends or the removal
        /// status is not "1". While it is true, CollectAndSendGift does nothing.
        /// </summary>
        public bool isAcceptingCoins { get; set; }

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            // If the select-all tick is already showing, every row that already exists is told to
            // select itself.
            if (this.selectAllTick.activeSelf)
            {
                this.OnSelectAllSelected();
            }
            // With no gifts remaining, the panel switches straight to its empty state.
            if (FBManager.instance.GetRemainingGiftCount() == 0)
            {
                this.OnNoFriendInListDisableComponents();
            }
        }

        public void GenerateInboxList()
        {
            Debug.LogError("GenerateInboxList " + DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts.gifts.Count + "status " + DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts.status);
            if (FBManager.instance.GetRemainingGiftCount() > 0)
            {
                for (int i = 0; i < DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts.gifts.Count; i++)
                {
                    // A negative index means the sender is not in friendList_UsingApp, so that
                    // gift gets no row.
                    int friend_IndexInList = FBManager.instance.GetFriend_IndexInList(DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts.gifts[i].SenderID);
                    if (friend_IndexInList >= 0)
                    {
                        this.myFrdgameObject = ObjectGenerator.GenerateObject("UI/PWFInboxElement");
                        this.inboxFriendElement = this.myFrdgameObject.GetComponent<PWFInboxElement>();
                        // Passing false keeps the prefab's local layout instead of its world
                        // position.
                        this.myFrdgameObject.transform.SetParent(this.container.transform, false);
                        FBModel.FriendList friend = FBManager.instance.friendList_UsingApp[friend_IndexInList];
                        this.inboxFriendElement.SetupElement(friend, FBModel.FriendType.UsingApp);
                        // Every row shows the same configured coinGiftOnSendRequest amount, not a
                        // value taken from the gift itself.
                        this.inboxFriendElement.giftAmount.text = (ClassReferencesData.instance.facebookData.common.coinGiftOnSendRequest.ToString());
                    }
                }
            }
            else
            {
                this.OnNoFriendInListDisableComponents();
            }
        }

        /// <summary>
        /// Toggles the header tick. Unselecting calls OnSelectAllUnSelected once, on the static
        /// PWFInboxElement.instance only, and then hides the row ticks.
        /// </summary>
        public void OnSelectAllButton()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            if (this.selectAllTick.activeSelf)
            {
                this.selectAllTick.SetActive(false);
                PWFInboxElement.instance.OnSelectAllUnSelected();
                this.TurnOffPlayerTicks();
            }
            else if (!this.selectAllTick.activeSelf)
            {
                this.selectAllTick.SetActive(true);
                this.OnSelectAllSelected();
                this.TurnOnPlayerTicks();
            }
        }

        /// <summary>
        /// Rows whose invitedText is active have already been collected, so they are skipped and
        /// keep their current tick.
        /// </summary>
        private void TurnOffPlayerTicks()
        {
            if (this.container.transform.childCount > 0)
            {
                for (int i = 0; i < this.container.childCount; i++)
                {
                    if (!this.container.GetChild(i).GetComponent<PWFInboxElement>().invitedText.gameObject.activeSelf)
                    {
                        this.container.GetChild(i).GetComponent<PWFInboxElement>().tick.SetActive(false);
                    }
                }
            }
        }

        private void TurnOnPlayerTicks()
        {
            if (this.container.transform.childCount > 0)
            {
                for (int i = 0; i < this.container.childCount; i++)
                {
                    if (!this.container.GetChild(i).GetComponent<PWFInboxElement>().invitedText.gameObject.activeSelf)
                    {
                        this.container.GetChild(i).GetComponent<PWFInboxElement>().tick.SetActive(true);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike TurnOnPlayerTicks, this calls OnSelectAllFriend on every row, collected rows
        /// included.
        /// </summary>
        public void OnSelectAllSelected()
        {
            if (this.container.childCount > 0)
            {
                for (int i = 0; i < this.container.childCount; i++)
                {
                    this.container.GetChild(i).GetComponent<PWFInboxElement>().OnSelectAllFriend();
                }
            }
        }

        /// <summary>
        /// Returns true only if every row's tick is active. For example, ticks on, on, off give
        /// false at the third row. An empty container gives true.
        /// </summary>
        public bool SetSelectAllTickOn()
        {
            for (int i = 0; i < this.container.childCount; i++)
            {
                if (!this.container.GetChild(i).GetComponent<PWFInboxElement>().tick.gameObject.activeSelf)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only if no row's tick is active. With zero rows, this method and
        /// SetSelectAllTickOn both return true.
        /// </summary>
        public bool SetSelectAllTickOff()
        {
            for (int i = 0; i < this.container.childCount; i++)
            {
                if (this.container.GetChild(i).GetComponent<PWFInboxElement>().tick.gameObject.activeSelf)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Entry point for the collect button. If nothing is in flight and senders are selected, it
        /// starts the server removal. If nothing is selected and the button reads "SEND FRIEND
        /// INVITES", it opens the invite flow instead.
        /// </summary>
        public void CollectAndSendGift()
        {
            Debug.LogError("isAcceptingCoins " + isAcceptingCoins);
            Debug.LogError("PWFInboxElement COUNT " + PWFInboxElement.GiftSenderIDReference.Count);
            if (!isAcceptingCoins)
            {
                if (PWFInboxElement.GiftSenderIDReference.Count > 0)
                {
                    isAcceptingCoins = true;
                    AudioManager.instance.PlayOneShotSound("ButtonClick");
                    if (GoogleAnalyticsV4.instance != null)
                    {
                        GoogleAnalyticsV4.instance.LogScreen("Tap on collect and send gift button");
                    }
                    Debug.LogError(this.sendButon.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text);
                    if (PWFInboxElement.GiftSenderGameObjectReference.Count > 0)
                    {
                        // The request body carries the whole selected ID list for the current
                        // user.
                        RemoveGiftUserDetails details = new RemoveGiftUserDetails(FBData.userid, PWFInboxElement.GiftSenderIDReference);
                        // The IDs are copied into AcceptAndSendList so they can still receive
                        // return gifts after ActionOnCoinCollect empties the reference lists.
                        for (int i = 0; i < PWFInboxElement.GiftSenderIDReference.Count; i++)
                        {
                            AcceptAndSendList.Add(PWFInboxElement.GiftSenderIDReference[i]);
                        }
                        string data = JsonUtility.ToJson(details);
                        DashboardManager.Instance.SendRequest(string.Empty, APIConst.REMOVEGIFTUSER_URL, data, result =>
                        {
                            JSONObject obj = new JSONObject(result);
                            Debug.LogError("RESULT of removal " + result);
                            // A JSON string value prints with its quotes, so trimming '"' lets
                            // both 1 and "1" match.
                            if (obj.GetField("status").ToString().Trim(new char[] { '"' }) == "1")
                            {
                                Debug.LogError("Removal successful");
                                ActionOnCoinCollect();
                            }
                            else
                            {
                                Debug.LogError("Removal failed");
                                // Clearing the flag lets the player press collect again. The rows
                                // stay selected.
                                isAcceptingCoins = false;
                                OnCollectAndSendGiftCancelled();
                            }
                        });
                    }
                    Debug.Log("CollectAndSendGift");
                }
                else if (this.sendButon.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text == "SEND FRIEND INVITES")
                {
                    PWFMainPanel.instance.OnInviteButtonClick();
                    isAcceptingCoins = false;
                }
            }
        }

        private void ActionOnCoinCollect()
        {
            int numberOfPlayers = 0;
            int giftSendTotal = 0;
            // Each selected row credits coinGiftOnSendRequest once. At 50 coins with 3 rows,
            // SoftCurrency rises by 150, giftSendTotal is 150 and the event is named "PF_GIFT_3".
            for (int i = 0; i < PWFInboxElement.GiftSenderGameObjectReference.Count; i++)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.SoftCurrency += ClassReferencesData.instance.facebookData.common.coinGiftOnSendRequest;
                // The button is disabled and invitedText is shown, which is what the tick helpers
                // and CheckInboxElementStatus treat as collected.
                PWFInboxElement.GiftSenderGameObjectReference[i].GetComponent<Button>().enabled = false;
                PWFInboxElement.GiftSenderGameObjectReference[i].GetComponent<PWFInboxElement>().tickBG.SetActive(false);
                PWFInboxElement.GiftSenderGameObjectReference[i].GetComponent<PWFInboxElement>().tick.SetActive(false);
                PWFInboxElement.GiftSenderGameObjectReference[i].GetComponent<PWFInboxElement>().coinValue.SetActive(false);
                PWFInboxElement.GiftSenderGameObjectReference[i].GetComponent<PWFInboxElement>().invitedText.SetActive(true);
                giftSendTotal += ClassReferencesData.instance.facebookData.common.coinGiftOnSendRequest;
            }
            numberOfPlayers = PWFInboxElement.GiftSenderGameObjectReference.Count;
            DashboardManager.Instance.AnalyticsClaimEvent("PF_GIFT_" + numberOfPlayers.ToString(), Currency.SOFTCURRENCY.ToString(), giftSendTotal.ToString());
            // Takes the first selected ID, deletes gifts whose SenderID matches it from the
            // dashboard data, and drops that ID, repeating until the list is empty.
            while (PWFInboxElement.GiftSenderIDReference.Count > 0)
            {
                for (int j = 0; j < DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts.gifts.Count; j++)
                {
                    if (DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts.gifts[j].SenderID == PWFInboxElement.GiftSenderIDReference[0])
                    {
                        DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts.gifts.RemoveAt(j);
                    }
                }
                PWFInboxElement.GiftSenderIDReference.RemoveAt(0);
            }
            ClassReferencesUIModel.instance.homeScreenScript.RefreshInboxNotification();
            // Once no gifts remain, the gift status is set to "0".
            if (DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts.gifts.Count == 0)
            {
                DashboardManager.Instance.dashboardInfo.UserProfileData.FBGifts.status = "0";
            }
            // GiftSenderIDReference is already empty after the loop, so both clears together just
            // reset the selection.
            PWFInboxElement.GiftSenderGameObjectReference.Clear();
            PWFInboxElement.GiftSenderIDReference.Clear();
            OnCollectAndSendGiftSuccessful();
            // If every row is now collected, the panel shows its empty state.
            if (CheckInboxElementStatus())
            {
                OnNoFriendInListDisableComponents();
            }
            DashboardProfile.Instance.ApplyDetails();
            // The return gift uses AcceptAndSendList as filled before the removal request.
            // isAcceptingCoins is reset right after this call, before the save-gift response
            // arrives.
            AcceptAndSend();
            isAcceptingCoins = false;
        }

        private void AcceptAndSend()
        {
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Tap on gift for particular user");
            }
            for (int i = AcceptAndSendList.Count - 1; i >= 0; i--)
            {
                // Senders already in friendID_GiftSent are removed, so nobody is gifted twice
                // through this path.
                if (FBManager.instance.friendID_GiftSent.Contains(AcceptAndSendList[i]))
                {
                    AcceptAndSendList.Remove(AcceptAndSendList[i]);
                }
            }
            if (AcceptAndSendList.Count > 0)
            {
                // The payload holds the recipient IDs, the user id, the "NickName" player pref,
                // the gift amount and the chosen currency, all as strings.
                SaveGiftUserDetails acceptAndGiftDetails = new SaveGiftUserDetails(AcceptAndSendList, FBData.userid, PlayerPrefs.GetString("NickName"), ClassReferencesData.instance.facebookData.common.coinGiftOnSendRequest.ToString()
                    , ClassReferencesData.instance.facebookData.common.currencyOptedForGift.ToString());
                string myData = JsonUtility.ToJson(acceptAndGiftDetails);
                Debug.LogError("myData " + myData);
                DashboardManager.Instance.SendRequest(string.Empty, APIConst.SAVEGIFTUSER_URL, myData, result =>
                {
                    JSONObject obj = new JSONObject(result);
                    Debug.LogError("RESULT " + result);
                    // The status check uses the same quote-trimming as the removal response.
                    if (obj.GetField("status").ToString().Trim(new char[] { '"' }) == "1")
                    {
                        Debug.LogError("Gift sent successful");
                        // On success each recipient is recorded as gifted. The queue is cleared
                        // whether or not the send succeeded, so a failed send is not retried from
                        // this list.
                        for (int j = 0; j < AcceptAndSendList.Count; j++)
                        {
                            FBManager.instance.AddIDToGiftSentList(AcceptAndSendList[j]);
                        }
                        AcceptAndSendList.Clear();
                    }
                    else
                    {
                        Debug.LogError("Gift sent failed");
                        AcceptAndSendList.Clear();
                    }
                });
            }
            else
            {
                Debug.LogError("SendReqFriendsIDs is empty");
            }
        }

        /// <summary>
        /// Returns true when every row shows invitedText, meaning all have been collected. An empty
        /// container also gives true.
        /// </summary>
        public bool CheckInboxElementStatus()
        {
            for (int i = 0; i < this.container.childCount; i++)
            {
                if (!this.container.GetChild(i).GetComponent<PWFInboxElement>().invitedText.gameObject.activeSelf)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only logs an analytics screen, and only when the GoogleAnalyticsV4 tracker exists.
        /// </summary>
        public void OnCollectAndSendGiftSuccessful()
        {
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Collect and send gift successful");
            }
        }

        public void OnCollectAndSendGiftCancelled()
        {
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Collect and send gift cancelled");
            }
        }
    }
}
