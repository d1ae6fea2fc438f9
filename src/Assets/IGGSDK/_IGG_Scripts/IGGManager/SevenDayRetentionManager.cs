/*
 * Runs a once-per-day seven-day reward popup. checkForSevenDayRetentionPolicy filters out players
 * who don't qualify, then checkEligibility_GetDay turns the stored last claim and the server time
 * into today's tile index. updateValues fills every tile, and the showPrize coroutine flips
 * earlier tiles and wires the current tile and ClaimButton to claim. A claim runs onClickEvent,
 * which grants currency, writes the claim back in the same date_index form and destroys the popup.
 * Tiles and sprites come from the SevenDayRetentionZone on this object, and prizes come from the
 * shared promotions list, indexed by day.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Events;
using Com.Quavovel.Bowling.Api;
using System;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Network;

[RequireComponent(typeof(SevenDayRetentionZone))]
public class SevenDayRetentionManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so that tiles can reach the zone through this manager.
	/// </summary>
	public static SevenDayRetentionManager _Instance;
	SevenDayRetentionZone _mZone;
	public SevenDayRetentionZone myZone;
	/// <summary>
	/// Set true when the popup is shown and not cleared in this class.
	/// </summary>
	public bool isRetentionPopUpEnabled = false;
	/// <summary>
	/// Separates the date from the day index in lastDailyLockerClaim; it is used both to parse and
	/// to write that string, so both sides change together.
	/// </summary>
	string DateDayDividerSymbol = "_";

	/// <summary>
	/// Day indices run from 0 to 6, and reaching 7 wraps the streak back to day 0.
	/// </summary>
	int maxDayBeforeRebound = 7;
	/// <summary>
	/// Stops a second call from rebuilding the popup and adding its click listeners twice.
	/// </summary>
	bool once;

	void Awake ()
	{
		_Instance = this;
	}

	/// <summary>
	/// Hides the popup until checkEligibility_GetDay turns it back on for an eligible player.
	/// </summary>
	public void startEngine ()
	{
		this.gameObject.SetActive (false);
	}
	void OnEnable ()
	{
	}
	public void checkForSevenDayRetentionPolicy ()
	{
		if (once) {
			return;
		}
		// Being offline returns without destroying anything, so a later call can still show the
		// popup; the three checks below destroy it for good.
		if (!NetworkManager.internetReachability) {
			return;
		}

		if (DashboardManager.Instance.dashboardInfo.UserProfileData.UserGameData.TotalMatches < 1) {
			Destroy (this.gameObject);
			return;
		}
		
		if (DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.sessionCounterForPacks < 1) {
            Destroy(this.gameObject);
			return;
		}
		if (GameManager.CreateFactory ().isFTUE) {
			Destroy (this.gameObject);
			return;
		}
		
		// Falls back to the required component on this object when the inspector field is empty.
		if (myZone == null) {
			myZone = this.gameObject.GetComponent<SevenDayRetentionZone> ();
		}

		int dayIndexForPrize = -1;
		int dayIndexForLastPrize = -1;
		bool eligible = false;
		checkEligibility_GetDay (out dayIndexForPrize, out dayIndexForLastPrize,out eligible);
		

		if (!eligible) {
			Destroy (this.gameObject);
			return;
		}

		// Tiles are filled before the animation starts because the flip calls mshowValues, which
		// replays the values stored here.
		updateValues (dayIndexForPrize);
		StartCoroutine (showPrize (dayIndexForPrize, dayIndexForLastPrize));
		once = true;
		// Moves the popup last among its siblings so the UI draws it above them.
		this.transform.SetAsLastSibling ();
		if (ClassReferencesData.instance.sevenDayRetention)
			ClassReferencesData.instance.sevenDayRetention.SetActive (true);

		isRetentionPopUpEnabled = true;

		DashboardProfile.Instance.ShowDashBoard ();
		DashboardProfile.Instance.ShowDashboardElements (false, false, false, false, false, false, false, true);
	}

	/// <summary>
	/// Reads lastDailyLockerClaim as "date_index" and compares its calendar date with the server
	/// time to pick today's tile. For example, "…_3" claimed yesterday gives prize day 4. If the
	/// claim is from today, eligible is false.
	/// </summary>
	void checkEligibility_GetDay (out int dayIndexForPrize,out int dayIndexForLastPrize, out bool eligible)
	{

		string lastDailyLockerClaim = DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.lastDailyLockerClaim;
		string lastDailyClaimDateString = string.Empty;
		int lastDailyClaimDayIndex = -1;
		eligible = true;

		dayIndexForLastPrize= lastDailyClaimDayIndex;

		// An empty or one-character string counts as no prior claim, so the streak starts at day
		// 0.
		if (lastDailyLockerClaim.Trim ().Length > 1) {
			lastDailyClaimDateString = lastDailyLockerClaim.Substring (0, lastDailyLockerClaim.IndexOf (DateDayDividerSymbol));
			// TryParse leaves 0 when the text after the divider isn't a number.
			int.TryParse (lastDailyLockerClaim.Substring (lastDailyLockerClaim.IndexOf (DateDayDividerSymbol) + 1), out lastDailyClaimDayIndex);
			dayIndexForLastPrize= lastDailyClaimDayIndex;

			// Convert.ToDateTime throws FormatException if either string can't be parsed.
			DateTime lastDailyClaimDate = Convert.ToDateTime (lastDailyClaimDateString);
			DateTime serverTime = Convert.ToDateTime (DashboardManager.Instance.dashboardInfo.ServerTime);
			// Whole calendar days, ignoring time of day: a claim at 23:50 and a server time of
			// 00:10 the next day give 1.
			int dayGap = (serverTime.Date - lastDailyClaimDate.Date).Days;
			// The next day continues the streak and the same day blocks the popup. Any other gap,
			// including a server date earlier than the claim, restarts at day 0.
			if (dayGap == 1) {
					lastDailyClaimDayIndex++;
			} else if (dayGap == 0) {
				eligible = false;
			} else {
				lastDailyClaimDayIndex = 0;
					
			}
			// For example, a day-6 claim made yesterday becomes 7 and wraps to 0.
			if (lastDailyClaimDayIndex >= maxDayBeforeRebound) {
				lastDailyClaimDayIndex = 0;
			}
			dayIndexForPrize = lastDailyClaimDayIndex;
		} else {
			dayIndexForPrize = 0;
		}
		// Activation must come before showPrize starts, because Unity won't start a coroutine on
		// an inactive GameObject.
		if (eligible) {
			this.gameObject.SetActive (true);
		}
		
	}
		
	/// <summary>
	/// Tile i gets prize entry i, so the promotions list needs at least as many entries as there
	/// are tiles.
	/// </summary>
	void updateValues (int dayIndexForPrize)
	{
		if (myZone.sevenDayObjects == null) {
			return;
		}
		for (int i = 0; i < myZone.sevenDayObjects.Length; i++) {
			SevenDayPrizeInfo yinfo = returnSevenDayRetentionData (i);
			myZone.sevenDayObjects [i].GetComponent<SevenDayPrefab> ().showValues (i, yinfo, dayIndexForPrize);
		}
		
	}
	/// <summary>
	/// Animates the row, then highlights today's tile and attaches the claim handlers to it and to
	/// ClaimButton.
	/// </summary>
	IEnumerator showPrize (int dayIndexForPrize, int dayIndexForLastPrize)
	{
		// When tiles exist, SDR_InAction is raised for the whole sequence and cleared later in
		// onClickEvent; the else applies only to that one statement.
		if (myZone.sevenDayObjects == null) {
			yield break;
		}else
		LeaderBoardRewardManager.Instance.SDR_InAction = true;
		// The streak restarted after a run that stopped on days 1 to 5. Tiles 0 through the old
		// last day are marked done, then flipped back to off in reverse order. A last day of 6
		// skips this branch.
		if (dayIndexForPrize == 0 && dayIndexForLastPrize > 0 && dayIndexForLastPrize != 6) {
			for (int count = dayIndexForLastPrize; count >= 0; count--) {
				myZone.sevenDayObjects [count].GetComponent<Image> ().sprite = myZone.weekDayDone;
				myZone.sevenDayObjects [count].GetComponent<SevenDayPrefab> ().hideValues ();
			}	
			yield return new WaitForSeconds (.8f);
			for (int count = dayIndexForLastPrize; count >= 0; count--) {

				Transform tr = myZone.sevenDayObjects [count].GetComponent<Transform> ();
				// Turns the tile 20° per frame until it is edge-on: 0, 20, … stops at 100.
				while (tr.localEulerAngles.y < 89f) {
					tr.localEulerAngles += new Vector3 (0, 20f, 0);
					yield return new WaitForEndOfFrame ();
				}

				myZone.sevenDayObjects [count].GetComponent<Image> ().sprite = myZone.weekDayOff;
				myZone.sevenDayObjects [count].GetComponent<SevenDayPrefab> ().mshowValues ();

				// DeltaAngle is needed because localEulerAngles wraps into 0–360. From 100, steps
				// of 25 give 75, 50, 25, 0 and stop. Going below 0 would read as about 350, but
				// the signed delta is negative and also ends the loop.
				while (Mathf.DeltaAngle (0f, tr.localEulerAngles.y) > 1f) {
					tr.localEulerAngles -= new Vector3 (0, 25f, 0);
					yield return new WaitForEndOfFrame ();
				}

				Debug.Log ("rotating: " + count);

			}
		}  else {
			// Normal case: tiles before today's index flip to done, turning out 10° per frame to
			// 90 and back 15° per frame to 0.
			for (int count =0; count < dayIndexForPrize; count++) {

				Transform tr = myZone.sevenDayObjects [count].GetComponent<Transform> ();
				while (tr.localEulerAngles.y < 89f) {
					tr.localEulerAngles += new Vector3 (0, 10, 0);
					yield return new WaitForEndOfFrame ();
				}

				myZone.sevenDayObjects [count].GetComponent<Image> ().sprite = myZone.weekDayDone;
				myZone.sevenDayObjects [count].GetComponent<SevenDayPrefab> ().hideValues ();
                
				while (Mathf.DeltaAngle (0f, tr.localEulerAngles.y) > 1f) {
					tr.localEulerAngles -= new Vector3(0,15, 0);
					yield return new WaitForEndOfFrame ();
				}

				Debug.Log ("rotating: " + count);

			}

		}
			
		yield return new WaitForEndOfFrame ();
		// Days 0 to 5 use the weekday highlight and day 6 the weekend one. The size is the
		// sprite's half-extents times 90, so a sprite of 2 by 1 units becomes 90 by 45.
		if (dayIndexForPrize < 6) {
				
			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().interactable = true;
			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Image> ().sprite = myZone.weekDayOn;
			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<RectTransform> ().sizeDelta = new Vector2 (myZone.weekDayOn.bounds.extents.x * 90, myZone.weekDayOn.bounds.extents.y * 90);

		} else {
			
			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().interactable = true;
			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Image> ().sprite = myZone.weekendOn;
			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<RectTransform> ().sizeDelta = new Vector2 (myZone.weekendOn.bounds.extents.x * 90, myZone.weekendOn.bounds.extents.y * 90);
		}

		// The tile and ClaimButton claim the same prize. Whichever is clicked first disables both
		// and removes both sets of listeners, so the reward can't be claimed twice. Offline clicks
		// return early and keep the listeners for a retry.
		myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().onClick.AddListener (delegate { 
			if (!NetworkManager.internetReachability) {
				return;
			}
			SevenDayPrizeInfo sinfo = returnSevenDayRetentionData (dayIndexForPrize);

				if (sinfo.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.DIAMONDS) {
					ParticlesController.instance.DiamondCollectParticle (myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().transform.GetComponent<RectTransform> (), 17.38f, 0f, 0f);
				} else if (sinfo.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.CREDS) {
					ParticlesController.instance.CoinCollectParticle (myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().transform.GetComponent<RectTransform> (), 37.06f, 0f, 0f);
				} else if (sinfo.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.BOTH) {
					ParticlesController.instance.DiamondCollectParticle (myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().transform.GetComponent<RectTransform> (), 17.38f, 0f, 0f);
					ParticlesController.instance.CoinCollectParticle (myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().transform.GetComponent<RectTransform> (), 37.06f, 0f, 0f);
				}

			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().interactable = false;
				myZone.ClaimButton.GetComponent<Button> ().interactable = false;
			myZone.ClaimButton.gameObject.SetActive (false);
			StartCoroutine (onClickEvent (dayIndexForPrize));
			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().onClick.RemoveAllListeners ();
			myZone.ClaimButton.onClick.RemoveAllListeners ();
		}
		);

		// Same claim path as the tile listener, so a change to one needs the matching change in
		// the other.
		myZone.ClaimButton.onClick.AddListener (delegate { 
			if (!NetworkManager.internetReachability) {
				return;
			}
			SevenDayPrizeInfo sinfo = returnSevenDayRetentionData (dayIndexForPrize);
			if (sinfo.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.DIAMONDS) {
				ParticlesController.instance.DiamondCollectParticle (myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().transform.GetComponent<RectTransform> (), 17.38f, 0f, 0f);
			} else if (sinfo.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.CREDS) {
				ParticlesController.instance.CoinCollectParticle (myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().transform.GetComponent<RectTransform> (), 37.06f, 0f, 0f);
			} else if (sinfo.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.BOTH) {
				ParticlesController.instance.DiamondCollectParticle (myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().transform.GetComponent<RectTransform> (), 17.38f, 0f, 0f);
				ParticlesController.instance.CoinCollectParticle (myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().transform.GetComponent<RectTransform> (), 37.06f, 0f, 0f);
			}

				myZone.ClaimButton.GetComponent<Button> ().interactable = false;
			myZone.ClaimButton.gameObject.SetActive (false);
			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().interactable = false;
			StartCoroutine (onClickEvent (dayIndexForPrize));
			myZone.sevenDayObjects [dayIndexForPrize].GetComponent<Button> ().onClick.RemoveAllListeners ();
			myZone.ClaimButton.onClick.RemoveAllListeners ();
		}
		);

		yield return new WaitForSeconds (1f);
		GoogleAnalyticsV4.instance.LogScreen ("DailyBonus PopUp");
	}

	/// <summary>
	/// Returns the prize for a day index from the shared promotions data; an index outside that
	/// data throws.
	/// </summary>
	public SevenDayPrizeInfo returnSevenDayRetentionData (int index)
	{
		SevenDayPrizeInfo info = new SevenDayPrizeInfo ();
		info = ClassReferencesData.instance.promotionsData.sevenDaysprizeInfo [index];
		return info;
	}
		
	/// <summary>
	/// Grants the prize, records the claim, saves, and then, after a delay, returns to the
	/// dashboard and destroys the popup.
	/// </summary>
	IEnumerator onClickEvent (int dayIndexForPrize)
	{
		Debug.Log ("clicked and should get prize for day: " + dayIndexForPrize);
		SevenDayPrizeInfo prizeInfo = returnSevenDayRetentionData (dayIndexForPrize);

		// BOTH pays amount as coins and amount1 as diamonds, with one analytics event each. Any
		// other type grants nothing, but the claim is still recorded below.
		if (prizeInfo.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.CREDS || prizeInfo.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.DIAMONDS) {
			switch (prizeInfo.itemType) {
			case Com.Quavovel.Bowling.Shop.ShopItemType.CREDS:
				float addCoins = prizeInfo.amount;
				DashboardProfile.Instance.AddCoins (addCoins, 3f);
				DashboardManager.Instance.AnalyticsClaimEvent ("DAILYBONUS", Currency.SOFTCURRENCY.ToString ().ToUpper (), prizeInfo.amount.ToString ());
				break;
			case Com.Quavovel.Bowling.Shop.ShopItemType.DIAMONDS:
				float addDimonds = prizeInfo.amount;

				DashboardProfile.Instance.AddDiamond (addDimonds, 3f);
				DashboardManager.Instance.AnalyticsClaimEvent ("DAILYBONUS", Currency.HARDCURRENCY.ToString ().ToUpper (), prizeInfo.amount.ToString ());
				break;
			}

			// Invoke finds playCredTransferClip by its name, so renaming that method stops this
			// call.
			Invoke ("playCredTransferClip", .9f);
			yield return new WaitForSeconds (.5f);
		} else if (prizeInfo.itemType == Com.Quavovel.Bowling.Shop.ShopItemType.BOTH) {
			
			float addCoins = prizeInfo.amount;

			DashboardProfile.Instance.AddCoins (addCoins, 3f);

			float addDimonds = prizeInfo.amount1;
			DashboardProfile.Instance.AddDiamond (addDimonds, 3f);
			DashboardManager.Instance.AnalyticsClaimEvent ("DAILYBONUS", Currency.SOFTCURRENCY.ToString ().ToUpper (), prizeInfo.amount.ToString ());
			DashboardManager.Instance.AnalyticsClaimEvent ("DAILYBONUS", Currency.HARDCURRENCY.ToString ().ToUpper (), prizeInfo.amount1.ToString ());
			Invoke ("playCredTransferClip", .9f);
			yield return new WaitForSeconds (.5f);
		}

		// Writes the date_index form that checkEligibility_GetDay parses, using the server time
		// the check compared against; claiming day 3 stores "<serverTime>_3".
		DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.lastDailyLockerClaim = DashboardManager.Instance.dashboardInfo.ServerTime + DateDayDividerSymbol + dayIndexForPrize;
		ApplicationManager.instance.SyncAll ();
		DashboardManager.Instance.dashboardInfo.save (false);
		// SDR_InAction stays raised until 2.5 seconds after the save.
		yield return new WaitForSeconds (2.5f);
		LeaderBoardRewardManager.Instance.SDR_InAction = false;
		DashboardProfile.Instance.ShowDashBoard ();
		AvatarRotation.instance.AllowPlayerRotion ();
		if(DashboardManager.Instance.dashboardInfo.UserProfileData.UserStats.FTUE != 1){
			if (GoogleAnalyticsV4.instance != null) GoogleAnalyticsV4.instance.LogScreen ("Home Screen");
		}
		// Destroying this object also stops this coroutine.
		Destroy (this.gameObject);
		yield return 0;
	}

	void OnDestroy ()
	{
	}

	void OnDisable ()
	{
	}

	void playCredTransferClip ()
	{
	}
}
