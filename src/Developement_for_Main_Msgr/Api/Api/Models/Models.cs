/*
 * Serializable data classes that together describe a player's profile. ProfileData nests the
 * stats, match counters, stash, achievement list, gift list and social profile objects, so one
 * JSON document maps onto the whole tree through Unity's JsonUtility. JsonUtility fills public
 * fields and private fields marked SerializeField, matching them by name, and ignores properties.
 * Many numbers are kept as private strings behind int properties: each read parses with
 * Int32.TryParse, giving 0 for null, non-numeric or out-of-range text, and each write stores
 * value.ToString(). FBprofileData loads itself from JSON through saveFBprofileData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Com.Quavovel.Bowling.Api
{
	/// <summary>
	/// Root of the profile tree. JsonUtility matches JSON keys to these exact field names, so
	/// renaming a field stops that part of the JSON from loading.
	/// </summary>
	[Serializable]
	public class ProfileData
	{
	
		public Gifts FBGifts; 
		
		public userStatsData UserStats;
		
		public userGamedata UserGameData;
		public string firstFBLogin;
		
		public string elapsedTime = string.Empty;

		public UserStash MyStash;

		public FBprofileData fbProfileData;
		public int leaderBoardCurrency;


		public achievementStatusData AchievementStatusData;
		public List<promotionsInfo> PromotionsInfo;


	}


	/// <summary>
	/// Numbers are held as strings so they travel in JSON as text. The int properties below convert
	/// on each access and are not serialized themselves.
	/// </summary>
	[Serializable]
	public class userStatsData
	{
		/// <summary>
		/// Defaults to "0", which is neither null nor empty. EmailId therefore returns "0", not the
		/// device-ID fallback, until a real value or an empty string is stored.
		/// </summary>
		[SerializeField]
		private string emailID = "0";

		public string nickName;

		[SerializeField]
		private string xp;

		[SerializeField]
		private string eloRating;

		[SerializeField]
		private string softCurrency;

		[SerializeField]
		private string hardCurrency;

		[SerializeField]
		private string playerTitle;
		[SerializeField]
		private string pic_URL;

		public string lastDailyLockerClaim = string.Empty;
		/// <summary>
		/// Starts as a single space, so string.IsNullOrEmpty sees it as set even before any value
		/// arrives.
		/// </summary>
		public string timestamp = " ";
		[SerializeField]
		private string credBoostLastOpenedTime = string.Empty;

		[SerializeField]
		private string credBoostClaimed = string.Empty;

		[SerializeField]
		private string packsTime = string.Empty;

		[SerializeField]
		private string jackpotTime = string.Empty;

		[SerializeField]
		private string cleaningTime = string.Empty;


		/// <summary>
		/// This field is public as well as serialized, so it can be written directly as text.
		/// JackpotAmount reads the same field and gives 0 if the text is not a valid int.
		/// </summary>
		[SerializeField]
		public string jackpotAmount = string.Empty;

		[SerializeField]
		public string jackpotArenaId = string.Empty;

		/// <summary>
		/// Defaults to "1", so FTUE reads 1 on a fresh instance until JSON or the setter changes
		/// it.
		/// </summary>
		[SerializeField]
		private string ftue = "1";

		/// <summary>
		/// Parsed on each read: "2500" gives 2500, while null, "abc" or "3000000000" (beyond Int32
		/// range) all give 0, because TryParse reports failure and leaves 0. Writing stores the
		/// number's text, so any int round-trips.
		/// </summary>
		public int XP
		{
			get
			{
				int value=0;
				Int32.TryParse(xp,out value);
				return value;
			}

			set
			{
				xp = value.ToString();
			}
		}
		public int FTUE
		{
			get
			{
				int value = 0;
				Int32.TryParse(ftue, out value);
				return value;
			}

			set
			{
				ftue = value.ToString();
			}
		}

		/// <summary>
		/// Computed from XP by LevelManager.FindPlayerLevel on every read and never stored. It
		/// follows any change to XP and does not appear in the JSON.
		/// </summary>
		public int Level
		{
			get
			{
				return LevelManager.FindPlayerLevel(XP);
			}
		}

		public string Pic_URL{
			get
			{
				return pic_URL;
			}
			set{ 
				pic_URL = value;
			}
		}


		/// <summary>
		/// This property and JackpotTime, PackTime, CleaningLastDoneTime and CredBoostClaim pass
		/// their string fields through unchanged, with no parsing or format check.
		/// </summary>
		public string CredBonusLastOpen
		{
			get
			{
				return credBoostLastOpenedTime;
			}
			set
			{
				credBoostLastOpenedTime = value;
			}
		}

		public string JackpotTime
		{
			get
			{
				return jackpotTime;
			}

			set
			{
				jackpotTime = value;
			}
		}


		public string PackTime
		{
			get
			{
				return packsTime;
			}

			set
			{
				packsTime = value;
			}
		}
		public string CleaningLastDoneTime
		{
			get
			{
				return cleaningTime;
			}

			set
			{
				cleaningTime = value;
			}
		}


		public string CredBoostClaim
		{
			get
			{
				return credBoostClaimed;
			}
			set
			{
				credBoostClaimed = value;
			}
		}

		public int EloRating
		{
			get
			{
				int value=0;
				Int32.TryParse(eloRating,out value);
				return value;
			}

			set
			{
				eloRating = value.ToString();
			}
		}

		/// <summary>
		/// Negative values are accepted and stored as text such as "-50", and the getter parses
		/// them back. The class sets no floor on currency.
		/// </summary>
		public int SoftCurrency
		{
			get
			{
				int value=0;
				Int32.TryParse(softCurrency,out value);
				return value;
			}

			set
			{
				softCurrency = value.ToString();
			}
		}

		public int HardCurrency
		{
			get
			{
				int value=0;
				Int32.TryParse(hardCurrency,out value);
				return value;
			}

			set
			{
				hardCurrency = value.ToString();
			}
		}

		/// <summary>
		/// Falls back to "user" when the stored title is null or empty. The setter keeps whatever
		/// it is given, so assigning an empty string makes the getter return "user" again.
		/// </summary>
		public string PlayerTitle
		{
			get
			{
				if (!string.IsNullOrEmpty(playerTitle))
					return playerTitle;
				else
					return "user";
			}
			set
			{
				playerTitle = value;
			}
		}
		/// <summary>
		/// Returns StringConstant.DEVICE_ID only when the stored value is null or empty. The "0"
		/// default is returned as is.
		/// </summary>
		public string EmailId
		{
			get
			{
				if (!string.IsNullOrEmpty(emailID))
					return emailID;
				else
					return StringConstant.DEVICE_ID;
			}
			set
			{
				emailID = value;
			}
		}



		public int JackpotAmount
		{
			get
			{
				int value=0;
				Int32.TryParse(jackpotAmount,out value);
				return value;
			}

			set
			{
				jackpotAmount = value.ToString();
			}
		}


		public int JackpotArenaId
		{
			get
			{
				int value=0;
				Int32.TryParse(jackpotArenaId,out value);
				return value;
			}

			set
			{
				jackpotArenaId = value.ToString();
			}
		}


	}

	/// <summary>
	/// Match counters stored as strings and exposed as ints, with the same parse-on-read,
	/// text-on-write rule as userStatsData.
	/// </summary>
	[Serializable]
	public class userGamedata
	{

		[SerializeField]
		private string totalMatches;
		[SerializeField]
		private string longestStreak;
		/// <summary>
		/// Loaded from and saved under the JSON key "totalWinngs" and surfaced as TotalWin. The
		/// data's key must match this field name for the value to load.
		/// </summary>
		[SerializeField]
		private string totalWinngs;

		[SerializeField]
		private string wins;

		[SerializeField]
		private string winsInARow;

		[SerializeField]
		private string totalStrikes;
		[SerializeField]
		private string totalSpares;

		[SerializeField]
		private string perfectGames;

		public string timestamp = " ";
		public int PerfectGames
		{
			get
			{
				int value=0;
				Int32.TryParse(perfectGames,out value);
				return value;
			}

			set
			{
				perfectGames = value.ToString();
			}
		}

		public int TotalMatches
		{
			get
			{
				int value=0;
				Int32.TryParse(totalMatches,out value);
				return value;
			}

			set
			{
				totalMatches = value.ToString();
			}
		}

		public int LongestStreak
		{
			get
			{
				int value=0;
				Int32.TryParse(longestStreak,out value);
				return value;
			}

			set
			{
				longestStreak = value.ToString();
			}
		}

		public int Wins
		{
			get
			{
				int value=0;
				Int32.TryParse(wins,out value);
				return value;
			}

			set
			{
				wins = value.ToString();
			}
		}

		public int WinsInARow
		{
			get
			{
				int value=0;
				Int32.TryParse(winsInARow,out value);
				return value;
			}

			set
			{
				winsInARow = value.ToString();
			}
		}

		/// <summary>
		/// Reads and writes totalWinngs, a field whose name differs from this property's.
		/// </summary>
		public int TotalWin
		{
			get
			{
				int value=0;
				Int32.TryParse(totalWinngs,out value);
				return value;
			}

			set
			{
				totalWinngs = value.ToString();
			}
		}

		public int TotalStrikes
		{
			get
			{
				int value=0;
				Int32.TryParse(totalStrikes,out value);
				return value;
			}

			set
			{
				totalStrikes = value.ToString();
			}
		}

		public int TotalSpares
		{
			get
			{
				int value=0;
				Int32.TryParse(totalSpares,out value);
				return value;
			}

			set
			{
				totalSpares = value.ToString();
			}
		}

	}



	/// <summary>
	/// Plain public fields serialized as they are. The lists and the RecentGamesScore are created
	/// on construction, so code can add to them on a new instance without a null check.
	/// </summary>
	[Serializable]
	public class UserStash
	{
		/// <summary>
		/// JsonUtility writes enums as their underlying integer, so reordering HandType members
		/// changes what stored numbers mean.
		/// </summary>
		public PlayerStats.HandType currentUsingHand;
		public string currentUsingballType;

		public string currentUsingballName;
		public int currentUsingAIDatabaseSet;
		public int changeAISetCallCount;

		public int notificationCountOfBasicBalls;

		public int notificationCountOfProBalls;

		public int PracticeFrameThreeHighScores;

		public int PracticeFrameFiveHighScores;

		public int PracticeFrameSevenHighScores;

		public int PracticeFrameTenHighScores;

		public List<MyBall> myBalls = new List<MyBall>();

		public string timestamp = " ";

		public RecentGamesScore recentGamesScore = new RecentGamesScore();

		public List<string> itemPurchased = new List<string>();

		/// <summary>
		/// Outfit selections start at 1 on a fresh instance, not 0.
		/// </summary>
		public int selectedMaleTopID = 1;
		public int selectedFemaleTopID = 1;
		public int selectedMaleBottomID = 1;
		public int selectedFemaleBottomID = 1;
		public int selectedMaleSetID = 1;
		public int selectedFemaleSetID = 1;
		public int selectedMaleShoesID = 1;
		public int selectedFemaleShoesID = 1;


		public string selectedMaleTopConstant;
		public string selectedFemaleTopConstant;
		public string selectedMaleBottomConstant;
		public string selectedFemaleBottomConstant;
		public string selectedMaleSetConstant;
		public string selectedFemaleSetConstant;
		public string selectedMaleShoesConstant;
		public string selectedFemaleShoesConstant;
		public int selectedGenderID = 1;
		public string selectedGenderConstant;

		public int currentcountryrank;
		public int currentWorldRank;
		public int currentLeagueRank;
		public int currentChampionshipRank;


		public int matchCounter;

		public int sessionCounter;

		public int sessionCounterForPacks;

		public int countryPopHasShow;
		public bool countryPopHasSeen;

		public bool starterPopHasSeen;

		public bool isJackpotAvailable;

		public bool isPackTimerOn;

		public bool bonusNotifierSeen;

		public bool gearScreenSeen;
		public bool gearTopSeen;
		public bool gearBottomSeen;
		public bool gearShoeSeen;
		public bool fgearTopSeen;
		public bool fgearBottomSeen;
		public bool fgearShoeSeen;
	

		public bool isStarterPackNotificationShown;

		public bool isCountryPackNotificationShown;

		public bool isFacebookLoginDoneOnce;

		public bool isFirstGame;

		public int bufferSoftCurrency;
		public int bufferHardCurrency;

		public bool isCleaningMachineTimerOn;

		public bool isBallCleaned;
		public int cleaningTimeInMinutes;
		public string currentCleaningBallId;

		/// <summary>
		/// Unlike the other lists here, this one has no initializer, so on a newly constructed
		/// instance it is null until assigned.
		/// </summary>
		public List<string> notValidedPurchases;

		public ChatData.ChatPackID currentUsingChatPackId;
	}


	[Serializable]
	public class MyBall
	{
		public string ballType;
		public string ballName;
		public int chargeRemaining;
		public string autoRecharge;
		public float cleaningMachineTimeValue;

	}

	/// <summary>
	/// Per-arena score history: six classic and six modern arenas, each pairing a counter field
	/// with a five-slot array.
	/// </summary>
	[Serializable]
	public class RecentGamesScore
	{
		public int currentCounterOf_1_Arena;
		public int currentCounterOf_2_Arena;
		public int currentCounterOf_3_Arena;
		public int currentCounterOf_4_Arena;
		public int currentCounterOf_5_Arena;
		public int currentCounterOf_6_Arena;

		public int currentCounterOf_1_Arena_Modern;
		public int currentCounterOf_2_Arena_Modern;
		public int currentCounterOf_3_Arena_Modern;
		public int currentCounterOf_4_Arena_Modern;
		public int currentCounterOf_5_Arena_Modern;
		public int currentCounterOf_6_Arena_Modern;

		public int no_Intervention;

		/// <summary>
		/// Fixed five-entry arrays; on a fresh instance every slot is 0.
		/// </summary>
		public int[] Game_1_Arena = new int[5]; 
		public int[] Game_2_Arena = new int[5]; 
		public int[] Game_3_Arena = new int[5]; 
		public int[] Game_4_Arena = new int[5]; 
		public int[] Game_5_Arena = new int[5]; 
		public int[] Game_6_Arena = new int[5]; 

		/// <summary>
		/// These arrays have five slots, but on a fresh instance each slot is a null reference
		/// rather than a ModernGames object. An element must be created before its firstShot array
		/// is touched.
		/// </summary>
		public ModernGames[] Game_1_Arena_Modern = new ModernGames[5]; 
		public ModernGames[] Game_2_Arena_Modern = new ModernGames[5]; 
		public ModernGames[] Game_3_Arena_Modern = new ModernGames[5]; 
		public ModernGames[] Game_4_Arena_Modern = new ModernGames[5]; 
		public ModernGames[] Game_5_Arena_Modern = new ModernGames[5]; 
		public ModernGames[] Game_6_Arena_Modern = new ModernGames[5]; 



		/// <summary>
		/// The counters start at -1, while their ten-entry string arrays start with every entry
		/// null.
		/// </summary>
		public int  counterOfOverall_Game_10_Status_RealPlayer = -1;
		public string[] Game_10_Status_RealPlayer = new string[10];


		public string no_Intervention_Activated = "N";

		public int  counterOfOverall_Game_10_Status_Bot = -1;
		public string[] Game_10_Status_Bot = new string[10];



	}

	[Serializable]
	public class ModernGames
	{
		/// <summary>
		/// Seven ints, all 0 on a fresh instance.
		/// </summary>
		public int[] firstShot = new int[7];
	}

	[Serializable]
	public class achievementStatusData
	{
		public string  StatusMsg;
		public string timestamp = " ";
		public List<achievementStatus> AchievementStatus = new List<achievementStatus>();

		[Serializable]
		public class achievementStatus
		{
			[SerializeField]
			private string id;
			[SerializeField]
			private string progress;
			[SerializeField]
			private string starAchieved;
			[SerializeField]
			private string claimed;

			/// <summary>
			/// Sets every field to "0" so the setters' Equals calls have a non-null string to run
			/// on for a new entry.
			/// </summary>
			public achievementStatus()
			{
				id ="0";
				progress ="0";
				starAchieved = "0";
				claimed ="0";

			}

			/// <summary>
			/// The setter builds the text by concatenation, so 12 becomes "12", and assigns only
			/// when it differs from the stored text; the result is the same either way. The getter
			/// parses it back and gives 0 for non-numeric text.
			/// </summary>
			public int ID
			{
				get
				{
					int i = 0;
					Int32.TryParse(id, out i);
					return i;
				}

				set
				{

					var newValue = string.Empty + value;
					if (!id.Equals(newValue))
					{
						id = newValue;
					}
				}
			}

			public int Progress
			{
				get
				{
					int i = 0;
					Int32.TryParse(progress, out i);
					return i;
				}

				set
				{

					var newValue = string.Empty + value;
					if (!progress.Equals(newValue))
					{
						progress = newValue;
					}
				}
			}

			public int StarAchieved
			{
				get
				{
					int i = 0;
					Int32.TryParse(starAchieved, out i);
					return i;
				}

				set
				{

					var newValue = string.Empty + value;
					if (!starAchieved.Equals(newValue))
					{
						starAchieved = newValue;
					}
				}
			}

			public int Claimed
			{
				get
				{
					int i = 0;
					Int32.TryParse(claimed, out i);
					return i;
				}

				set
				{

					var newValue = string.Empty + value;
					if (!claimed.Equals(newValue))
					{
						claimed = newValue;
					}
				}
			}
		}
	}

	/// <summary>
	/// The profile fields are private and read-only from outside. JsonUtility fills them through
	/// saveFBprofileData.
	/// </summary>
	[Serializable]
	public class FBprofileData
	{

		[SerializeField]
		private string email;
		[SerializeField]
		private string name;
		[SerializeField]
		private string first_name;
		[SerializeField]
		private string last_name;
		[SerializeField]
		private string id;
		[SerializeField]
		private string pro_pic_URL;
		public string access_token;
		public string[] granted_permissions;
		public string[] declined_permissions;
		public string expiration_timestamp;
		public string last_refresh;

		public Texture profile_pic;
		public Texture cover_pic;



		public string EmailID
		{
			get
			{
				return email;
			}
		}

		public string fullname
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// Returns an empty string instead of null when no first name is stored. The other name
		/// getters return their field as is, which may be null.
		/// </summary>
		public string firstname
		{
			get
			{
				if (first_name != null)
				{
					return first_name;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		public string lastname
		{
			get
			{
				return last_name;
			}
		}

		public string ID
		{
			get
			{
				return id;
			}
		}

		/// <summary>
		/// The getter reads PlayerPrefs key "pro_pic_URL" rather than the field. A value loaded
		/// into pro_pic_URL from JSON is therefore not returned unless it also went through the
		/// setter, and the value outlives this instance. The setter writes both the field and
		/// PlayerPrefs.
		/// </summary>
		public string Pro_Pic_URL
		{
			get
			{
				return PlayerPrefs.GetString("pro_pic_URL");
			}
			set
			{
				pro_pic_URL = value;
				PlayerPrefs.SetString("pro_pic_URL", pro_pic_URL);
			}
		}

		/// <summary>
		/// Overwrites only the fields whose keys appear in json and leaves the rest unchanged. A
		/// parse exception is logged and swallowed. The logging after the try runs either way and
		/// reports whether an access token is present, the email values and the json length (0 for
		/// null).
		/// </summary>
		public void saveFBprofileData(string json)
		{
			try
			{
				JsonUtility.FromJsonOverwrite(json, this);
			}
			catch (System.Exception e)
			{
				Debug.Log(e);
			}
			Debug.Log("saveFBprofileData");
			Debug.Log("accessToken received: " + !string.IsNullOrEmpty(access_token) + " emailID: " + EmailID + " email: "+email);
			Debug.Log("json received: " + (json != null ? json.Length : 0) + " chars");

		}

	}





	/// <summary>
	/// Gift list data. Each gift's fields are exposed only through getters, so they change only
	/// through deserialization.
	/// </summary>
	[Serializable]
	public class Gifts
	{
		public string status;
		public string statusMsg;

		public List<myGifts> gifts = new List<myGifts>();

		[Serializable]
		public class myGifts
		{
			[SerializeField]
			private string quantity;
			[SerializeField]
			private string senderNickName;
			[SerializeField]
			private string receiverID;
			[SerializeField]
			private string type;
			[SerializeField]
			private string senderID;
			public string Quantity
			{
				get
				{
					return quantity;
				}
			}

			public string SenderNickName
			{
				get
				{
					return senderNickName;
				}
			}

			public string ReceiverID
			{
				get
				{
					return receiverID;
				}
			}

			public string Type
			{
				get
				{
					return type;
				}
			}

			public string SenderID
			{
				get
				{
					return senderID;
				}
			}
		}

	}

	[Serializable]
	public class PushNotificationInfo
	{
		public string userID;
		public string deviceKey;
		public string tokenID;
		public string bundleID;
		public string OS;
		public string Action;
		public string AC;
		public string allowedAccess;
		public string firebaseToken;

		/// <summary>
		/// DashboardManager.Instance and its dashboardInfo must exist before construction, since
		/// userID is read from them here. OS is fixed to "Android", Action takes the enum member's
		/// name from ToString, and AC is empty when PlayerPrefs has no "AC_Key".
		/// </summary>
		public PushNotificationInfo(string token,string access, string fireBaseToken)
		{
			userID = DashboardManager.Instance.dashboardInfo.userID;
			deviceKey = StringConstant.DEVICE_ID;
			tokenID = token;
			bundleID = Application.bundleIdentifier;
			OS = "Android";
			Action = RequestType.PUT_DEVICE_KEY.ToString();
			AC = PlayerPrefs.GetString("AC_Key");
			allowedAccess = access;
			firebaseToken = fireBaseToken;
		}
	}



	/// <summary>
	/// Version data kept entirely as strings, including forceUpdate. The properties pass values
	/// through without parsing, so comparing versions or reading the flag is left to the caller.
	/// </summary>
	[Serializable]
	public class UpdateInfo
	{
		[SerializeField]
		private string androidVersion;

		[SerializeField]
		private string iosVersion;

		[SerializeField]
		private string forceUpdate;

		[SerializeField]
		private string description;

		public string AndroidVersion
		{
			get
			{
				return androidVersion;
			}

			set
			{
				androidVersion = value;
			}
		}

		public string IOSVersion
		{
			get
			{
				return iosVersion;
			}

			set
			{
				iosVersion = value;
			}
		}

		public string ForceUpdate
		{
			get
			{
				return forceUpdate;
			}

			set
			{
				forceUpdate = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}

			set
			{
				description = value;
			}
		}


	}

}
