using UnityEngine;

/// <summary>
/// Names sent to analytics as screen and event labels. Reports group by these strings, so changing
/// a value starts a new label, while renaming a constant does not.
/// </summary>
public class GoogleAnalyticsConstants {


    /// <summary>
    /// Logged for the first screen after launch. The asset bundle pair below marks the start and
    /// end of a download.
    /// </summary>
    public const string APP_LAUNCHED = "Game launch Screen";


    public const string DOWLODING_IN = "ASSETBUNDLE DOWNLOADING";


    /// <summary>
    /// Pairs with DOWLODING_IN. Keep the two values distinct so download time can be measured
    /// between them.
    /// </summary>
    public const string DOWLODING_COM = "ASSETBUNDLE DOWNLOAD COMPLETED";



    /// <summary>
    /// This screen label, GamePlay and PracticeMode are three separate strings, so regular and
    /// practice play are reported apart.
    /// </summary>
    public const string GamePlay_Screen = "GamePlay Screen";

    public const string TOOK_FIRST_SHOT = "Took First Shot";

    public const string REAL_PLAYER_FOUND = "Real Player Found";



    public const string GamePlay = "GamePlay";

    

    /// <summary>
    /// Names the practice gameplay screen. PRACTICEMODESCREEN names the frame selection screen that
    /// comes before it.
    /// </summary>
    public const string PracticeMode = "PracticeMode GamePlay Screen";


    // screens


    public const string ARENASCREEN = "Arena Screen";

    public const string SHOP_SCREEN = "Shop Screen";

    public const string HOME_SCREEN = "Home Screen";

    public const string AVATAR_CUSTOMIZATION_SCREEN = "Avatar Customization Screen";

    public const string FTUE_SCREEN = "Ftue Screen";

    public const string LOADING_SCREEN = "Loading Screen";

    // screens

    public const string BALL_SCREEN = "Ball Screen";

    public const string BALL_SCREEN_BASIC = "Ball Basic Screen";

    public const string BALL_SCREEN_PRO = "Ball Pro Screen";

    public const string BALL_SCREEN_MYBAG = "Ball Mybag Screen";

    /// <summary>
    /// Holds the same text as BALLGUIDEPopUp, so events logged through either constant land under
    /// one label. Changing one does not change the other.
    /// </summary>
    public const string BALL_GuidepopUp = "BallGuide popup";

    public const string CRED_PURCHASE = "Cred Purchase Screen";

    public const string DIAMOND_PURCHASE = "Diamond Purchase Screen";

    public const string PROMOPACK = "Promopack Screen";

    public const string LEVELUP_ONE_POPUP = "LevelUp 1 PopUp";

    /// <summary>
    /// Ends with a space, so text concatenated after it stays separated from the word.
    /// </summary>
    public const string LEVELUP_POPUP = "LevelUp ";

    public const string LEADERBOARDSCREEN = "Leaderboard Screen";

    public const string PROFILESCREEN = "Profile Screen";

    public const string ACHIEVEMENTSCREEN = "Achievement Screen";

    public const string PRACTICEMODESCREEN = "PracticeMode frame selection Screen";

    /// <summary>
    /// The label reads "Free coins" even though the constant says cred boost. Search reports by the
    /// value, not the name.
    /// </summary>
    public const string CREDBOOSTSCREEN = "Free coins Screen";

    public const string BALLUNLOCKED_POPUP = "Ball Unlocked PopUp";

    public const string SETTINGSCREEN = "Setting Screen";

    public const string LASTWEEKRESULTSCREEN = "LastWeekResult Screen";


    // Popups 

    public const string NOTENOUGHCOIN_POPUP = "NotEnoughCoin PopUp";

    public const string NOTENOUGHDIAMOND_POPUP = "NotEnoughDiamond PopUp";

    public const string TOURNAMENTREWARD_POPUP = "LeaderBoardReward PopUp";

    public const string TITLEUPPOPUP = "TitleUp PopUp";

    public const string DAILYBONUSPOPUP = "DailyBonus PopUp";

    public const string CANADAPOPUP = "Canada PopUp";

    public const string STARTERPOPUP = "Starter PopUp";

    /// <summary>
    /// Logged when the terms popup opens. TERMS_N_CONDITION_ACCEPTED and TERMS_N_CONDITION_REJECTED
    /// log the answer.
    /// </summary>
    public const string TERMS_N_CONDITION_POPUp = "TERMS N CONDITION POPUP LAUNCHED";

    public const string FACEBOOK_PROMO = "FacebookPromo PopUp";

    public const string JACKPOTINFOPOPUP = "JackPotInfo PopUp";

    /// <summary>
    /// Same value as BALL_GuidepopUp.
    /// </summary>
    public const string BALLGUIDEPopUp = "BallGuide popup";

    public const string FBShare_InAppPurchases = "FBShare_InAppPurchases";

    public const string PlayerProfileScreen = "PlayerProfile Screen";

    // menus 

    public const string GamePlayGameMenubuttonn = "MenuButton_GamePlay";

    public const string PracticeModeGameMenubuttonn = "MenuButton_Practice";

    public const string PracticeModeQuitButton = "Quit Match_PracticeMode";


    public const string PracticeModeMyBagScreen = "MyBagScreen_PracticeScreen";

    public const string GameplayModeMyBagScreen = "MyBagScreen_GamePlayScreen";

    public const string MatchQuitPopUp = "Quit Match PopUp";

    public const string MatchQuitPopUp_Yes = "Quit Match PopUp_Yes_GamePlay";

    public const string MatchQuitPopUp_No = "Quit Match PopUp_No_GamePlay";






    //ScoreBoard details

    public const string NON_STRIKE = " NON-STRIKE";
    /// <summary>
    /// The leading space separates this result from a shot prefix it is appended to. For example,
    /// SHOT_ONE + STRIKE gives "SHOT 1 - STRIKE". MISS, GUTTER and NON_STRIKE follow the same rule.
    /// </summary>
    public const string STRIKE = " STRIKE";

    /// <summary>
    /// The shot prefixes end with "-" and no space, because the result suffixes supply the space.
    /// </summary>
    public const string SHOT_ONE = "SHOT 1 -";

    public const string SHOT_TWO = "SHOT 2 -";

    public const string MISS = " MISS";

    public const string GUTTER = " GUTTER";


    //ModelScript   

    public const string TERMS_N_CONDITION_ACCEPTED = "TERMS N CONDITION ACCEPTED";

    public const string TERMS_N_CONDITION_REJECTED = "TERMS N CONDITION REJECTED";


    //Tutorial

    public const string FTUE_LINEDUP_AVATAR = "LINED UP AVATAR TUTORIAL";

    public const string BALL_RELEASED = "BALL RELEASED TUTORIAL";

    public const string TILT_TUTORIAL = "TILT TUTORIAL";

    /// <summary>
    /// Same text as THREE_FRAME_FIRST_FRAME_COMPLETE, so the two cannot be told apart in reports.
    /// </summary>
    public const string FREE_FRAME_FIRST_FRAME_COMPLETE = "FRAME 1-";

    public const string THREE_FRAME_FIRST_FRAME_COMPLETE = "FRAME 1-";

    public const string FTUE_ANGLE_STEP_COMPLETE = "BALL ANGLE TUTORIAL";

    public const string THREE_FRAME_SECOND_FRAME_COMPLETE = "FRAME 2-";

    public const string THREE_FRAME_THIRD_FRAME_COMPLETE = "FRAME 3-";


    //FTUE

    public const string FTUE_FIND_THE_RIVAL = "Match 1 Find Rival Screen";

    public const string FTUE_GAME_STARTED = "Match 1 Started";

    /// <summary>
    /// Starts with a space, like GAME_COMPLETED and GAME_RESULT, so it reads correctly when
    /// appended after other text.
    /// </summary>
    public const string FTUE_GAME_COMPLETED = " Match 1 Completed";

    //Game

    public const string FIND_THE_RIVAL = "Game Find Rival Screen";

    public const string GAME_STARTED = "Game Started";

    public const string GAME_COMPLETED = " Game Completed";

    public const string GAME_RESULT = " Game Result Screen";

    /// <summary>
    /// Trailing space, like LINEDUP_AVATAR, so a value appended after it stays separated.
    /// </summary>
    public const string ANGLE_STEP_COMPLETE = "BALL ANGLE ";

    public const string LINEDUP_AVATAR = "LINED UP AVATAR ";

    public const string FRAME_ONE_COMPELETE = "Frame 1 Completed";

    public const string FRAME_TWO_COMPELETE = "Frame 2 Completed";

    public const string FRAME_THREE_COMPELETE = "Frame 3 Completed";

    //Free game mode

    public const string TAP_TO_PURCHASE_BALL = "Tap to buy button to purchase ball";

    public const string TAP_TO_BUY_BALL = "Tap to Buy button to buy a ball";

    public const string TAP_ON_CLOSE_PURCHASE_BALL = "Tap on close button to close purchase ball popup";

    public const string TAP_ON_CONTINUE_BALLUNLOCKED = "Tap on continue on Ball unlocked popup";

    public const string TAP_ON_CLAIM_DIAMOND = "Tap on claim diamond in Level up popup";

    //JackPot Carryover GiveUP 

     
    public const string JACKPOT_CARRY_YES = "CarryOver_Yes";

    /// <summary>
    /// Answers to the jackpot carry-over and give-up prompts. Each prompt logs one Yes or one No.
    /// </summary>
    public const string JACKPOT_CARRY_NO = "CarryOver_No";

    public const string JACKPOT_GIVE_YES = "GiveUp_Yes";

    public const string JACKPOT_GIVE_No = "GiveUp_No";
    public const string CoachMessage_TiggerGame1 = "Coach Message-Trigger Game 1";
    public const string HandSelection_LeftHandSelected = "Hand Selection-LEFT Hand Selected";
    public const string HandSelection_RightHandSelected = "Hand Selection-RIGHT Hand Selected";

    //PLAY_WITH_FRIENDS

    //Tapped on play with friends 
    public const string PWF_Play_With_Friends = "Tap on play with friends";
    //Play with Friends when user is not logged in with fb
    public const string PWF_Facebook_login_popup_On_Play_With_Friends = "Facebook promo popup on play with friends";
    //Friends screen
    public const string PWF_Friends_Screen = "Friends screen";
    //Inbox 
    public const string PWF_Inbox_Screen = "Inbox screen";
    //Invite Screen
    public const string PWF_Invite_Screen = "Invite screen";
    //Send and Request Screen
    public const string PWF_SendAndRequest_Screen = "Send and request screen";
    //In Friends screen tap on Send Or Request button
    public const string PWF_Gift_Button = "Tap on gift for particular user";
    //In Send or Request button Sent successful
    public const string PWF_Gift_Sent = "Gift sent for particular user";
    //In Send or Request button Sent Cancel
    public const string PWF_Gift_Cancel = "Gift cancel for particular user";
    //In Friends Screen tap on challenge 
    public const string PWF_Challenge = "Tap on challenge for particular user";
    //In Friends screen if following req is not pending then we have show button "Play Request"
    public const string PWF_PlayRequest = "Tap on play request";
    //In friends screen if play request is not pending then after setting bet amount we show play request preview/confirmation scene and user need to select Arena
    public const string PWF_PlayRequest_Arena_Selection = "Play request arena selection";
    //After selecting Arean we have show play request popup, if user tap on ok button we will treat it as play request sent
    public const string PWF_PlayRequest_Sent = "Play request sent";
    //If user tap on close button, then we will treat it as play request cancel
    public const string PWF_PlayRequest_Canceled = "Play request canceled";
    //From invite screen tap on Invite button
    public const string PWF_Invite_Button = "Tap on invite button";
    //From invite screen tap on invite button, we will show invite popup to send invites
    public const string PWF_Invite_Sent = "Invite sent";
    //If inivte sent close button is tapped, treat as Invite cancel
    public const string PWF_Invite_Cancel = "Invite cancel";
    //From SendAndRequest screen, user select friend, friends list are loaded tap on SendGift and next is ReqGIft Button
    public const string PWF_SendandRequest_Button = "Tap on send and request button";
    //Send gift success
    public const string PWF_SendandRequest_Sent = "Send and request gift successful";
    //Send gift cancel
    public const string PWF_SendandRequest_Cancelled = "Send and request gift cancelled";
    //From SendAndRequest screen, user select friend, friends list are loaded tap on CollectgiftAndSend and next is ReqGIft Button
    public const string PWF_CollectandSend_Button = "Tap on collect and send gift button";
    //Collect and send gift success
    public const string PWF_CollectandSend_Successful = "Collect and send gift successful";
    //Collect and send gift cancel
    public const string PWF_CollectandSend_Cancelled = "Collect and send gift cancelled";
    //From Inbox screen  tap on MESSAGES -> PLAY REQUEST -> VIEW, we will show play request
    public const string PWF_Play_Request_Shown = "Play request shown";
    //In Play request screen we will for ACCEPT button
    public const string PWF_Play_Request_Accepted = "Play request accepted";
    //In Play Request screen we will for CANCEL button
    public const string PWF_Play_Request_Rejected = "Play request rejected";
    //In Play Request if user press "ACCEPT" we will show Play Confirmation screen
    public const string PWF_Play_Confirmation_Shown = "Play confirmation shown";
    //In Play confirmation screen we will wait for button "PLAY" button
    public const string PWF_Play_Confirmation_Accepted = "Play confirmation accepted";
    //In Play confirmation screen we will wait for button "CANCEL" button
    public const string PWF_Play_Confirmation_Rejected = "Play confirmation rejected";
}
