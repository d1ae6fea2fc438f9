/*
 * Holds one scene-wide instance that hands out the bowling data assets and builds the leaderboard,
 * shop and seven-day retention screens when the scene starts. Each data property loads its asset
 * on first use, either from the Resources folder or from an asset bundle fetched by URL from the
 * dashboard info. Which source is used depends on a flag read from QuavovelAdmin on every access,
 * and most properties then cache the result in a private field. Start runs LeaderBoardAndShop,
 * which needs the CanvasScreen and ClassReferencesUIModel instances to exist already. Static flags
 * keep "already done" state across instances of this component, and updatePriceFromiTunes writes
 * store prices back into the loaded shop and promotion data.
 */
using UnityEngine;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Shop;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Network;

namespace Com.Quavovel.Bowling.Data
{
	public class ClassReferencesData : MonoBehaviour 
	{
		/// <summary>
		/// Cached after its first lookup; every load that is not from Resources goes through the
		/// assetbundle property below.
		/// </summary>
		private AssetBundle _assetbundle;
		private ArenaData _arenaData;
		private GameResultProgressionData _gameResultProgression;
		private BotData _botData;
		private IAPPurchaseData _iapPurchases;

		private ShopData _shopData;
		private PromotionsData _promotionsData;
		private BonusPlacementData _bonusPlacementData;
		private PracticeModeData _practiceData;
		private BallStatsZone _ballStateZoneData;
		private BallData _ballData;
		private BallData _ballDataReferences;
		private QuavovelData _quavovelData;
		private AchievementData _achievementData;
		private LeaderBoardData _leaderBoardData;
		private GearData _gearData;
		private ChatData _chatData;
		private FacebookData _facebookData;

		/// <summary>
		/// Set in Awake, so a later instance replaces an earlier one.
		/// </summary>
		public static ClassReferencesData instance { get; set; }
		/// <summary>
		/// Re-read on every access, so changing the admin flag changes where uncached assets come
		/// from, while assets already cached stay as they were loaded.
		/// </summary>
		public bool fromLocal{ get{ return QuavovelAdmin.instance.assetBundleFromLocal;}}
		private AssetBundle assetbundle {
			get {
				// Unity's implicit null check also treats a destroyed bundle as missing, so the
				// bundle is fetched again in that case.
				if (!_assetbundle) {
					_assetbundle = AssetBundleManager.Instance.getAssetBundle(DashboardManager.Instance.dashboardInfo.AssetBundleData.BowlingDataURL);
				}
				return _assetbundle; 
			}
		}
		void Awake()
		{
			instance = this;
		}

		// Use this for initialization
		void Start () 
		{
			LeaderBoardAndShop ();
		}

		// Local Asset Data

		public ArenaData arenaData {
			get {
				// Loads only when nothing is cached. The Resources path is the "BowlingData/"
				// folder plus the asset name, while the bundle uses the bare name. If the cast
				// with as fails, the field stays null and the next access tries again. Most
				// getters below follow this pattern.
				if (!_arenaData)
				{
					if(fromLocal) 
						_arenaData = Resources.Load("BowlingData/ArenaData") as ArenaData;
					else 
						_arenaData = assetbundle.LoadAsset ("ArenaData")as ArenaData;
				}
				return _arenaData;
			}

		}
		public GameResultProgressionData gameResultProgression {
			get {
				if (!_gameResultProgression) {
					if(fromLocal)
						_gameResultProgression = Resources.Load("BowlingData/GameResultProgressionData") as GameResultProgressionData;
					else
						_gameResultProgression = assetbundle.LoadAsset("GameResultProgressionData")as GameResultProgressionData;
				}
				return _gameResultProgression;
			}
		}
		public BotData botData {
			get {
				if (!_botData) {
					if (fromLocal)
						_botData = Resources.Load ("BowlingData/BotData") as BotData;
					else
						_botData = assetbundle.LoadAsset ("BotData")as BotData;
				}
				return _botData;
			}
		}
		public IAPPurchaseData iapPurchases {
			get {
				if(!_iapPurchases){				
					if(fromLocal)
						_iapPurchases=Resources.Load("BowlingData/IAPPurchaseData")as IAPPurchaseData;
					else
						_iapPurchases=assetbundle.LoadAsset("IAPPurchaseData")as IAPPurchaseData;
				}
				return _iapPurchases;
			}
		}

		public ShopData shopData { 
			get{ 
				if(!_shopData){
					if(fromLocal)
						_shopData=Resources.Load("BowlingData/ShopData")as ShopData;
					else
						_shopData=assetbundle.LoadAsset("ShopData")as ShopData;
				}
				return _shopData;
			}
		}

		public PromotionsData promotionsData {
			get {
				if (!_promotionsData) {
					if(fromLocal)
						_promotionsData=Resources.Load("BowlingData/PromotionsData") as PromotionsData;
					else
						_promotionsData=assetbundle.LoadAsset("PromotionsData")as PromotionsData;
				}
				return _promotionsData;
			}
		}
			
		public BonusPlacementData bonusPlacementData { 
			get {
				if(!_bonusPlacementData){
					if(fromLocal)
						_bonusPlacementData=Resources.Load("BowlingData/BonusPlacementData")as BonusPlacementData;
					else
						_bonusPlacementData=assetbundle.LoadAsset("BonusPlacementData")as BonusPlacementData;
				}
				return _bonusPlacementData;
			}
		}

		public PracticeModeData practiceData { 
			get {
				// There is no cached-value check here, so every access does a fresh load;
				// ballStateZoneData and ballData below behave the same way.
				if (fromLocal)
					_practiceData = Resources.Load ("BowlingData/PracticeModeData") as PracticeModeData;
				else
				
					_practiceData = assetbundle.LoadAsset ("PracticeModeData")as PracticeModeData;
				return _practiceData;
			}
		}

		public BallStatsZone ballStateZoneData {
			get {
				if(fromLocal)
					_ballStateZoneData=Resources.Load("BowlingData/BallStatsZoneData")as BallStatsZone;
				else
					_ballStateZoneData=assetbundle.LoadAsset("BallStatsZoneData")as BallStatsZone;
				return _ballStateZoneData;
			}
		}

		public BallData ballData { 
			get {
					if(fromLocal)
						_ballData=Resources.Load("BowlingData/BallData")as BallData;
					else
						_ballData=assetbundle.LoadAsset("BallData") as BallData;
				return _ballData;
			}
		}

		public BallData ballDataReferences {
			get {
					// Always reads from a separate Resources folder, whatever fromLocal says, and
					// reloads on each access. StarterPopUpManager takes ball sprites from here and
					// ball stats from ballData.
					_ballDataReferences = Resources.Load ("BowlingData Local/BallData References") as BallData;
				return _ballDataReferences;
			}
		}

		public QuavovelData quavovelData
		{
			get
			{
				if (!_quavovelData)
				{
					if(fromLocal)

						_quavovelData = Resources.Load("BowlingData/QuavovelData") as QuavovelData;

					else

						_quavovelData = assetbundle.LoadAsset("QuavovelData") as QuavovelData;

				}
				return _quavovelData;
			}
		}

		public AchievementData achievementData 
		{ 
			get
			{
				if (!_achievementData)
				{
					if(fromLocal)
						_achievementData = Resources.Load("BowlingData/AchievementData") as AchievementData;
					else
						_achievementData = assetbundle.LoadAsset("AchievementData")as AchievementData;
				}
				return _achievementData;
			}
		}

		public LeaderBoardData leaderBoardData { 
			get{
				if (!_leaderBoardData) {
					if(fromLocal)
						_leaderBoardData=Resources.Load("BowlingData/LeaderBoardData")as LeaderBoardData; 
					else
						_leaderBoardData=assetbundle.LoadAsset("LeaderBoardData")as LeaderBoardData; 
				}
				return _leaderBoardData;
			}
		}

		public GearData  gearData { 
			get{ 
				if (!_gearData) {
					if(fromLocal)
						_gearData = Resources.Load ("BowlingData/GearData") as GearData;
					else
						_gearData = assetbundle.LoadAsset ("GearData") as GearData;
				}
				return _gearData;
			}
		}

		public ChatData chatData {
			get {
				if (!_chatData) {
					if(fromLocal)
						_chatData = Resources.Load ("BowlingData/ChatData") as ChatData;
					else
						_chatData = assetbundle.LoadAsset ("ChatData") as ChatData;
				}
				return _chatData;
			}
		}

		public FacebookData  facebookData { 
			get{ 
				if (!_facebookData) {
					if(fromLocal)
						_facebookData = Resources.Load ("BowlingData/FacebookData") as FacebookData;

					else
						_facebookData = assetbundle.LoadAsset ("FacebookData") as FacebookData;
				}
				return _facebookData;
			}
		}

		//Shop
		public static bool isShopGenerated;
		//Start Shop
		public GameObject shopScreen { get; set;}


		//Seven Day Retention
		public static bool firsttimePWF = false;
		public GameObject sevenDayRetention { get; set;}

		/// <summary>
		/// When this already holds a leaderboard object, it is reused instead of a new one being
		/// created.
		/// </summary>
		public GameObject leaderBoardObj;
		/// <summary>
		/// Static, so the one-time work it guards happens once per run of the app, not once per
		/// instance of this component.
		/// </summary>
		public static bool OnceSession = false;
		/// <summary>
		/// Set once a leaderboard prefab has been created, so later calls look for the existing
		/// clone under the canvas instead of creating another.
		/// </summary>
		public static bool itFirstime = false;
		public static bool panelsActive = false;
		public static bool ballBasicScreen = false;

		private void LeaderBoardAndShop()
		{
			// The tournament reward fetch, the retention popup setup and the retention policy
			// check run only on the first call in the app's lifetime.
			if (!OnceSession) {
				LeaderBoardRewardManager.Instance.GetTournamentReward ();
				SevenDayreteionPrefeab ();
				SevenDayRetentionManager._Instance.checkForSevenDayRetentionPolicy ();
				OnceSession = true;
			}

			try {
				if (itFirstime) {
					// Looks for the clone made by an earlier call. If it is absent, reading its
					// gameObject throws, the catch only logs, and leaderBoardObj keeps its
					// previous value.
					Transform childt = CanvasScreen.instance.gameObject.transform.FindChild ("Leaderboard(Clone)");
					if (childt.gameObject != null) {
						leaderBoardObj = childt.gameObject;
					}
				}
			}catch(System.Exception e) {
				Debug.Log (e);
				Debug.Log ("leaderboardtransfrom is not available");
			}
			try {

				if (leaderBoardObj != null) {
					Debug.Log ("leaderBoardObj 1");
					ClassReferencesUIModel.instance.leaderBoardUI = leaderBoardObj.GetComponent<LeaderBoradUI> ();
					Debug.Log ("leaderBoardObj 2");
					// Turning it on and straight off lets Unity run the object's activation
					// callbacks, such as Awake on first activation and OnEnable, while leaving it
					// hidden.
					ClassReferencesUIModel.instance.leaderBoardUI.gameObject.SetActive(true);
					ClassReferencesUIModel.instance.leaderBoardUI.gameObject.SetActive(false);
					Debug.Log ("leaderBoardObj 3");
				} else {
					Debug.Log ("leaderBoardObj 4");
					// With no existing leaderboard, it is created under the canvas, with false
					// keeping its local layout rather than its world position. It is then
					// registered, primed the same way and marked as created.
					GameObject leaderBaordPrefab = ObjectGenerator.GenerateObject("UI/Leaderboard");
					leaderBaordPrefab.transform.SetParent(CanvasScreen.instance.gameObject.transform,false);
					ClassReferencesUIModel.instance.leaderBoardUI = leaderBaordPrefab.GetComponent<LeaderBoradUI> ();
					ClassReferencesUIModel.instance.leaderBoardUI.gameObject.SetActive(true);
					ClassReferencesUIModel.instance.leaderBoardUI.gameObject.SetActive(false);
					itFirstime = true;
					Debug.Log ("leaderBoardObj 5");
					ClassReferencesUIModel.instance.leaderBoardUI.DeactivateChildFromLeaderboard ();
				}
			} catch (System.Exception e) {
				Debug.Log ("Nullreference leaderBoardObj 6");
				Debug.Log (e);
			}
			// The shop is built after the leaderboard whatever happened in either try block.
			GenerateShop ();
			//Save Push Data When game Opens
			// Sending the push notification status when we open the game
			if (FirebaseController.Token != null) {
				DashboardManager.Instance.SavePushData 
				(new PushNotificationInfo ("NA", NetworkManager.access, FirebaseController.Token),
					delegate(string result) {
						Debug.Log ("Push data saving result is " + FirebaseController.Token);
					});
			}
		
		}

		/// <summary>
		/// Reuses this component's retention popup if it has one; otherwise creates it once under
		/// the popup canvas. In both cases it ends up inactive.
		/// </summary>
		public void SevenDayreteionPrefeab(){
			
			if (sevenDayRetention != null) {
				sevenDayRetention.SetActive (true);
				sevenDayRetention.SetActive (false);
			} else {
				try{
					GameObject sevenDay_retention = ObjectGenerator.GenerateObject ("UI/7DayRetention");
					sevenDay_retention.transform.SetParent(ClassReferencesUIModel.instance.uIModelScript.canvasPopUp.transform,false);
					// The first sibling is drawn first, so the popup sits behind later siblings on
					// the popup canvas.
					sevenDay_retention.transform.SetAsFirstSibling ();
					sevenDayRetention = sevenDay_retention;
					sevenDayRetention.SetActive (false);
				}catch (System.Exception) {
					Debug.LogError ("Seven day retention not available");
				}
			}
		}


		/// <summary>
		/// isShopGenerated is static, so the shop screen is built only once per app run. A later
		/// instance whose own shopScreen is empty picks up ShopScreen.instance instead.
		/// </summary>
		public void GenerateShop(){
			
			Debug.Log ("GenerateShop");
			if (!isShopGenerated) {
				shopScreen = ObjectGenerator.GenerateUI ("UI/ShopScreen");
				shopScreen.transform.SetParent (CanvasScreen.instance.gameObject.transform, false);
				isShopGenerated = true;
				// The static flag is true only while ShowBallUpgradeScreen runs, so code that
				// reads it during that call sees the basic-screen case.
				ballBasicScreen = true;
				ClassReferencesUIModel.instance.uIcontrollerScript.ShowBallUpgradeScreen (true, false, false);
				ballBasicScreen = false;

				ClassReferencesUIModel.instance.uIcontrollerScript.ShowCurrencyScreen ();
				ClassReferencesUIModel.instance.uIcontrollerScript.ShowPacksScreen ();
				// Built with its ball, currency and pack sub-screens filled, then hidden.
				shopScreen.SetActive (false);
				panelsActive = true;
			
			} else 
			if(shopScreen == null)
			{
				shopScreen =ShopScreen.instance.gameObject;
			}

		}



		//***********************Assign purchase data from itunes.
		public void updatePriceFromiTunes(string product_id,string price)
		{
			// For every shop entry of type DIAMONDS or CREDS, the first category whose Product_ID
			// equals product_id gets price as its LocalizedCost. The break ends only the inner
			// loop, so matches in other entries are updated too. For example, if the id belongs to
			// category 2 of a DIAMONDS entry, catData[2].LocalizedCost becomes price. The change
			// is made in the loaded asset's arrays, so anything reading shopData afterwards sees
			// it.
			int size = ClassReferencesData.instance.shopData.shopData.Length;
			bool isfound = false;
			for (int i = 0; i < size; ++i) 
			{
				ShopItemType type = ClassReferencesData.instance.shopData.shopData[i].Type;
				if(type == ShopItemType.DIAMONDS || type == ShopItemType.CREDS)
				{
					int catSize = ClassReferencesData.instance.shopData.shopData[i].ShopCatData.Length;
					ShopCategoryData[] catData = ClassReferencesData.instance.shopData.shopData[i].ShopCatData;
					for(int j = 0; j < catSize; ++j)
					{
						if(string.Equals(catData[j].Product_ID,product_id))
						{
							catData[j].LocalizedCost = price;
							break;
						}
					}
				}
			}

			if (!isfound) {
				// Then the first promotional pop-up whose PromoProductId matches gets price as its
				// PromoPopCost, which StarterPopUpManager shows as the discounted price.
				PromotionalPopUpData[] promoData = ClassReferencesData.instance.promotionsData.PromotionalPopUpData;
				for (int i = 0; i < promoData.Length; ++i) {
					if (product_id == promoData [i].PromoProductId) {
						promoData [i].PromoPopCost = price;
						isfound = true;
						break;
					}
				}

			}
		}
	}
}
