/*
 * Serializable data models for an opponent's inventory, cosmetic choices, profile, match totals
 * and achievement progress, laid out for Unity's serializer as public fields or private fields
 * marked [SerializeField]. Most numbers are kept as strings and exposed through int properties. On
 * read these parse with Int32.TryParse and give 0 when the text is null, empty or not a number. On
 * write they store value.ToString(). Level and the profile picture are not stored but produced on
 * demand from XP and pic_URL.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Com.Quavovel.Bowling.Api
{
	/// <summary>
	/// Snapshot of an opponent's balls, purchases, practice high scores, outfit selections and
	/// ranks, all as public fields so they serialize directly.
	/// </summary>
	[Serializable]
	public class OpponentStash
	{

		public string timestamp = " ";

		public List<OpponentBall> myBalls = new List<OpponentBall>();

		public RecentGamesScore recentGamesScore = new RecentGamesScore();

		public List<string> itemPurchased = new List<string>();

		public string currentUsingballType;

		public string currentUsingballName;

		public int notificationCountOfBasicBalls;

		public int notificationCountOfProBalls;

		public int PracticeFrameFiveHighScores;

		public int PracticeFrameSevenHighScores;

		public int PracticeFrameTenHighScores;
		/// <summary>
		/// Every selection ID starts at 1, so a stash with no stored choice still points at ID 1
		/// for each slot, while the matching constant strings below stay null until assigned.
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
		
	}
	/// <summary>
	/// One entry of OpponentStash.myBalls, with autoRecharge kept as a string rather than a bool.
	/// </summary>
	[Serializable]
	public class OpponentBall
	{
		public string ballType;
		public string ballName;
		public int chargeRemaining;
		public string autoRecharge;


	}
	/// <summary>
	/// Profile and currency values, held as private serialized strings behind typed public
	/// properties.
	/// </summary>
	[Serializable]
	public class OpponentStatsData
	{
		[SerializeField]
		private string emailID = "0";

		[SerializeField]
		private string nickName = String.Empty;

		[SerializeField]
		private string xp;


		[SerializeField]
		private string fame = "0";


		[SerializeField]
		private string eloRating;

		[SerializeField]
		private string softCurrency;

		[SerializeField]
		private string hardCurrency;


		public string credBoostLastOpenedTime = string.Empty;

		[SerializeField]
		private string playerTitle;
		[SerializeField]
		private string lastPlayedArena = "0";
		[SerializeField]
		private string pic_URL;
		private Texture playerProfile;


		/// <summary>
		/// The parse result flag is ignored. For example, xp "250" reads as 250, while "abc" or
		/// null reads as 0, so a bad value and a real zero look the same.
		/// </summary>
		public int XP
		{
			get
			{
				int value=0;
				bool success= Int32.TryParse(xp,out value);
				return value;
			}

			set
			{
				xp = value.ToString();
			}
		}

		/// <summary>
		/// Recomputed from XP by LevelManager on every read and never cached, so it follows any
		/// change to XP at once.
		/// </summary>
		public int Level
		{
			get
			{
				return LevelManager.FindOpponentLevel(XP);
			}
		}

		public int EloRating
		{
			get
			{
				int value = 0;
				bool success = Int32.TryParse(eloRating, out value);
				return value;
			}

			set
			{
				eloRating = value.ToString();
			}
		}

		public int SoftCurrency
		{
			get
			{
				int value = 0;
				bool success = Int32.TryParse(softCurrency, out value);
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
				var value = 0;
				bool success = Int32.TryParse(hardCurrency, out value);
				return value;
			}

			set
			{
				hardCurrency = value.ToString();
			}
		}
		public int Fame
		{
			get
			{
				var value = 0;
				bool success = Int32.TryParse(fame, out value);
				return value;
			}

			set
			{
				fame = value.ToString();
			}
		}


		/// <summary>
		/// A null or empty title reads as "user". The setter stores the raw value, so assigning ""
		/// still reads back "user".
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

		public string PlayerName
		{
			get
			{
				return nickName;
			}
			set
			{
				nickName = value;
			}
		}


		/// <summary>
		/// Starts a load of pic_URL through GraphUtil, and the callback puts the resulting texture
		/// on Img when it runs. An exception thrown while starting the load is caught and dropped,
		/// leaving Img's current texture in place.
		/// </summary>
		public void SetProfilepic(RawImage Img)
		{
			try
			{
				GraphUtil.LoadImgFromURL(pic_URL, picturePic =>
				{
					Img.texture = picturePic;
				});
			}
			catch (Exception)
			{
			}

		}



	

		/// <summary>
		/// emailID defaults to "0", which is not empty, so the DEVICE_ID fallback only applies
		/// after the field has been set to null or empty.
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


		/// <summary>
		/// Private and not marked [SerializeField], so Unity's serializer leaves it out and it
		/// lives only in memory.
		/// </summary>
		private string loginPassword = string.Empty;
		public string password
		{
			get
			{
				return loginPassword;
			}
			set
			{
				loginPassword = value;
			}
		}

		/// <summary>
		/// With the default lastPlayedArena of "0", this reads 0 until a value is set.
		/// </summary>
		public int LastPlayedArena
		{
			get
			{
				int value = 0;
				bool success = Int32.TryParse(lastPlayedArena, out value);
				return value;
			}
			set
			{
				lastPlayedArena = value.ToString();
			}
		}

	}
	/// <summary>
	/// Match totals kept as serialized strings with no initial values. Until they are deserialized
	/// or set, each field is null and every getter returns 0.
	/// </summary>
	[Serializable]
	public class OpponentGameData
	{

		[SerializeField]
		private string totalMatches;
		[SerializeField]
		private string longestStreak;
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

		public int PerfectGames
		{
			get
			{
				int value=0;
				bool success= Int32.TryParse(perfectGames,out value);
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
				bool success= Int32.TryParse(totalMatches,out value);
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
				bool success= Int32.TryParse(longestStreak,out value);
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
				bool success= Int32.TryParse(wins,out value);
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
				bool success= Int32.TryParse(winsInARow,out value);
				return value;
			}

			set
			{
				winsInARow = value.ToString();
			}
		}

		/// <summary>
		/// Backed by the field totalWinngs, so the serialized name differs from the property name.
		/// </summary>
		public int TotalWin
		{
			get
			{
				int value=0;
				bool success= Int32.TryParse(totalWinngs,out value);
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
				bool success= Int32.TryParse(totalStrikes,out value);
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
				bool success= Int32.TryParse(totalSpares,out value);
				return value;
			}

			set
			{
				totalSpares = value.ToString();
			}
		}


	}

	/// <summary>
	/// Achievement progress for an opponent: one status entry per achievement, plus a timestamp
	/// that defaults to a single space.
	/// </summary>
	[Serializable]
	public class OpponentAchievementStatusData
	{
		public List<achievementStatus> AchievementStatus = new List<achievementStatus>();

		public string timestamp = " ";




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
			/// Puts "0" in all four fields, so a newly constructed entry reads 0 everywhere and the
			/// setters' Equals calls run on a non-null string.
			/// </summary>
			public achievementStatus()
			{
				 id = "0";
				 progress = "0";
				 starAchieved = "0";
				 claimed = "0";

			}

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

					// Concatenating with string.Empty turns the int into text, for example 3
					// becomes "3". The assignment is skipped when the stored text is already
					// equal, which leaves the same end state either way.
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

}
