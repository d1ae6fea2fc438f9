/*
 * String constants used as event labels for analytics, plus names for reward sources, tutorial
 * steps, multiplayer steps, jackpot choices and hand selection. Callers read them as compile-time
 * values and can join them into longer labels, which is why some entries are meant as prefixes and
 * others as suffixes.
 */
using UnityEngine;

public class AnalyticsConstant
{
	public const string ACHIEVEMENTS = "ACHIEVEMENTS";
	public const string CREDBOOST = "CREDBOOST";
	public const string ARENA_REWARD = "ARENA_REWARD";
	public const string LEADERBOARD_REWARD = "LEADERBOARD_REWARD";
	public const string LEVELUP_REWARD = "LEVELUP_REWARD";
	public const string VIDEO_ADS = "VIDEO_ADS";
	public const string DAILYBONUS = "DAILYBONUS";
	/// <summary>
	/// The stored value carries a _BALL suffix that the constant name lacks, so a search by value
	/// must use the full string; CANADAPACK below follows the same pattern.
	/// </summary>
	public const string STARTERPACK = "STARTERPACK_BALL";
	public const string CANADAPACK = "CANADAPACK_BALL";
	public const string FACEBookGift = "PF_GIFT";

	// SHOT CHECK DATA
	public const string MISS = " MISS";
	/// <summary>
	/// These shot results start with a space so they can follow a shot prefix directly: SHOT_ONE +
	/// STRIKE gives "SHOT 1 - STRIKE".
	/// </summary>
	public const string GUTTER = " GUTTER";
	public const string NON_STRIKE = " NON-STRIKE";
	public const string STRIKE = " STRIKE";
	/// <summary>
	/// The prefix ends with "-" and no trailing space; the space comes from the result constant
	/// appended after it.
	/// </summary>
	public const string SHOT_ONE = "SHOT 1 -";
	public const string SHOT_TWO = "SHOT 2 -";


	/// <summary>
	/// These launch and download labels are full sentences and need no prefix or suffix.
	/// </summary>
	public const string APP_LAUNCHED = "APP LAUNCHED";
	public const string DOWLODING_IN = "ASSESTBUNDLE DOWNLOADING";
	public const string DOWLODING_COM = "ASSESTBUNDLE DOWNLOAD COMPLETED";


	public const string TERMS_N_CONDITION_POPUp = "TERMS N CONDITION POPUP LAUNCHED";
	public const string TERMS_N_CONDITION_ACCEPTED = "TERMS N CONDITION ACCEPTED";
	public const string TERMS_N_CONDITION_REJECTED = "TERMS N CONDITION REJECTED";


	//TUTORIAL
	public const string LINEDUP_AVATAR = "LINED UP AVATAR TUTORIAL";
	public const string BALL_RELEASED = "BALL RELEASED TUTORIAL";
	public const string TILT_TUTORIAL = "TILT TUTORIAL";
	/// <summary>
	/// Both first-frame constants hold the same text "FRAME 1-", so an event built from either one
	/// cannot be told apart by its value alone.
	/// </summary>
	public const string FREE_FRAME_FIRST_FRAME_COMPLETE = "FRAME 1-";
	public const string THREE_FRAME_FIRST_FRAME_COMPLETE = "FRAME 1-";
	public const string ANGLE_STEP_COMPLETE = "BALL ANGLE TUTORIAL";
	public const string THREE_FRAME_SECOND_FRAME_COMPLETE = "FRAME 2-";
	public const string THREE_FRAME_THIRD_FRAME_COMPLETE = "FRAME 3-";

	//MULTIPLAYER
	public const string FIND_THE_RIVAL = " Find Rival Screen";
	/// <summary>
	/// Like FIND_THE_RIVAL above, these start with a space and read as suffixes after a mode or
	/// screen name, while the frame and popup labels that follow are complete phrases.
	/// </summary>
	public const string GAME_STARTED = " Started";
	public const string GAME_COMPLETED = " Completed";
	public const string FRAME_ONE_COMPELETE = "Frame 1 Completed";
	public const string FRAME_TWO_COMPELETE = "Frame 2 Completed";
	public const string FRAME_THREE_COMPELETE = "Frame 3 Completed";
	public const string LEVELUP_POPUP = "LevelUp 1 popup";
	public const string BALLUNLOCKED_POPUP = "Ball unlocked popup";
	public const string TAP_ON_CONTINUE_BALLUNLOCKED = "Tap on continue on Ball unlocked popup";
	public const string TAP_TO_PURCHASE_BALL = "Tap to buy button to purchase ball";
	public const string TAP_TO_BUY_BALL = "Tap to Buy button to buy a ball";
	public const string TAP_ON_CLOSE_PURCHASE_BALL = "Tap on close button to close purchase ball popup";
	public const string TAP_ON_CLAIM_DIAMOND = "Tap on claim dimaond in Level up popup";
	
	//Jackpot
	public const string JACKPOT_CARRY_YES = "CarryOver_Yes";
	/// <summary>
	/// Carry-over and give-up choices each come in a Yes/No pair, distinguished only by the suffix
	/// after the underscore.
	/// </summary>
	public const string JACKPOT_CARRY_NO = "CarryOver_No";
	//Jackpot
	public const string JACKPOT_GIVE_YES = "GiveUp_Yes";
	public const string JACKPOT_GIVE_No = "GiveUp_No";

	//A/B Testing
	public const string CoachMessage_TiggerGame1 = "Coach Message-Trigger Game 1";

	/// <summary>
	/// The two hand labels differ only in LEFT and RIGHT, so one of them is chosen by the player's
	/// selection.
	/// </summary>
	public const string HandSelection_LeftHandSelected = "Hand Selection - LEFT Hand Selected";
	public const string HandSelection_RightHandSelected = "Hand Selection - RIGHT Hand Selected";
}
