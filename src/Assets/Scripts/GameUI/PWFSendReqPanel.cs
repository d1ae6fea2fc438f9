/*
 * Runs the send-gift panel and owns two lists: selected friend ids and their row GameObjects.
 * PWFSendReqElement rows fill and empty these lists as ticks change, and select-all fills them for
 * every row in the container. The send button either switches to the invite tab or posts the
 * selected ids to the server, after removing friends already gifted. A status of 1 in the reply
 * marks those rows as gifted, records the ids in FBManager and clears both lists. Search filters
 * the Friends rows by the name text inside each row.
 */
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
	public class PWFSendReqPanel : PWFDataModel
	{
		public static PWFSendReqPanel instance;
		/// <summary>
		/// Set only around the SaveGiftSendUserDetailsOnServer call; rows ignore tick and selection
		/// changes while it is true.
		/// </summary>
		public bool isInviteButtonClicked = false;

		/// <summary>
		/// Row objects for the selected friends; on success each one gets SetBehaviourGiftSent.
		/// </summary>
		public List<GameObject> SendReqGameObjectReference = new List<GameObject>();
		public List<string> SendReqFriendsIDs = new List<string>();



		private void Awake()
		{
			instance = this;
		}

		void Start()
		{
			searchText.text = "Search...";
			// Static, so this sets the limit shared by every PWFDataModel.
			PWFDataModel.invitedFriendLimit = 50;

			// If select-all is already ticked at start, every row in the container is added to the
			// selection.
			if (selectAllTick.activeSelf)
			{
				OnSelectAllSelected();
			}

			if (FBManager.instance.friendList_UsingApp.Count == 0)
			{
				OnNoFriendInListDisableComponents();
			}
		}

		public void GenerateFriendsList()
		{
			GetFriendList();
		}

		#region Button Click
		public void OnSendButton()
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");
			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Tap on send and request button");
			}

			// The mode is read from the label of the send button's first child; only the exact
			// text "SEND FRIEND INVITES" opens the invite tab, and any other label sends gifts.
			if (this.sendButon.transform.GetChild(0).gameObject.GetComponent<Text>().text == "SEND FRIEND INVITES")
			{
				PWFMainPanel.instance.OnInviteButtonClick();
			}
			else
			{
				OnSendGift();
			}
		}

		public void OnSendGift()
		{

			isInviteButtonClicked = true;

			SaveGiftSendUserDetailsOnServer();

			isInviteButtonClicked = false;
			Debug.LogError("FBRequest.SendGiftRecipient.Count " + SendReqFriendsIDs.Count);
			Debug.LogError("SendReqGameObjectReference.Count " + SendReqGameObjectReference.Count);
		}

		void SaveGiftSendUserDetailsOnServer()
		{
			// Iterates backwards so a removal does not shift entries still to be visited: for ids
			// [a,b,c] with b gifted, i=2 keeps c, i=1 removes b and i=0 keeps a.
			for (int i = SendReqFriendsIDs.Count - 1; i >= 0; i--)
			{
				if (FBManager.instance.friendID_GiftSent.Contains(SendReqFriendsIDs[i]))
				{
					SendReqFriendsIDs.Remove(SendReqFriendsIDs[i]);
				}
			}

			// Nothing is sent when nothing was selected or every selected friend was already
			// gifted.
			if (instance.SendReqFriendsIDs.Count > 0)
			{
				// The request carries the remaining ids, the local user id, the NickName from
				// PlayerPrefs, and the coin amount and currency from the common Facebook data,
				// both as strings.
				SaveGiftUserDetails gitUserDetailSaveGiftUserDetails = new SaveGiftUserDetails(SendReqFriendsIDs, FBData.userid, UnityEngine.PlayerPrefs.GetString("NickName"),
					ClassReferencesData.instance.facebookData.common.coinGiftOnSendRequest.ToString(),
					ClassReferencesData.instance.facebookData.common.currencyOptedForGift.ToString());
				string myData = JsonUtility.ToJson(gitUserDetailSaveGiftUserDetails);

				Debug.LogError("myData " + myData);
				DashboardManager.Instance.SendRequest(string.Empty, APIConst.SAVEGIFTUSER_URL, myData, delegate (string result) 
				{
					JSONObject Result = new JSONObject(result);
					Debug.LogError("RESULT " + Result);
					// status is converted to text and its surrounding quotes are trimmed, so both
					// 1 and "1" count as success; any other value takes the failure path.
					if (Result != null && Result.GetField("status").ToString().Trim(new char[] { '"' }) == "1")
					{
						Debug.LogError("Gift sent successful");
						ActionOnGiftSentSuccessful();
					}
					else
					{
						Debug.LogError("Gift sent failed");
						ActionOnGiftSentFailed();
					}
				});
			}
			else
			{
				Debug.LogError("SendReqFriendsIDs is empty");
			}
		}

		void ActionOnGiftSentSuccessful()
		{
			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Send and request gift successful");
			}

			// Rows are locked and their ids are added to FBManager's gift-sent list, and both
			// lists are then cleared so the next send starts empty.
			for (int i = 0; i < SendReqGameObjectReference.Count; i++)
			{
				SendReqGameObjectReference[i].GetComponent<PWFSendReqElement>().SetBehaviourGiftSent();
			}
			for (int i = 0; i < SendReqFriendsIDs.Count; i++)
			{
				FBManager.instance.AddIDToGiftSentList(SendReqFriendsIDs[i]);
			}
			SendReqFriendsIDs.Clear();
			SendReqGameObjectReference.Clear();
			// When every row now shows the invited text, the panel disables its components as if
			// no friends remained.
			if (instance.CheckInboxElementStatus())
			{
				instance.OnNoFriendInListDisableComponents();
			}
		}

		/// <summary>
		/// On failure only analytics is logged; the selection is kept, so the user can send again.
		/// </summary>
		void ActionOnGiftSentFailed()
		{
			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Send and request gift cancelled");
			}
		}

		public void OnSelectAllButton()
		{

			AudioManager.instance.PlayOneShotSound("ButtonClick");
			if (selectAllTick.activeSelf)
			{
				selectAllTick.SetActive(false);
				// Unselecting clears the lists before the ticks are hidden; selecting fills the
				// lists from every row, then shows ticks only on rows not yet gifted.
				OnSelectAllUnSelected();
				TurnOffPlayerTicks();
			}
			else if (!selectAllTick.activeSelf)
			{
				selectAllTick.SetActive(true);
				OnSelectAllSelected();
				TurnOnPlayerTicks();
			}
		}

		public void OnSelectAllUnSelected()
		{
			// Clears the whole selection, including rows that were ticked one by one.
			instance.SendReqGameObjectReference.Clear();
			instance.SendReqFriendsIDs.Clear();
		}
		#endregion

		#region Select All
		public void OnSelectAllFriend()
		{
			if (!instance.SendReqFriendsIDs.Contains(this.userId))
			{
				instance.SendReqGameObjectReference.Add(this.gameObject);
				instance.SendReqFriendsIDs.Add(this.userId);
			}
		}

		/// <summary>
		/// True when every row's tick is active in the hierarchy, and also when the container is
		/// empty.
		/// </summary>
		public bool SetSelectAllTickOn()
		{
			for (int i = 0; i < container.childCount; i++)
			{
				if (!container.GetChild(i).GetComponent<PWFSendReqElement>().tick.gameObject.activeInHierarchy)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// True when no row's tick is active in the hierarchy, and also when the container is
		/// empty.
		/// </summary>
		public bool SetSelectAllTickOff()
		{
			for (int i = 0; i < container.childCount; i++)
			{
				if (container.GetChild(i).GetComponent<PWFSendReqElement>().tick.gameObject.activeInHierarchy)
				{
					return false;
				}
			}
			return true;
		}

		private void TurnOffPlayerTicks()
		{
			if (container.transform.childCount > 0)
			{
				for (int i = 0; i < container.childCount; i++)
				{
					// Rows showing the invited text are skipped, so gifted rows keep their ticks
					// hidden.
					if(!container.GetChild(i).GetComponent<PWFSendReqElement>().invitedText.gameObject.activeSelf)
					container.GetChild(i).GetComponent<PWFSendReqElement>().tick.SetActive(false);
				}
			}
		}

		private void TurnOnPlayerTicks()
		{
			if (container.transform.childCount > 0)
			{
				for (int i = 0; i < container.childCount; i++)
				{
					if(!container.GetChild(i).GetComponent<PWFSendReqElement>().invitedText.gameObject.activeSelf)
					container.GetChild(i).GetComponent<PWFSendReqElement>().tick.SetActive(true);
				}
			}
		}

		public void OnSelectAllSelected()
		{
			if (container.childCount > 0)
			{
				for (int i = 0; i < container.childCount; i++)
				{
					// OnSelect adds gifted rows as well; their ids are removed again by the
					// gift-sent filter before sending.
					container.GetChild(i).GetComponent<PWFSendReqElement>().OnSelect();
				}
			}
		}

		/// <summary>
		/// True when every row shows the invited text, and also when the container is empty.
		/// </summary>
		public bool CheckInboxElementStatus()
		{
			for (int i = 0; i < container.childCount; i++)
			{
				if (!container.GetChild(i).GetComponent<PWFSendReqElement>().invitedText.gameObject.activeSelf)
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region Search player
		public void searchkey()
		{
			TouchScreenKeyboard.hideInput = true;

			// The default string in all lower case or all upper case counts as no query.
			if ((searchText.text == defaultString.ToLower()) || (searchText.text == defaultString.ToUpper()))
			{
				searchText.text = string.Empty;
			}
			string key = searchText.text.ToLower();

			if (string.IsNullOrEmpty(key))
			{
				// An empty query shows every row again.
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

		void showPlayer()
		{
			showPlayeOptimize();
		}

		private void showPlayeOptimize()
		{
			Debug.LogError(Friends.Count);
			for (int i = 0; i < Friends.Count; i++)
			{
				if (!Friends[i].gameObject.activeSelf)
				{
					Friends[i].SetActive(true);
				}
			}
		}
		
		IEnumerator AddPlayerInList(string key)
		{
			for (int i = 0; i < Friends.Count; i++)
			{
				// The name is read from the second child of each row's first child; matching is a
				// lower-case substring test, so the key "an" matches "Dan".
				string searchFrom = Friends[i].transform.GetChild(0).transform.GetChild(1).GetComponent<Text>().text.ToLower();
				if (searchFrom.Contains(key))
				{
					Friends[i].SetActive(true);
				}
				else
				{
					Friends[i].SetActive(false);
				}
			}
			// All rows are updated before the first yield, so filtering completes in the same
			// frame in which StartCoroutine is called.
			yield return new WaitForEndOfFrame();
		}

		void searchPlayer(string key)
		{
			StopCoroutine(AddPlayerInList(key));
			StartCoroutine(AddPlayerInList(key));
		}

		public void clearText()
		{
			// Shows every row and then puts the default text back in the search field.
			showPlayer();
			searchText.text = defaultString;
		}
		#endregion

	}
}
