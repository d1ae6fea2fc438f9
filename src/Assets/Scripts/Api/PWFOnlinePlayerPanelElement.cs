/*
 * Acts as a list entry for an online friend. It refreshes its profile picture the same way as the
 * other friend entries. Its challenge button builds a play request and hands it to the arena
 * manager, which shows arena selection. The arena manager keeps a reference to this element, and
 * RequesSent and RequestCanceled are public callbacks that report the outcome; only RequesSent
 * disables the element.
 */
using Com.Quavovel.Bowling.GameUI;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.Api
{
	public class PWFOnlinePlayerPanelElement : PWFDataModel
	{
		public Image OnlineBulbImage;
		public static string idOfSelectedPlayer;

		private void OnEnable()
		{
			EventManager.OnFriendElementProfilePicRefresh += RefreshProfilePic;
			RefreshProfilePic();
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
			// Only UsingApp and Inviteable friends get a picture; a UsingApp friend already in
			// FBManager's gift-sent list also has its gift button made non-interactive.
			if (this.friendType == FBModel.FriendType.UsingApp)
			{
				if (FBManager.instance.friendID_GiftSent.Contains(this.userId))
				{
					this.SetBehaviourGiftSent();
				}
				this.profilePics.texture = FBManager.instance.GetFriendProfilePic_UsingApp(this.indexInList);
            }
			else if (this.friendType == FBModel.FriendType.Inviteable)
			{
				this.profilePics.texture = FBManager.instance.GetFriendProfilePic_Inviteable(this.indexInList);
			}
		}

		private void SetBehaviourGiftSent()
		{
			this.giftButton.interactable = false;
		}

		public void ChallegeOnlineFriend()
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");

			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Tap on play request");
			}
			Debug.Log("ChallegeOnlineFriend 1");
			// Only the friend's id is filled in before the request is handed on.
			FBToastCanvas.PlayRequest playRequest = new FBToastCanvas.PlayRequest();
			playRequest.userId = this.userId;

			// Stored before arena selection opens so the arena manager can reach this element when
			// it reports the result; a challenge from another element overwrites it.
			ClassReferencesUIModel.instance.arenaManagerScript.PWFOnlinePlayerPanelElementScript  = this;
			Debug.Log("ChallegeOnlineFriend 2");
			ClassReferencesUIModel.instance.arenaManagerScript.ShowArenaSelectionToSendPlayRequest
				(playRequest);
		}

		public void RequesSent()
		{
			AudioManager.instance.PlayOneShotSound("shop_inspect");
			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Play request sent");
			}
			// Uses the OnlineFriends reference type, where the offline element passes
			// OfflineFriends.
			MakeDisable(CheckForReEnable.ReferenceType.OnlineFriends);
		}

		public void RequestCanceled()
		{
			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Play request canceled");
			}
			// Cancelling only logs; the element stays enabled, so the friend can be challenged
			// again.
			Debug.LogError("Request Canceled");
		}

	}
}
