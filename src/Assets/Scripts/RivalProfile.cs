/*
 * Holds the opponent's profile for a bowling match as one scene-wide instance, either filled from
 * a received profile or generated for a bot. UpdateRivalProfile copies the received identity, ball
 * and gear values into the inherited PlayerStats fields. It then picks the male or female texture
 * routine from the gender entry it has just written into the shared gear data. For a bot,
 * SetBotLevel first runs SelectBallAndLevelForBot, which picks a ball matching the AI's ball
 * rating and seeds dummyLevelForBot from that ball's required level. SetBotLevel then adjusts and
 * clamps that level and finally calls SelectGearForBot to dress the avatar at random. Both paths
 * leave 1-based mesh ids in the currentSelected fields and textures on the inherited materials.
 */
using System;
using System.Collections.Generic;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class RivalProfile : PlayerStats
{
	/// <summary>
	/// Set in Awake and used by other code to reach the rival; if several of these components
	/// exist, the last one to wake is the one referenced.
	/// </summary>
	public static RivalProfile instance;
	
	/// <summary>
	/// Positions in ballDatabase[0] and ballDatabase[1] whose rating equals the AI's ball rating;
	/// both lists are cleared and refilled on every SelectBallAndLevelForBot call.
	/// </summary>
	private List<int> basicBallIndexList = new List<int>();
	private List<int> proBallIndexList = new List<int>();
	/// <summary>
	/// Indices of parentCharacter entries split by genderType; both lists are rebuilt from scratch
	/// on every SelectGearForBot call.
	/// </summary>
	private List<int> numberOfFemales = new List<int>();
	private List<int> numberOfMales = new List<int>();
	/// <summary>
	/// These mesh ids are 1-based: SelectGearForBot stores list index + 1, while UpdateRivalProfile
	/// stores the received ids as they are.
	/// </summary>
	public int currentSelectedGenderID; 
	public int currentSelectedhairMesh; 
	public int currentSelectedShoeMesh;
 public int currentSelectedtshirtMesh;
 public int currentSelectedPantsMesh;
 private int thisUserLevel;
 /// <summary>
 /// Gender drawn by SelectGearForBot; decides whether the female or male gear tables are used.
 /// </summary>
 private GenderType typeOfGender;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// Default rating for a fresh rival. Start runs before this object's first frame, so if
		// UpdateRivalProfile ran before that, this line would replace the received rating with
		// 1000.
		eloRating = 1000;
	}

	/// <summary>
	/// Modern rules add the rival's frame total to the super-frame total; any other engine adds the
	/// bonus pin score instead. Both read entry 1 of the boards, so a frame total of 150 with 12
	/// extra gives 162.
	/// </summary>
	public int totalScore
	{
		get {
			if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine ==
			    BallStatsZone.RuleEngine.Modern) {
				return ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[1].totalScore +
				       ClassReferencesGamePlayModel.instance.ruleBoardScript.superFrameBoard[1].totalScore;
			}

			return ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[1].totalScore +
			       ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[1].bonusPinScore;
		}
	}

	/// <summary>
	/// Overwrites the rival with a received profile. The ball texture is set only after the type
	/// string is parsed, and the gender write below must precede GetCurrentOppSelectedGender, which
	/// reads the same entry. genderID must be 1 or more because it indexes parentCharacter[genderID
	/// - 1].
	/// </summary>
	public void UpdateRivalProfile(string thisUID, int thisEloRating, int thisLevel, string thisBallName,
		string thisBallType, string thisGearId, int thisMaleTopId, int thisFemaleTopId, int thisMaleBottomId,
		int thisFemaleBottomId, int thisMaleSetId, int thisFemaleSetId, int thisMaleShoesId, int thisFemaleShoesId,
		int thisGenderId, string thisMaleTopConstant, string thisFemaleTopConstant, string thisMaleBottomConstant,
		string thisFemaleBottomConstant, string thisMaleSetConstant, string thisFemaleSetConstant,
		string thisMaleShoesConstant, string thisFemaleShoesConstant, string thisGenderConstant, HandType opponentCurrentUsingHand,GenderType opponentGender)
	{
		// Only uID, eloRating and level are reset here; every other field is overwritten by the
		// assignments below.
		ClearRivalProfileData();     //Clear profile first
		
		uID = thisUID;
		eloRating = thisEloRating;
		level = thisLevel;

		currentUsingBallName = thisBallName;
		// Compares against the enum names as text; a string matching neither leaves
		// currentUsingBallType at its previous value, and that value is then used for the ball
		// texture.
		if (thisBallType == BallType.Basic.ToString())
		{
			currentUsingBallType = BallType.Basic;
		}
		else if (thisBallType == BallType.Pro.ToString())
		{
			currentUsingBallType = BallType.Pro;
		}
		BallCustom.instance.SetOpponentBallTexture(currentUsingBallType, currentUsingBallName);
		// Records the received rating as text in the stats captured at match start.
		ServerDatabase.instance.gameStatsAtStart.player2eloRating = eloRating.ToString();

		gearId = thisGearId;
		maleTopID = thisMaleTopId;
		femaleTopID = thisFemaleTopId;
		maleBottomID = thisMaleBottomId;
		femaleBottomID = thisFemaleBottomId;
		maleSetID = thisMaleSetId;
		femaleSetID = thisFemaleSetId;
		maleShoesID = thisMaleShoesId;
		femaleShoesID = thisFemaleShoesId;
		genderID = thisGenderId;

		maleTopConstant = thisMaleTopConstant;
		femaleTopConstant = thisFemaleTopConstant;
		maleBottomConstant = thisMaleBottomConstant;
		femaleBottomConstant = thisFemaleBottomConstant;
		maleSetConstant = thisMaleSetConstant;
		femaleSetConstant = thisFemaleSetConstant;
		maleShoesConstant = thisMaleShoesConstant;
		femaleShoesConstant = thisFemaleShoesConstant;
		genderConstant = thisGenderConstant;
		currentUsingHand = opponentCurrentUsingHand;
		// Writes the received gender into the shared character entry for this genderID, so the
		// check below follows opponentGender, and later SelectGearForBot calls partition
		// characters by the changed value.
		ClassReferencesData.instance.gearData.parentCharacter[genderID - 1].genderType = opponentGender;
		// Any gender other than FEMALE takes the male path.
		if (GetCurrentOppSelectedGender() == GenderType.FEMALE)
		{
			SelectFeMaleOpponenttexture();
			// Mesh ids are copied as received, with no +1, because they are already the 1-based
			// ids the bot path produces.
			currentSelectedPantsMesh = femaleBottomID;
			Debug.LogError("Disable"+maleTopID);
			currentSelectedtshirtMesh = femaleTopID;
			currentSelectedShoeMesh = femaleShoesID;
		}
		else
		{
			SelectMaleOpponenttexture();
			currentSelectedPantsMesh = maleBottomID;
			Debug.LogError("Disable"+maleTopID);
			currentSelectedtshirtMesh = maleTopID;
			currentSelectedShoeMesh = maleShoesID;


		}
		
		Debug.LogError("Disable"+genderID);
		// Hair mesh and gender id both take genderID, matching the bot path where both equal
		// character index + 1.
		currentSelectedhairMesh = genderID;
		currentSelectedGenderID = genderID;
	}
	

	/// <summary>
	/// Clears players profile on client. Called everytime player changes and we need to refresh the profile. 
	/// </summary>
	public void ClearRivalProfileData()
	{
		// Ball, gear and hand fields are left untouched; any caller that needs them changed must
		// overwrite them, as UpdateRivalProfile does.
		uID = string.Empty;
		eloRating = 0;
		level = 0;
	}

	//Selecting hand for bot by using propbability distribution selected from Config.
	public void SetHandForBot()
	{
		// Integer Random.Range excludes the upper bound, so values run 0 to 99 and a configured
		// probability of 30 picks left for 0 to 29, a 30% chance. A setting of 0 or below never
		// picks left; 100 or above always does.
		int probForHand = Random.Range(0, 100);

		if (probForHand < ClassReferencesData.instance.botData.commonData.probabilityOfLeftHandBot)
		{
			// Writes through the static instance rather than through this object.
			instance.currentUsingHand = HandType.Left;
		}
		else
		{
			instance.currentUsingHand = HandType.Right;
		}
	}

	/// <summary>
	/// Sets the bot's ball and level from the player's level. The ball choice must run first
	/// because it seeds dummyLevelForBot with the ball's required level, which the steps below
	/// raise, randomise and clamp before gear is chosen.
	/// </summary>
	public void SetBotLevel(int userLevel)
	{
		thisUserLevel = userLevel;
		SelectBallAndLevelForBot();
		// When the active engine's AI has a win condition, a seed below the player's level is
		// raised to it; for example a ball needing level 5 against a level 8 player gives a seed
		// of 8.
		if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine ==
		    BallStatsZone.RuleEngine.Legacy &&
		    AIAlgorithm.instance.virtualMatchConditionForBot == BotData.MatchCondition.Win_Condition &&
		    dummyLevelForBot < userLevel)
		{
			dummyLevelForBot = userLevel;
		}
		else if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine ==
		         BallStatsZone.RuleEngine.Modern &&
		         AIAlgorithmModern.instance.virtualMatchConditionForBot == BotData.MatchCondition.Win_Condition &&
		         dummyLevelForBot < userLevel)
		{
			dummyLevelForBot = userLevel;
		}

		// The upper bound is exclusive, so the level lands from the seed to seed + offset - 1;
		// seed 8 with an arena offset of 3 gives 8, 9 or 10, and an offset of 0 returns the seed
		// itself.
		dummyLevelForBot = Random.Range(dummyLevelForBot,
			dummyLevelForBot +
			ClassReferencesData.instance.botData
				.arenaVariables[ClassReferencesUIModel.instance.arenaManagerScript.selectedArenaId].botLevelOffset);
		
		// Caps the level at the number of progression levels and lifts 1 or below to 2; with 50
		// levels, 53 becomes 50 and 1 becomes 2.
		if (dummyLevelForBot >
		    ClassReferencesData.instance.gameResultProgression.progressionData.level.Length)
		{
			dummyLevelForBot =
				ClassReferencesData.instance.gameResultProgression.progressionData.level.Length;
		}
		else if (dummyLevelForBot <= 1)
		{
			dummyLevelForBot = 2;
		}
		// Gear is chosen last, after the level is final.
		SelectGearForBot();
	}

	void SelectBallAndLevelForBot()
	{
		BallType ballTypeValue;
		string ballName;
		// Cleared because the lists are fields reused between calls.
		basicBallIndexList.Clear();
		proBallIndexList.Clear();
		for (int i = 0; i < ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList.Count; i++)
		{
			ballTypeValue = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[i].ballType;
			ballName = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[i].ballNameText;

			// An entry qualifies when MyBag's rating for it equals the gameAIBallStats of the AI
			// for the active rule engine; under any other engine nothing is added.
			if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine ==
			    BallStatsZone.RuleEngine.Legacy &&
			    AIAlgorithm.instance.gameAIBallStats == MyBag.instance.GetBallRating(ballTypeValue, ballName))
			{
				basicBallIndexList.Add(i);
			}
			else if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine ==
			         BallStatsZone.RuleEngine.Modern && AIAlgorithmModern.instance.gameAIBallStats ==
			         MyBag.instance.GetBallRating(ballTypeValue, ballName))
			{
				basicBallIndexList.Add(i);
			}
		}

		for (int i = 0; i < ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList.Count; i++)
		{
			ballTypeValue = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[i].ballType;
			ballName = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[i].ballNameText;
			if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine ==
			    BallStatsZone.RuleEngine.Legacy &&
			    AIAlgorithm.instance.gameAIBallStats == MyBag.instance.GetBallRating(ballTypeValue, ballName))
			{
				proBallIndexList.Add(i);
			}
			else if (ClassReferencesData.instance.ballStateZoneData.gameSystem.ruleEngine ==
			         BallStatsZone.RuleEngine.Modern && AIAlgorithmModern.instance.gameAIBallStats ==
			         MyBag.instance.GetBallRating(ballTypeValue, ballName))
			{
				proBallIndexList.Add(i);
			}
		}

		int typeOfBallForBot;
		// Picks 0 or 1 with equal odds; the checks below override it when a list is empty, and 2
		// marks that neither database had a matching ball.
		typeOfBallForBot = Random.Range(0, 2);  //0=Basic, 1=Pro
		if (proBallIndexList.Count <= 0 && basicBallIndexList.Count <= 0)
		{
			typeOfBallForBot = 2;
		}
		else if (proBallIndexList.Count <= 0)
		{
			typeOfBallForBot = 0;
		}
		else if (basicBallIndexList.Count <= 0)
		{
			typeOfBallForBot = 1;
		}
		int selectedBallIndex = 0;	

		if (typeOfBallForBot == 0)
		{
			selectedBallIndex = Random.Range(0, basicBallIndexList.Count);
			dummyBallNameForBot = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[basicBallIndexList[selectedBallIndex]].ballNameText;
			dummyBallTypeForBot = BallType.Basic;
			// The bot's level seed is the chosen ball's required level, later adjusted by
			// SetBotLevel.
			dummyLevelForBot = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[basicBallIndexList[selectedBallIndex]]
				.levelRequiredValue;
			BallCustom.instance.SetOpponentBallTexture_Only(dummyBallTypeForBot,dummyBallNameForBot);
		}
		else if (typeOfBallForBot == 1)
		{
			selectedBallIndex = Random.Range(0, proBallIndexList.Count);
			dummyBallNameForBot = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[proBallIndexList[selectedBallIndex]].ballNameText;
			dummyBallTypeForBot = BallType.Pro;
			dummyLevelForBot = ClassReferencesData.instance.ballData.ballDatabase[1].ballInfoList[proBallIndexList[selectedBallIndex]]
				.levelRequiredValue;
			BallCustom.instance.SetOpponentBallTexture_Only(dummyBallTypeForBot, dummyBallNameForBot);
		}
		else if (typeOfBallForBot == 2)
		{
			// With no match anywhere, the first entry of ballDatabase[0] is used as a Basic ball.
			dummyBallNameForBot = ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].ballNameText;
			dummyBallTypeForBot = BallType.Basic;
			dummyLevelForBot =
				ClassReferencesData.instance.ballData.ballDatabase[0].ballInfoList[0].levelRequiredValue;
			BallCustom.instance.SetOpponentBallTexture_Only(dummyBallTypeForBot,dummyBallNameForBot);
		}
	}

	/// <summary>
	/// Always uses the frame total plus bonus pins, whatever the rule engine, unlike totalScore,
	/// which switches to the super-frame board under Modern rules.
	/// </summary>
	public int GetTotalScore()
	{
		return ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[1].totalScore +
		       ClassReferencesGamePlayModel.instance.ruleBoardScript.ruleBoard[1].bonusPinScore;
	}

	/// <summary>
	/// Ball type, ball name and level chosen for the bot; written by SelectBallAndLevelForBot and
	/// SetBotLevel.
	/// </summary>
	public BallType dummyBallTypeForBot { get; set; }

	public string dummyBallNameForBot { get; set; }

	public int dummyLevelForBot { get; set; }

	/// <summary>
	/// Choosing gear attributes for the bot.
	/// </summary>
	public void SelectGearForBot()
	{

		numberOfFemales = new List<int>();
		numberOfMales = new List<int>();

		// Every character entry that is not FEMALE counts as male.
		for (int i = 0; i < ClassReferencesData.instance.gearData.parentCharacter.Length; i++)
		{
			if (ClassReferencesData.instance.gearData.parentCharacter[i].genderType == GenderType.FEMALE)
			{
				numberOfFemales.Add(i);
			}
			else
			{
				numberOfMales.Add(i);
			}
		}

		int prob = Random.Range(0, 100);
		// Same 0 to 99 test as the hand choice, so a girl-avatar probability of 40 gives a 40%
		// chance. The gender is read back from an entry of the matching list, so it is FEMALE in
		// the first branch and not FEMALE in the second.
		if (prob < ClassReferencesData.instance.botData.commonData.probabilityOfGirlAvatar)
		{
			typeOfGender = ClassReferencesData.instance.gearData.parentCharacter[numberOfFemales[Random.Range(0, numberOfFemales.Count)]]
				.genderType;
		}
		else
		{
			typeOfGender =
				ClassReferencesData.instance.gearData.parentCharacter[numberOfMales[Random.Range(0, numberOfMales.Count)]].genderType;
		}

		if (typeOfGender == GenderType.FEMALE)
		{
			int botSelectedBottomIndex = Random.Range(0, ClassReferencesData.instance.gearData.femaleData.bottom.Count);
			int botSelectedShoesIndex = Random.Range(0, ClassReferencesData.instance.gearData.femaleData.shoes.Count);
			// The character index is drawn again from the list, independently of the entry used to
			// decide the gender.
			int selectedFemaleIndex = numberOfFemales[Random.Range(0, numberOfFemales.Count)];

			int selectedTshirtId = Random.Range(0, ClassReferencesData.instance.gearData.femaleData.top.Count);

			// When bottom index 2 is drawn, the top is limited to index 0 or 4 with even odds,
			// replacing the top drawn above.
			if (botSelectedBottomIndex == 2)
			{
				int randomTshirt = Random.Range(0, 2);

				if (randomTshirt == 1)
				{
					selectedTshirtId = 0;
				}
				else
				{
					selectedTshirtId = 4;
				}
			}

			// GetTextureOfOpponent takes the gear's constantID and a 1-based id, hence index + 1.
			// Each texture is also assigned to the _EmissionMap and _DetailAlbedoMap shader slots,
			// so those match the main texture.
			tshirtMaterial.mainTexture =
				GetTextureOfOpponent(ClassReferencesData.instance.gearData.femaleData.top[selectedTshirtId].constantID,selectedTshirtId+1);
			tshirtMaterial.SetTexture("_EmissionMap", tshirtMaterial.mainTexture);
			tshirtMaterial.SetTexture("_DetailAlbedoMap", tshirtMaterial.mainTexture);

			pantMaterial.mainTexture =
				GetTextureOfOpponent(ClassReferencesData.instance.gearData.femaleData.bottom[botSelectedBottomIndex].constantID,botSelectedBottomIndex+1);
			pantMaterial.SetTexture("_EmissionMap", pantMaterial.mainTexture);
			pantMaterial.SetTexture("_DetailAlbedoMap", pantMaterial.mainTexture);

			shoeMaterial.mainTexture =
				GetTextureOfOpponent(ClassReferencesData.instance.gearData.femaleData.shoes[botSelectedShoesIndex].constantID,botSelectedShoesIndex+1);
			shoeMaterial.SetTexture("_EmissionMap", shoeMaterial.mainTexture);
			shoeMaterial.SetTexture("_DetailAlbedoMap", shoeMaterial.mainTexture);

			// The body material gets only its main texture, with no emission or detail maps.
			bodyMaterial.mainTexture =
				GetTextureOfOpponent(ClassReferencesData.instance.gearData.parentCharacter[selectedFemaleIndex].constantID,selectedFemaleIndex+1);

			// Both hair materials use the "ha_" prefix with the character's 1-based id.
			hairmaterial.mainTexture = GetTextureOfOpponent("ha_",selectedFemaleIndex+1);
			hairmaterial.SetTexture("_EmissionMap", hairmaterial.mainTexture);
			hairmaterial.SetTexture("_DetailAlbedoMap", hairmaterial.mainTexture);

			hairmaterial2.mainTexture = GetTextureOfOpponent("ha_",selectedFemaleIndex+1);
			hairmaterial2.SetTexture("_EmissionMap", hairmaterial2.mainTexture);
			hairmaterial2.SetTexture("_DetailAlbedoMap", hairmaterial2.mainTexture);

			// Stored as 1-based ids, the same numbering passed to GetTextureOfOpponent.
			currentSelectedtshirtMesh = selectedTshirtId + 1;
			currentSelectedPantsMesh = botSelectedBottomIndex + 1;
			currentSelectedhairMesh = selectedFemaleIndex + 1;
			currentSelectedGenderID = selectedFemaleIndex + 1;
			currentSelectedShoeMesh = botSelectedShoesIndex + 1;
			Debug.LogError("rival 1");
		}
		else
		{
			int selectedTshirtId = 2;
			// The pants index is drawn over botClothStructure.numberofPants and then also indexes
			// maleData.bottom, so the two must list pants in the same order.
			int botSelectedBottomIndex = Random.Range(0, ClassReferencesData.instance.gearData.botClothStructure.numberofPants.Length);
			int botSelectedShoesIndex = Random.Range(0, ClassReferencesData.instance.gearData.maleData.shoes.Count);
			int selectedMaleIndex = numberOfMales[Random.Range(0, numberOfMales.Count)];
			// Pants marked Selected_Random restrict the top to the shirt numbers listed for them;
			// those numbers are 1-based, so one is subtracted, and a listed shirt 3 gives top
			// index 2 and mesh id 3.
			if (ClassReferencesData.instance.gearData.botClothStructure.numberofPants[botSelectedBottomIndex].typeOfShirts ==
			    ShirtType.Selected_Random)
			{
				int shirtIndex = Random.Range(0,
					ClassReferencesData.instance.gearData.botClothStructure.numberofPants[botSelectedBottomIndex]
						.numberofShirts.Length);
				selectedTshirtId =
					ClassReferencesData.instance.gearData.botClothStructure.numberofPants[botSelectedBottomIndex]
						.numberofShirts[shirtIndex].numberofShirt;
				selectedTshirtId--;
			}
			else
			{
				// Other pants allow any male top.
				selectedTshirtId = Random.Range(0, ClassReferencesData.instance.gearData.maleData.top.Count);
			}

			tshirtMaterial.mainTexture =
				GetTextureOfOpponent(ClassReferencesData.instance.gearData.maleData.top[selectedTshirtId].constantID,selectedTshirtId+1);
			tshirtMaterial.SetTexture("_EmissionMap", tshirtMaterial.mainTexture);
			tshirtMaterial.SetTexture("_DetailAlbedoMap", tshirtMaterial.mainTexture);
			pantMaterial.mainTexture =
				GetTextureOfOpponent(ClassReferencesData.instance.gearData.maleData.bottom[botSelectedBottomIndex].constantID,botSelectedBottomIndex+1);
			pantMaterial.SetTexture("_EmissionMap", pantMaterial.mainTexture);
			pantMaterial.SetTexture("_DetailAlbedoMap", pantMaterial.mainTexture);
			shoeMaterial.mainTexture =
				GetTextureOfOpponent(ClassReferencesData.instance.gearData.maleData.shoes[botSelectedShoesIndex].constantID,botSelectedShoesIndex+1);
			shoeMaterial.SetTexture("_EmissionMap", shoeMaterial.mainTexture);
			shoeMaterial.SetTexture("_DetailAlbedoMap", shoeMaterial.mainTexture);


			bodyMaterial.mainTexture =
				GetTextureOfOpponent(ClassReferencesData.instance.gearData.parentCharacter[selectedMaleIndex].constantID,selectedMaleIndex+1);

			hairmaterial.mainTexture = GetTextureOfOpponent("ha_",selectedMaleIndex+1);
			hairmaterial.SetTexture("_EmissionMap", hairmaterial.mainTexture);
			hairmaterial.SetTexture("_DetailAlbedoMap", hairmaterial.mainTexture);

			hairmaterial2.mainTexture = GetTextureOfOpponent("ha_",selectedMaleIndex+1);
			hairmaterial2.SetTexture("_EmissionMap", hairmaterial2.mainTexture);
			hairmaterial2.SetTexture("_DetailAlbedoMap", hairmaterial2.mainTexture);

			currentSelectedtshirtMesh = selectedTshirtId + 1;
			currentSelectedPantsMesh = botSelectedBottomIndex + 1;
			currentSelectedhairMesh = selectedMaleIndex + 1;
			currentSelectedGenderID = selectedMaleIndex + 1;
			currentSelectedShoeMesh = botSelectedShoesIndex + 1;

		}
		
	}
	
	/// <summary>
	/// Each piece follows one pattern: a non-empty constant loads the received id, while an empty
	/// constant or a null result falls back to the first male table entry with id 1. Hair decides
	/// by genderConstant, and only the first hair material is set here.
	/// </summary>
	void SelectMaleOpponenttexture()
	{
		if (!String.IsNullOrEmpty(maleTopConstant))
		{
			tshirtMaterial.mainTexture = GetTextureOfOpponent(maleTopConstant,maleTopID);
			tshirtMaterial.SetTexture("_EmissionMap", tshirtMaterial.mainTexture);
			tshirtMaterial.SetTexture("_DetailAlbedoMap", tshirtMaterial.mainTexture);
			// A received constant that yields no texture falls back to the first male top.
			if (tshirtMaterial.mainTexture == null)
			{
				tshirtMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.maleData.top[0].constantID,1);
				tshirtMaterial.SetTexture("_EmissionMap", tshirtMaterial.mainTexture);
				tshirtMaterial.SetTexture("_DetailAlbedoMap", tshirtMaterial.mainTexture);
			}
		}
		else
		{
			tshirtMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.maleData.top[0].constantID,1);
			tshirtMaterial.SetTexture("_EmissionMap", tshirtMaterial.mainTexture);
			tshirtMaterial.SetTexture("_DetailAlbedoMap", tshirtMaterial.mainTexture);
		}

		if (!String.IsNullOrEmpty(maleBottomConstant))
		{
			pantMaterial.mainTexture = GetTextureOfOpponent(maleBottomConstant,maleBottomID);
			pantMaterial.SetTexture("_EmissionMap", pantMaterial.mainTexture);
			pantMaterial.SetTexture("_DetailAlbedoMap", pantMaterial.mainTexture);
			if (pantMaterial.mainTexture == null)
			{
				pantMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.maleData.bottom[0].constantID,1);
				pantMaterial.SetTexture("_EmissionMap", pantMaterial.mainTexture);
				pantMaterial.SetTexture("_DetailAlbedoMap", pantMaterial.mainTexture);
			}
		}
		else
		{
			pantMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.maleData.bottom[0].constantID,1);
			pantMaterial.SetTexture("_EmissionMap", pantMaterial.mainTexture);
			pantMaterial.SetTexture("_DetailAlbedoMap", pantMaterial.mainTexture);
		}

		if (!String.IsNullOrEmpty(genderConstant))
		{
			// Hair loads by genderID, the same 1-based number used for the body.
			hairmaterial.mainTexture = GetTextureOfOpponent("ha_",genderID);
			hairmaterial.SetTexture("_EmissionMap", hairmaterial.mainTexture);
			hairmaterial.SetTexture("_DetailAlbedoMap", hairmaterial.mainTexture);
			if (hairmaterial.mainTexture == null)
			{
				hairmaterial.mainTexture = GetTextureOfOpponent("ha_",1);
				hairmaterial.SetTexture("_EmissionMap", hairmaterial.mainTexture);
				hairmaterial.SetTexture("_DetailAlbedoMap", hairmaterial.mainTexture);
			}

		}
		else
		{
			hairmaterial.mainTexture = GetTextureOfOpponent("ha_",1);
			hairmaterial.SetTexture("_EmissionMap", hairmaterial.mainTexture);
			hairmaterial.SetTexture("_DetailAlbedoMap", hairmaterial.mainTexture);
		}

		if (!String.IsNullOrEmpty(maleShoesConstant))
		{
			shoeMaterial.mainTexture = GetTextureOfOpponent(maleShoesConstant,maleShoesID);
			shoeMaterial.SetTexture("_EmissionMap", shoeMaterial.mainTexture);
			shoeMaterial.SetTexture("_DetailAlbedoMap", shoeMaterial.mainTexture);
			if (shoeMaterial.mainTexture == null)
			{
				shoeMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.maleData.shoes[0].constantID,1);
				shoeMaterial.SetTexture("_EmissionMap", shoeMaterial.mainTexture);
				shoeMaterial.SetTexture("_DetailAlbedoMap", shoeMaterial.mainTexture);
			}
		}
		else
		{
			shoeMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.maleData.shoes[0].constantID,1);
			shoeMaterial.SetTexture("_EmissionMap", shoeMaterial.mainTexture);
			shoeMaterial.SetTexture("_DetailAlbedoMap", shoeMaterial.mainTexture);
		}

		if (!String.IsNullOrEmpty(genderConstant))
		{
			// The body tries the received constant, retries once with the same arguments, then
			// falls back to the first character entry with id 1.
			bodyMaterial.mainTexture = GetTextureOfOpponent(genderConstant,genderID);
			Debug.LogError("Disable"+genderConstant);
			if (bodyMaterial.mainTexture == null)
			{
				bodyMaterial.mainTexture = GetTextureOfOpponent(genderConstant,genderID);
				if (bodyMaterial.mainTexture == null)
				{
					bodyMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.parentCharacter[0].constantID,1);
				}
			}
		}
		else
		{
			bodyMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.parentCharacter[0].constantID,1);
		}
	}
	
	/// <summary>
	/// Uses the same fallback pattern as the male routine with the female tables, except for hair:
	/// both hair materials load "ha_" with genderID, without checking genderConstant and without a
	/// fallback.
	/// </summary>
	void SelectFeMaleOpponenttexture()
	{
		if (!String.IsNullOrEmpty(femaleTopConstant))
		{
			tshirtMaterial.mainTexture = GetTextureOfOpponent(femaleTopConstant,femaleTopID);
			tshirtMaterial.SetTexture("_EmissionMap", tshirtMaterial.mainTexture);
			tshirtMaterial.SetTexture("_DetailAlbedoMap", tshirtMaterial.mainTexture);
			if (tshirtMaterial.mainTexture == null)
			{
				tshirtMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.femaleData.top[0].constantID,1);
				tshirtMaterial.SetTexture("_EmissionMap", tshirtMaterial.mainTexture);
				tshirtMaterial.SetTexture("_DetailAlbedoMap", tshirtMaterial.mainTexture);
			}
		}
		else
		{
			tshirtMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.femaleData.top[0].constantID,1);
			tshirtMaterial.SetTexture("_EmissionMap", tshirtMaterial.mainTexture);
			tshirtMaterial.SetTexture("_DetailAlbedoMap", tshirtMaterial.mainTexture);

		}
		if (!String.IsNullOrEmpty(femaleBottomConstant))
		{
			pantMaterial.mainTexture = GetTextureOfOpponent(femaleBottomConstant,femaleBottomID);
			pantMaterial.SetTexture("_EmissionMap", pantMaterial.mainTexture);
			pantMaterial.SetTexture("_DetailAlbedoMap", pantMaterial.mainTexture);
			if (pantMaterial.mainTexture == null)
			{
				pantMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.femaleData.bottom[0].constantID,1);
				pantMaterial.SetTexture("_EmissionMap", pantMaterial.mainTexture);
				pantMaterial.SetTexture("_DetailAlbedoMap", pantMaterial.mainTexture);
			}
		}
		else
		{
			pantMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.femaleData.bottom[0].constantID,1);
			pantMaterial.SetTexture("_EmissionMap", pantMaterial.mainTexture);
			pantMaterial.SetTexture("_DetailAlbedoMap", pantMaterial.mainTexture);

		}
		
		hairmaterial.mainTexture = GetTextureOfOpponent("ha_",genderID);
		hairmaterial.SetTexture("_EmissionMap", hairmaterial.mainTexture);
		hairmaterial.SetTexture("_DetailAlbedoMap", hairmaterial.mainTexture);

		hairmaterial2.mainTexture = GetTextureOfOpponent("ha_",genderID);
		hairmaterial2.SetTexture("_EmissionMap", hairmaterial2.mainTexture);
		hairmaterial2.SetTexture("_DetailAlbedoMap", hairmaterial2.mainTexture);

		if (!String.IsNullOrEmpty(femaleShoesConstant))
		{
			shoeMaterial.mainTexture = GetTextureOfOpponent(femaleShoesConstant,femaleShoesID);
			shoeMaterial.SetTexture("_EmissionMap", shoeMaterial.mainTexture);
			shoeMaterial.SetTexture("_DetailAlbedoMap", shoeMaterial.mainTexture);
			if (shoeMaterial.mainTexture == null)
			{
				shoeMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.femaleData.shoes[0].constantID,1);
				shoeMaterial.SetTexture("_EmissionMap", shoeMaterial.mainTexture);
				shoeMaterial.SetTexture("_DetailAlbedoMap", shoeMaterial.mainTexture);
			}
		}
		else
		{
			shoeMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.femaleData.shoes[0].constantID,1);
			shoeMaterial.SetTexture("_EmissionMap", shoeMaterial.mainTexture);
			shoeMaterial.SetTexture("_DetailAlbedoMap", shoeMaterial.mainTexture);
		}
		if (!String.IsNullOrEmpty(genderConstant))
		{
			bodyMaterial.mainTexture = GetTextureOfOpponent(genderConstant,genderID);
			Debug.LogError("Disable"+genderConstant);
			if (bodyMaterial.mainTexture == null)
			{
				bodyMaterial.mainTexture = GetTextureOfOpponent(genderConstant,genderID);
				if (bodyMaterial.mainTexture == null)
				{
					bodyMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.parentCharacter[0].constantID,1);
				}
			}
		}
		else
		{
			bodyMaterial.mainTexture = GetTextureOfOpponent(ClassReferencesData.instance.gearData.parentCharacter[0].constantID,1);
		}

	}
	/// <summary>
	/// Reads the entry UpdateRivalProfile has just set; genderID is 1-based, so 0 or less gives a
	/// negative index and throws. Any type other than FEMALE is reported as MALE.
	/// </summary>
	public GenderType GetCurrentOppSelectedGender()
	{
		if (ClassReferencesData.instance.gearData.parentCharacter[genderID-1].genderType == GenderType.FEMALE)
		{
			return GenderType.FEMALE;
		}
		else
		{
			return GenderType.MALE;
		}
	}
	/// <summary>
	/// Returns false only when the opponent's player name contains "Rookie" (an ordinal,
	/// case-sensitive match), and true for every other name.
	/// </summary>
	public bool IsOpponentFromFB()
	{
		if (DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.PlayerName.Contains("Rookie"))
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	/// <summary>
	/// Returns the same opponent name that IsOpponentFromFB checks.
	/// </summary>
	public string GetUserName()
	{
		return DashboardManager.Instance.opponentProfileInfo.UserProfileData.UserStats.PlayerName;
	}
}
