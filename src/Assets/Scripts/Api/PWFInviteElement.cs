/*
 * Keeps one invite row's tick mark and its userId in step with the recipient lists it shares with
 * PWFInvitePanel. A tap goes through ManageTickImage, then AddIDOnSelect or DeleteIDOnSelect add
 * userId to, or remove it from, FBRequest.recipient and InvitedRecipientsGameObjectReference. The
 * panel's select-all path calls OnSelectAllFriend on each row, and OnSelectAllUnSelected once.
 * Tick handling is skipped while PWFInvitePanel.isInviteButtonClicked is set.
 */
namespace Com.Quavovel.Bowling.Api
{
    using Com.Quavovel.Bowling.GameUI;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class PWFInviteElement : PWFDataModel
    {
        #region API

        /// <summary>
        /// Each row's Awake overwrites this, so it points at whichever row woke last; that is
        /// enough for OnSelectAllUnSelected, which only touches shared static lists.
        /// </summary>
        public static PWFInviteElement instance;

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            invitedFriendLimit = 50;
            PWFInvitePanel.isInviteButtonClicked = false;
        }

        private void OnEnable()
        {
            // Paired with the removals in OnDisable and OnDestroy, so a disabled row stops
            // refreshing its picture.
            EventManager.OnFriendElementProfilePicRefresh += RefreshProfilePic;
        }

        private void OnDisable()
        {
            EventManager.OnFriendElementProfilePicRefresh -= RefreshProfilePic;
        }

        private void OnDestroy()
        {
            EventManager.OnFriendElementProfilePicRefresh -= RefreshProfilePic;
        }

        private void RefreshProfilePic()
        {
            // The texture is looked up by indexInList in the list for this row's friend type; any
            // other type leaves the texture unchanged.
            if (friendType == FBModel.FriendType.UsingApp)
            {
                profilePics.texture = FBManager.instance.GetFriendProfilePic_UsingApp(indexInList);
            }
            else if (friendType == FBModel.FriendType.Inviteable)
            {
                profilePics.texture = FBManager.instance.GetFriendProfilePic_Inviteable(indexInList);
            }
        }

        public void ManageTickImage()
        {
            AudioManager.instance.PlayOneShotSound("ButtonClick");
            if (!PWFInvitePanel.isInviteButtonClicked)
            {
                if (this.tick.gameObject.activeSelf)
                {
                    this.tick.gameObject.SetActive(false);
                    // Once any row is cleared, not everything is selected, so the panel's
                    // select-all mark goes off too.
                    PWFInvitePanel.instance.selectAllTick.SetActive(false);
                }
                else if (!this.tick.gameObject.activeSelf)
                {
                    this.tick.gameObject.SetActive(true);
                    PWFInvitePanel.instance.SetSelectAllTickOn();
                    // Select-all comes back on only when every row in the container is now ticked.
                    if (PWFInvitePanel.instance.SetSelectAllTickOn())
                    {
                        PWFInvitePanel.instance.selectAllTick.SetActive(true);
                    }
                }
            }
        }

        public void OnSelectAllFriend()
        {
            // Rows already queued or already invited are skipped, so a second select-all adds no
            // duplicates.
            if (!FBRequest.recipient.Contains(userId) && !PWFInvitePanel.InvitedRecipientsIDs.Contains(userId))
            {
                PWFInvitePanel.InvitedRecipientsGameObjectReference.Add(this.gameObject);
                FBRequest.recipient.Add(userId);
            }
        }

        public void OnSelectAllUnSelected()
        {
            // Clears the queue for all rows at once, not just this one.
            FBRequest.recipient.Clear();
            PWFInvitePanel.InvitedRecipientsGameObjectReference.Clear();
        }

        public void AddIDOnSelect()
        {
            // Adds the id only while the tick is showing and no send is running; the Contains
            // check keeps the id from being queued twice.
            if (!PWFInvitePanel.isInviteButtonClicked && this.tick.gameObject.activeSelf)
            {
                if (!FBRequest.recipient.Contains(userId))
                {
                    FBRequest.recipient.Add(userId);
                    PWFInvitePanel.InvitedRecipientsGameObjectReference.Add(this.gameObject);
                }
            }
        }

        public void DeleteIDOnSelect()
        {
            if (!PWFInvitePanel.isInviteButtonClicked && !this.tick.gameObject.activeSelf)
            {
                if (FBRequest.recipient.Contains(userId))
                {
                    FBRequest.recipient.Remove(userId);
                    PWFInvitePanel.InvitedRecipientsGameObjectReference.Remove(this.gameObject);
                }
            }
        }


        #endregion
    }
}
