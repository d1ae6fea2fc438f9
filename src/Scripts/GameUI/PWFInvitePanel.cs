/*
 * Runs the invite-friends panel: it keeps the select-all mark and each row's tick in step, filters
 * rows with a search box, and sends the ids queued in FBRequest.recipient. Row state is read from
 * the PWFInviteElement on each child of container. The three static fields are shared with those
 * rows. A send sets isInviteButtonClicked so that row taps are ignored while
 * ManageInviteFriendRequest runs, then clears it. Search lowercases the key and each row's name
 * and shows only the rows whose name contains the key.
 */
namespace Com.Quavovel.Bowling.GameUI
{
    using Com.Quavovel.Bowling.Api;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class PWFInvitePanel : PWFDataModel
    {
        public static PWFInvitePanel instance;

        public static bool isInviteButtonClicked;
        /// <summary>
        /// Shared with PWFInviteElement: the rows queued alongside FBRequest.recipient, and the ids
        /// already invited, which select-all will not queue again.
        /// </summary>
        public static List<GameObject> InvitedRecipientsGameObjectReference = new List<GameObject>();
        public static List<string> InvitedRecipientsIDs = new List<string>();

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            searchText.text = "Search...";
            // If the select-all mark is already on at start, every row is queued at once.
            if (selectAllTick.activeSelf)
            {
                OnSelectAllSelected();
            }
            if (FBManager.instance.friendList_UsingApp.Count == 0)
            {
                OnNoFriendInListDisableComponents();
            }
        }

        public void GenerateInviteFriendsList()
        {
            GetInviteableList();
        }

        public void OnSendButton()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Tap on invite button");
            }
            // With nothing queued, the tap is only logged and no request is made.
            if (FBRequest.recipient.Count > 0)
            {
                OnInviteFriends();
            }
        }

        /// <summary>
        /// True only when every row shows its invited text; an empty container also gives true.
        /// </summary>
        public bool CheckInviteElementStatus()
        {
            for (int i = 0; i < this.container.childCount; i++)
            {
                if (!this.container.GetChild(i).GetComponent<PWFInviteElement>().invitedText.gameObject.activeSelf)
                {
                    return false;
                }
            }
            return true;
        }

        public void OnInviteFriends()
        {
            // Raised around the request so that row tick handlers ignore taps while it is made.
            isInviteButtonClicked = true;
            ManageInviteFriendRequest();
            isInviteButtonClicked = false;
            Debug.LogError("FBRequest.recipient.Count " + FBRequest.recipient.Count);
            Debug.LogError("InvitedRecipientsGameObjectReference.Count " + InvitedRecipientsGameObjectReference.Count);
        }

        public void ManageInviteFriendRequest()
        {
            // Recipient counts up to the limit leave numberOfTurns at 0.
            numberOfTurns = 0;
            if (FBRequest.recipient.Count <= invitedFriendLimit)
            {
                FBRequest.InviteFriends();
            }
            else if (FBRequest.recipient.Count > invitedFriendLimit)
            {
                // The batch count is the recipient count divided by the limit, rounded up: with a
                // limit of 50, 100 recipients give 2, and 120 give 120/50+1 = 3.
                if (FBRequest.recipient.Count % invitedFriendLimit == 0)
                {
                    numberOfTurns = FBRequest.recipient.Count / invitedFriendLimit;
                }
                else if (FBRequest.recipient.Count % invitedFriendLimit != 0)
                {
                    numberOfTurns = FBRequest.recipient.Count / invitedFriendLimit + 1;
                }
                Debug.LogError("numberOfTurns " + numberOfTurns);
                FBRequest.InviteFriends();
            }
        }

        public void OnInviteSent()
        {
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Invite sent");
            }
        }

        public void OnInviteCancelled()
        {
            if (GoogleAnalyticsV4.instance != null)
            {
                GoogleAnalyticsV4.instance.LogScreen("Invite cancel");
            }
        }

        public void OnSelectAllButton()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            if (selectAllTick.activeSelf)
            {
                selectAllTick.SetActive(false);
                // Deselecting empties the shared queue for all rows, then unticks every row that
                // is not yet invited.
                PWFInviteElement.instance.OnSelectAllUnSelected();
                TurnOffPlayerTicks();
            }
            else if (!selectAllTick.activeSelf)
            {
                selectAllTick.SetActive(true);
                OnSelectAllSelected();
                TurnOnPlayerTicks();
            }
        }

        /// <summary>
        /// True only if every row is ticked, and true for an empty container; SetSelectAllTickOff
        /// mirrors it, true only if no row is ticked.
        /// </summary>
        public bool SetSelectAllTickOn()
        {
            for (int i = 0; i < this.container.childCount; i++)
            {
                if (!this.container.GetChild(i).GetComponent<PWFInviteElement>().tick.gameObject.activeSelf)
                {
                    return false;
                }
            }
            return true;
        }

        public bool SetSelectAllTickOff()
        {
            for (int i = 0; i < this.container.childCount; i++)
            {
                if (this.container.GetChild(i).GetComponent<PWFInviteElement>().tick.gameObject.activeSelf)
                {
                    return false;
                }
            }
            return true;
        }

        private void TurnOffPlayerTicks()
        {
            if (this.container.transform.childCount > 0)
            {
                for (int i = 0; i < this.container.childCount; i++)
                {
                    // Rows that already show invited text keep their tick as it is.
                    if (!this.container.GetChild(i).GetComponent<PWFInviteElement>().invitedText.gameObject.activeSelf)
                    {
                        this.container.GetChild(i).GetComponent<PWFInviteElement>().tick.SetActive(false);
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
                    // Same skip as in TurnOffPlayerTicks, so invited rows are not ticked by
                    // select-all.
                    if (!this.container.GetChild(i).GetComponent<PWFInviteElement>().invitedText.gameObject.activeSelf)
                    {
                        this.container.GetChild(i).GetComponent<PWFInviteElement>().tick.SetActive(true);
                    }
                }
            }
        }

        public void OnSelectAllSelected()
        {
            if (this.container.childCount > 0)
            {
                for (int i = 0; i < this.container.childCount; i++)
                {
                    // Each row decides for itself whether to queue its id, skipping ids already
                    // queued or invited.
                    this.container.GetChild(i).GetComponent<PWFInviteElement>().OnSelectAllFriend();
                }
            }
        }

        public void searchkey()
        {
            // Hides the on-screen keyboard's own input field.
            TouchScreenKeyboard.hideInput = true;

            // Text matching the placeholder in all lower or all upper case counts as empty, so
            // every row is shown.
            if (searchText.text == defaultString.ToLower() || searchText.text == defaultString.ToUpper())
            {
                searchText.text = string.Empty;
            }

            // Lowercased here and on each row name, so matching ignores case.
            string key = searchText.text.ToLower();
            if (string.IsNullOrEmpty(key))
            {
                showPlayer();
            }
            else if (key == defaultString)
            {
                Debug.Log("Search");
            }
            else
            {
                searchPlayer(key);
            }
        }

        private void showPlayer()
        {
            showPlayeOptimize();
        }

        private void showPlayeOptimize()
        {
            for (int i = 0; i < InvitableFriends.Count; i++)
            {
                // Only hidden rows are switched on, which restores the whole list.
                if (!InvitableFriends[i].gameObject.activeSelf)
                {
                    InvitableFriends[i].SetActive(true);
                }
            }
        }

        private IEnumerator AddPlayerInList(string key)
        {
            for (int i = 0; i < InvitableFriends.Count; i++)
            {
                // The name comes from the Text on the second child of the row's first child; a row
                // named "Bowler One" stays visible for the key "one".
                string nameInList = InvitableFriends[i].transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text.ToLower();
                if (nameInList.Contains(key))
                {
                    InvitableFriends[i].SetActive(true);
                }
                else
                {
                    InvitableFriends[i].SetActive(false);
                }
            }
            // All rows are filtered synchronously inside StartCoroutine; only this final wait runs
            // later.
            yield return new WaitForEndOfFrame();
        }

        private void searchPlayer(string key)
        {
            StopCoroutine(AddPlayerInList(key));
            StartCoroutine(AddPlayerInList(key));
        }

        public void clearText()
        {
            // All rows are shown before the box is reset, so clearing never leaves rows hidden.
            showPlayer();
            searchText.text = defaultString;
        }
    }
}
