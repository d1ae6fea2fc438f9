/*
 * Runs the starter pack promotion popup. When enabled, it finds the starter pack entry in the
 * promotion data, starts the pack timer and a local reminder push the first time the pack is seen,
 * marks the pack seen on the server, and fills in price, currency and ball stat texts. While the
 * pack timer runs, the remaining time is refreshed once a second. A buy click purchases the stored
 * pack's product, and OnPurchasCompleted plays an effect and closes the popup two seconds later.
 * ClosePopUp hands back to the result screen and destroys the popup; the ball visuals use members
 * inherited from BallDataModel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Network;

public class StarterPopUpManager : BallDataModel
{
	public Text packTitle_Text;
	public Text diamond_Text;
	public Text coin_Text;  
	public Text priceWithDiscount;
	public Text priceWithOutDiscount;
	public Button buy_Button;
	public Text timer_Text;

	private Hashtable activePromotions;
	private BallData ballDataScript;
	/// <summary>
	/// Index of the starter pack entry in PromotionalPopUpData, set in OnEnable and used when
	/// buying.
	/// </summary>
	private int packID;

	public Text off_percent;
	public Animator animator;


	private void OnEnable(){

		DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.starterPopHasSeen=true;

		for (int i = 0; i < ClassReferencesData.instance.promotionsData.PromotionalPopUpData.Length; i++)
		{		
			// Server promotion info is read at the same index i, so both arrays must list packs in
			// the same order. If more than one entry is a starter pack, the last one decides
			// packID and the values shown.
			if (ClassReferencesData.instance.promotionsData.PromotionalPopUpData [i].typeofPack == Packtype.StarterPack) {
				//Fetch promotion data Response form server
				promotionsInfo data = DashboardManager.Instance.dashboardInfo.UserProfileData.PromotionsInfo [i];

				// "0" marks the first view. Any pending starter pack push is cancelled, the timer
				// start is recorded on the server, the timer is flagged as running and saved, and
				// a local reminder is scheduled after StarterPackTime under the "StarterPack" key
				// so it can be cancelled later.
				if (data.HasSeen == "0") {
					
					NetworkManager.instance.CancelPushNotification ("StarterPack");
					PacksTimer.Instance.SaveCurrentTimeToServer ();

					//Flag to to inform that the starter pack timer is on
					DashboardManager.Instance.dashboardInfo.UserProfileData.MyStash.isPackTimerOn = true;
					DashboardManager.Instance.dashboardInfo.save (false);

					//Schedule Local Pushnotification for starter pack
					int starterPackTime = ClassReferencesData.instance.gameResultProgression.pushNotification.StarterPackTime;
					NetworkManager.instance.LocalPushNotification (ClassReferencesData.instance.quavovelData.stringConst.StarterPackMessage, starterPackTime,
						"StarterPack", "LOCAL_STARTERPACK");
				}

				EventManager.LevelXpFillingClaim ();
				// Marked seen and synced on every enable, without waiting for the server's answer.
				data.HasSeen = "1";//Seen Pop up
				DashboardManager.Instance.syncPromoDetails (data,delegate (string result) {
					//dont need confirmation
				});

				packID = i;
				FillValues (i);
				if (GoogleAnalyticsV4.instance != null) {
					GoogleAnalyticsV4.instance.LogScreen ("Starter PopUp");


				}
			}

		}
	}


	private void Start(){

		// Start runs once, after the first OnEnable. If the pack timer has already finished at
		// that point, the timer text is never refreshed; otherwise it updates at once and then
		// every second.
		if (!PacksTimer.Instance.isPacksTimeFinished) {

			InvokeRepeating("ShowPaackTimer",0f,1f);

		}
	}

	private void ShowPaackTimer()
	{
		timer_Text.text = PacksTimer.Instance.timeRemainInDayTimeFormat();
	}
	private void FillValues(int packNumber){

		diamond_Text.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData [packNumber].Diamonds;
		coin_Text.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData [packNumber].Coins;
		priceWithDiscount.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData [packNumber].PromoPopCost;
		priceWithOutDiscount.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData [packNumber].priceWithoutDiscount;
		off_percent.text = ClassReferencesData.instance.promotionsData.PromotionalPopUpData [packNumber].saving_Percentage;
		OnPackshowBallPurchased (ClassReferencesData.instance.promotionsData.PromotionalPopUpData [packNumber].ball_Name);
	}

	public void OnPackshowBallPurchased(string ball_Name)
	{
		// The ball name is mapped to a type and a position in that type's list. Database slot 0
		// holds Basic balls and slot 1 holds Pro balls, and any other type leaves the display
		// unchanged.
		BallType value = MyBag.instance.GetBallTypeForPromoPack (ball_Name);
		int ballIndexInList = MyBag.instance.GetBallIndexInList (value, ball_Name);

		if (value == BallType.Basic) {
			// The sprite comes from the local references asset, while the stats come from
			// ballData.
			ballImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase [0].ballInfoList [ballIndexInList].ballSprite;

			// Stats start at 1 and fill values at index 0, so a power of 3 reads fillValue[2].
			thisIndex = ClassReferencesData.instance.ballData.ballDatabase [0].ballInfoList [ballIndexInList].stats.power - 1;
			powerFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue [thisIndex];

			thisIndex = ClassReferencesData.instance.ballData.ballDatabase [0].ballInfoList [ballIndexInList].stats.control - 1;
			control.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue [thisIndex];

			thisIndex = ClassReferencesData.instance.ballData.ballDatabase [0].ballInfoList [ballIndexInList].stats.accuracy - 1;
			accuracy.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue [thisIndex];
		} else if (value == BallType.Pro) {
			ballImage.sprite = ClassReferencesData.instance.ballDataReferences.ballDatabase [1].ballInfoList [ballIndexInList].ballSprite;
			ballName.text = ClassReferencesData.instance.ballData.ballDatabase [1].ballInfoList [ballIndexInList].ballDisplayName;

			thisIndex = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndexInList].stats.power - 1;
			powerFillBar.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue [thisIndex];

			thisIndex = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndexInList].stats.control - 1;
			control.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue [thisIndex];

			thisIndex = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[ballIndexInList].stats.accuracy - 1;
			accuracy.fillAmount = ClassReferencesData.instance.ballData.ballStatsValue.fillValue [thisIndex];
		}
	}

	public void OnPromoPopUpPurchasesClick()
	{
		AudioManager.instance.PlayOneShotSound ("ButtonClick");
		// packID was set in OnEnable and stays 0 if no starter pack was found.
		IAPManager.instance.PurchesProduct (ClassReferencesData.instance.promotionsData.PromotionalPopUpData[packID].PromoProductId);
		GoogleAnalyticsV4.instance.LogScreen (" Game Result Screen");


	}

	public void OnPurchasCompleted(){
		Debug.LogError ("OnPurchasCompleted");
		ParticlesController.instance.StarterPackCloseEffact ("Result");
		NetworkManager.instance.CancelPushNotification ("StarterPack");
		// Leaves two seconds for the close effect before ClosePopUp runs.
		Invoke ("ClosePopUp", 2f);
	}

	public void ClosePopUp()
	{
		// The result screen may not exist; when it does, it stops showing the starter pack and
		// moves on to the rate-us popup.
		if (GameResult.instance != null) {
			GameResult.instance.showStarterPack = false;
			GameResult.instance.RateUSPopup ();
		}
		AudioManager.instance.PlayOneShotSound ("CloseClip");
		CheckShopNotification.instance.ShopNotification ();
		EventManager.ParticleDestroyOnClosed ();
		if (GoogleAnalyticsV4.instance != null) {
			GoogleAnalyticsV4.instance.LogScreen (" Game Result Screen");
		}


		// Shown only if the push notification popup was never shown (pref 0) and the first starter
		// pack permission flag is 1. The flag is then cleared, so later closes skip this step.
		if ((PlayerPrefs.GetInt (LocalDatabase.instance.is_PushNotificationPopUpShow) == 0) && (PlayerPrefs.GetInt (LocalDatabase.instance.is_FirstStarterPackPermission) == 1)) {
			Debug.Log ("starterPack setting first time");
			NetworkManager.instance.ShowSettingForPushNotification (StringConstant.StarterPack_NotAllowed);
			PlayerPrefs.SetInt (LocalDatabase.instance.is_FirstStarterPackPermission, 0);
		}

		//Self Destroy
		Destroy (gameObject);

	}
}
