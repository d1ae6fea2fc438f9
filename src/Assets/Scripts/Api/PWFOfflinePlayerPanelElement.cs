/*
 * Acts as a list entry for a friend in the offline-friends section. It keeps its profile picture
 * in step with the shared refresh event and sends a friend-challenge message over the socket. The
 * inherited friend type, user id and list index choose which FBManager picture list to read and
 * which friend receives the challenge.
 */
using Com.Quavovel.Bowling.Gameplay;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.Api
{
	public class PWFOfflinePlayerPanelElement : PWFDataModel
	{
		private void OnEnable()
		{
			// Subscribe for later refresh broadcasts, then refresh once now so an element enabled
			// after a broadcast still shows its picture.
			EventManager.OnFriendElementProfilePicRefresh += RefreshProfilePic;
			RefreshProfilePic();
		}

		private void OnDisable()
		{
			EventManager.OnFriendElementProfilePicRefresh -= RefreshProfilePic;
		}

		private void OnDestroy()
		{
			// Removing a handler that is not subscribed is a no-op for C# events, so unsubscribing
			// in both OnDisable and OnDestroy does no harm.
			EventManager.OnFriendElementProfilePicRefresh -= RefreshProfilePic;
		}

		private void RefreshProfilePic()
		{
			// Only UsingApp and Inviteable friends get a picture here; any other type leaves the
			// texture unchanged.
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
				GoogleAnalyticsV4.instance.LogScreen("Tap on challenge for particular user");
			}

	        try
	        {
	            // The payload carries the local user's id, this friend's id and the fixed value
	            // "1".
	            SendDataToFriend.Preference fds = new SendDataToFriend.Preference(FBData.userid, userId, "1");
	            SendDataToFriend sendDataToFriend = new SendDataToFriend(fds);
	            string data = JsonUtility.ToJson(sendDataToFriend);

	            SocketManager.Instance.sendMessage("MonitorDns", "Friend_Challenge", data);
	            Debug.Log("[Data" + data);
	            // Reached only if serialization and the send did not throw; on an exception the
	            // error is logged and swallowed and MakeDisable is skipped.
	            MakeDisable(CheckForReEnable.ReferenceType.OfflineFriends);
	        }
	        catch (Exception)
	        {
	            Debug.LogError("Can't send challenge this time");
	        }
	    }
	}
}
