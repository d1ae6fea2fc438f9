/*
 * Shows the top-level friends window with four tabs: friends, inbox, send-gift and invite. Each
 * tab handler plays a click sound, logs an analytics screen if analytics exists, hides the title
 * coin and sets the title, and turns off the other tabs' highlight image and text before turning
 * on its own. It then activates only its own panel and calls EventManager.RefreshProfilePics.
 * While the window is enabled, FBTracker's WaitAndRefreshProfilePic coroutine is restarted, and it
 * is stopped when the window is disabled. A static instance lets PWFSendReqPanel switch to the
 * invite tab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.GameUI
{
	public class PWFMainPanel : MonoBehaviour
	{
		/// <summary>
		/// Assigned in Awake; a second panel would replace it.
		/// </summary>
		public static PWFMainPanel instance;

		/// <summary>
		/// Content roots for the four tabs; after any tab handler runs, exactly one of them is
		/// active.
		/// </summary>
		public Transform friendsPanel;
		public Transform inboxPanel;
		public Transform sendReqPanel;
		public Transform invitePanel;

		/// <summary>
		/// Highlight image and text pairs, one pair per tab, switched together with the panels.
		/// </summary>
		public GameObject friendSelectedImage;
		public GameObject friendSelectedText;

		public GameObject inboxSelectedImage;
		public GameObject inboxSelectedText;

		public GameObject sendReqSelectedImage;
		public GameObject sendReqSelectedText;

		public GameObject inviteSelectedImage;
		public GameObject inviteSelectedText;

		public Text titleText;
		/// <summary>
		/// Every tab handler hides this coin.
		/// </summary>
		public GameObject titleCoin;

		private void Awake()
		{
			instance = this;
		}

		#region Button Click
		public void OnFriendsButtonClick()
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");

			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Friends screen");
			}

			titleCoin.SetActive(false);
			titleText.text = "Play and Challenge your Friends!";

			inboxSelectedImage.SetActive(false);
			inboxSelectedText.SetActive(false);

			sendReqSelectedImage.SetActive(false);
			sendReqSelectedText.SetActive(false);

			inviteSelectedImage.SetActive(false);
			inviteSelectedText.SetActive(false);

			friendSelectedImage.SetActive(true);
			friendSelectedText.SetActive(true);

			friendsPanel.gameObject.SetActive(true);
			inboxPanel.gameObject.SetActive(false);
			sendReqPanel.gameObject.SetActive(false);
			invitePanel.gameObject.SetActive(false);

			// Runs after the panel is activated, so rows enabled by SetActive(true) have already
			// subscribed through OnEnable; PWFSendReqElement rows do not refresh on enable, so
			// only this broadcast updates their pictures.
			EventManager.RefreshProfilePics();
			Debug.Log("OnFriendsButtonClick");
		}

		public void OnInboxButtonClick()
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");

			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Inbox screen");
			}

			titleCoin.SetActive(false);
			titleText.text = "Share Gifts with your friends!";

			sendReqSelectedImage.SetActive(false);
			sendReqSelectedText.SetActive(false);

			inviteSelectedImage.SetActive(false);
			inviteSelectedText.SetActive(false);

			friendSelectedImage.SetActive(false);
			friendSelectedText.SetActive(false);

			inboxSelectedImage.SetActive(true);
			inboxSelectedText.SetActive(true);

			inboxPanel.gameObject.SetActive(true);
			friendsPanel.gameObject.SetActive(false);
			sendReqPanel.gameObject.SetActive(false);
			invitePanel.gameObject.SetActive(false);

			EventManager.RefreshProfilePics();

			Debug.Log("OnInboxButtonClick");
		}

		public void OnSendReqButtonClick()
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");

			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Send and request screen");
			}

			titleCoin.SetActive(false);
			titleText.text = "Send Free gift to your Facebook friends!";

			inboxSelectedImage.SetActive(false);
			inboxSelectedText.SetActive(false);

			inviteSelectedImage.SetActive(false);
			inviteSelectedText.SetActive(false);

			friendSelectedImage.SetActive(false);
			friendSelectedText.SetActive(false);

			sendReqSelectedImage.SetActive(true);
			sendReqSelectedText.SetActive(true);

			sendReqPanel.gameObject.SetActive(true);
			inboxPanel.gameObject.SetActive(false);
			friendsPanel.gameObject.SetActive(false);
			invitePanel.gameObject.SetActive(false);

			EventManager.RefreshProfilePics();

			Debug.Log("OnSendReqButtonClick");
			// Checked each time the tab opens, as well as in PWFSendReqPanel.Start: with no
			// app-using friends the send-gift panel disables its components.
			if (FBManager.instance.friendList_UsingApp.Count == 0)
			{
				PWFSendReqPanel.instance.OnNoFriendInListDisableComponents();
			}
		}

		public void OnInviteButtonClick()
		{
			AudioManager.instance.PlayOneShotSound("ButtonClick");

			if (GoogleAnalyticsV4.instance != null)
			{
				GoogleAnalyticsV4.instance.LogScreen("Invite screen");
			}

			titleCoin.SetActive(false);
			titleText.text = "Invite your friends!";

			inboxSelectedImage.SetActive(false);
			inboxSelectedText.SetActive(false);

			friendSelectedImage.SetActive(false);
			friendSelectedText.SetActive(false);

			sendReqSelectedImage.SetActive(false);
			sendReqSelectedText.SetActive(false);

			inviteSelectedImage.SetActive(true);
			inviteSelectedText.SetActive(true);

			invitePanel.gameObject.SetActive(true);
			sendReqPanel.gameObject.SetActive(false);
			inboxPanel.gameObject.SetActive(false);
			friendsPanel.gameObject.SetActive(false);

			EventManager.RefreshProfilePics();

			Debug.Log("OnInviteButtonClick");
		}

		public void OnCloseButton()
		{
			AudioManager.instance.PlayOneShotSound("CloseClip");
			// The home screen's inbox notification is refreshed before the window hides.
			ClassReferencesUIModel.instance.homeScreenScript.RefreshInboxNotification();
			gameObject.SetActive(false);
			
			// The eight flags are positional; only the seventh is true.
			DashboardProfile.Instance.ShowDashboardElements(false, false, false, false, false, false,true,false);
			Debug.LogError("I AM CALLED");
		}

		public void HidePannel()
		{
			// Unlike OnCloseButton, this only toggles the window, with no sound, inbox refresh or
			// dashboard change.
			gameObject.SetActive(false);
		}

		public void ShowPannel()
		{
			gameObject.SetActive(true);
		}
		#endregion
		private void OnEnable()
		{
			// The Unity object bool check treats a missing or destroyed tracker as absent.
			if (FBTracker.instance)
			{
				// The coroutine is stopped and then started by name, so re-enabling restarts it
				// instead of adding a second copy; it runs on FBTracker and keeps running until
				// OnDisable stops it.
				FBTracker.instance.StopCoroutine("WaitAndRefreshProfilePic");
				FBTracker.instance.StartCoroutine("WaitAndRefreshProfilePic");
			}
		}

		private void OnDisable()
		{
			if (FBTracker.instance)
			{
				FBTracker.instance.StopCoroutine("WaitAndRefreshProfilePic");
			}
		}
	}
}
