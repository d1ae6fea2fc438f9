/*
 * Provides a selectable row in the send-gift list. Its tick state is mirrored into two lists on
 * PWFSendReqPanel.instance, friend ids and row GameObjects, which the panel later sends and
 * updates. While the panel's isInviteButtonClicked flag is set, tick and selection changes are
 * ignored. Rows whose gift was already sent are locked and show the invited text.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.Quavovel.Bowling.GameUI;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.Api
{
	public class PWFSendReqElement : PWFDataModel
	{
		public static PWFSendReqElement instance;

		private void Awake()
		{
			// Each Awake overwrites this, so with several rows it refers to the last one awakened.
			instance = this;
		}
		private void OnEnable()
		{
			// Unlike the friend elements, enabling does not refresh at once; the picture updates
			// only when the refresh event fires.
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
			if (this.friendType == FBModel.FriendType.UsingApp)
			{
				if (FBManager.instance.friendID_GiftSent.Contains(this.userId))
				{
					this.SetBehaviourGiftSent();
				}
				this.profilePics.texture = FBManager.instance.GetFriendProfilePic_UsingApp(this.indexInList);
			}
			else if(friendType == FBModel.FriendType.Inviteable)
			{
				this.profilePics.texture = FBManager.instance.GetFriendProfilePic_Inviteable(this.indexInList);
			}
		}

		public void ManageTickImage()
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");
			// Unticking always clears the panel's select-all tick; ticking sets it only when
			// SetSelectAllTickOn finds every row in the container ticked.
			if (!PWFSendReqPanel.instance.isInviteButtonClicked)
			{
				if (this.tick.gameObject.activeSelf)
				{
					this.tick.gameObject.SetActive(false);
					PWFSendReqPanel.instance.selectAllTick.SetActive(false);
				}
				else if (!this.tick.gameObject.activeSelf)
				{
					this.tick.gameObject.SetActive(true);

					PWFSendReqPanel.instance.SetSelectAllTickOn();
					if (PWFSendReqPanel.instance.SetSelectAllTickOn())
					{
						PWFSendReqPanel.instance.selectAllTick.SetActive(true);
					}
				}
			}
		}

		public void OnSelect()
		{
			// Adds whatever the tick state is; the id check keeps both lists free of duplicates,
			// so running select-all twice adds each row once.
			if (!PWFSendReqPanel.instance.SendReqFriendsIDs.Contains(this.userId))
			{
				PWFSendReqPanel.instance.SendReqGameObjectReference.Add(this.gameObject);
				PWFSendReqPanel.instance.SendReqFriendsIDs.Add(this.userId);
			}
		}

		public void AddIDOnSelect()
		{
			// Adds only when the tick is on and the id is not yet listed, keeping the id and
			// object lists paired.
			if (!PWFSendReqPanel.instance.isInviteButtonClicked)
				if (this.tick.gameObject.activeSelf && !PWFSendReqPanel.instance.SendReqFriendsIDs.Contains(this.userId))
				{
					PWFSendReqPanel.instance.SendReqFriendsIDs.Add(this.userId);
					PWFSendReqPanel.instance.SendReqGameObjectReference.Add(this.gameObject);
				}
		}

		public void DeleteIDOnSelect()
		{
			// Removes from both lists only when the tick is off and the id is listed.
			if (!PWFSendReqPanel.instance.isInviteButtonClicked)
				if (!this.tick.gameObject.activeSelf && PWFSendReqPanel.instance.SendReqFriendsIDs.Contains(this.userId))
				{
					PWFSendReqPanel.instance.SendReqFriendsIDs.Remove(this.userId);
					PWFSendReqPanel.instance.SendReqGameObjectReference.Remove(this.gameObject);
				}
		}
		
		/// <summary>
		/// Gifted rows lose their Button component, both ticks are hidden and the invited text is
		/// shown; the panel reads invitedText to skip these rows or to count them as done.
		/// </summary>
		public void SetBehaviourGiftSent()
		{
			this.GetComponent<Button>().enabled = false;
			this.tickBG.SetActive(false);
			tick.SetActive(false);
			this.invitedText.SetActive((true));
		}
	}

}
