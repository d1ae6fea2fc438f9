/*
 * Holds the game's fixed strings in one class: slash-separated paths grouped by folder prefix, tag
 * and key names, on-screen message text, single-character score symbols, and codes for platform,
 * game type and frame result. Most members are compile-time consts, so the compiler inlines their
 * literal values and they can serve as switch case labels. DEVICE_ID and the four notification
 * prompt texts are static fields instead, so they are read at runtime and any code can overwrite
 * them for the whole process. No logic runs here; a value matters only where other code compares
 * it or looks it up, and those matches are exact and case-sensitive.
 */
using UnityEngine;

public class StringConstant {

    public static string DEVICE_ID = string.Empty;
    //User
    public const string my_User_Id = "myUserId";

    //BowlingUI
    public const string Canvasscreen = "Canvas Screen";

    //Score Name
    public const string GutterBall = "Gutter\nBall";
    /// <summary>
    /// Score-name texts; GutterBall just above embeds a newline, so a label showing it breaks after
    /// "Gutter", while these values stay on one line.
    /// </summary>
    public const string Miss = "Miss";
    public const string Strike = "Strike";
    public const string Spare = "Spare";
    public const string OnePin = "1 Pin";
    public const string Game_Won_Message = "You won";
    /// <summary>
    /// Several messages here embed \n to force a line break where they are shown, e.g. this one
    /// puts "Opponent left" above "You won"; editing the text means placing the break by hand.
    /// </summary>
    public const string Game_Won_Opponent_Left = "Opponent left\nYou won";
    public const string Game_Lost_Message = "You lost";
    public const string Searching = "Searching...";
    /// <summary>
    /// Yes and No are one-letter strings, so a match needs exactly "Y" or "N" in upper case; "y" or
    /// "Yes" would not match.
    /// </summary>
    public const string Yes = "Y";
    public const string No = "N";
    public const string playerShotData = "playerShotData";

    //BowlingGame UIDds
    public const string Automatic_Transmission = "Automatic";
    public const string Mannual_Transmission = "Manual";
    public const string Your_Turn = "Your Turn\nTap To Play";
    /// <summary>
    /// Both of the user's turn banners share the first line "Your Turn" and differ only after the
    /// \n.
    /// </summary>
    public const string Your_Turn_Automode = "Your Turn\nAuto Mode";
    public const string Bots_Turn = "Bot's Turn";
    /// <summary>
    /// This holds different text from OpponentTurn near the end of the class, which is upper case
    /// and split over two lines, so the two are not interchangeable.
    /// </summary>
    public const string Opponent_Turn = "Opponent is playing";

    //Player Mesh References
    public const string PlayerNoBooster = "Player/Player - No Booster";
    /// <summary>
    /// Player entries come in four variants, No, Jump, Swing and Acceleration booster, and the
    /// bowling mesh group below repeats the same four under its own folder.
    /// </summary>
    public const string PlayerJumpBooster = "Player/Player - Jump Booster";
    public const string PlayerSwingBooster = "Player/Player - Swing Booster";
    public const string PlayerAccelerationBooster = "Player/Player - Acceleration Booster";

    //Avatar References
    public const string HomeAvatar_Male = "Avatar/HomeAvatar_Male";
    public const string HomeAvatar_Female = "Avatar/HomeAvatar_Female";
    /// <summary>
    /// Avatar paths share the "Avatar/" prefix; the numbered user avatars come in male and female
    /// pairs 1 and 2, plus one bot entry with no female counterpart.
    /// </summary>
    public const string Avatar_User_1 = "Avatar/Bowling Avatar 1";
    public const string Avatar_User_2 = "Avatar/Bowling Avatar 2";
    public const string Female_Avatar_User_1 = "Avatar/Female Bowling Avatar 1";
    public const string Female_Avatar_User_2 = "Avatar/Female Bowling Avatar 2";
    public const string Avatar_User_Bot = "Avatar/Bowling Avatar Bot";

    // Bowling Mesh
    public const string BowlingMesh_NoBooster = "PlayerMesh/Player Mesh No Booster";
    public const string BowlingMesh_JumpBooster = "PlayerMesh/Player Mesh Jump Booster";
    public const string BowlingMesh_SwingBooster = "PlayerMesh/Player Mesh Swing Booster";
    public const string BowlingMesh_AccelerationBooster = "PlayerMesh/Player Mesh Acceleration Booster";

    // Throw Mesh
    public const string ThrowMesh_User_1 = "ThrowMesh/Throw Mesh User 1";
    /// <summary>
    /// Throw meshes cover two user entries and three boosters, with no no-booster entry, unlike the
    /// player and bowling mesh groups above.
    /// </summary>
    public const string ThrowMesh_User_2 = "ThrowMesh/Throw Mesh User 2";
    public const string ThrowMesh_JumpBooster = "ThrowMesh/Throw Mesh Jump Booster";
    public const string ThrowMesh_SwingBooster = "ThrowMesh/Throw Mesh Swing Booster";
    public const string ThrowMesh_AccelerationBooster = "ThrowMesh/Throw Mesh Acceleration Booster";


    //Player Mesh Transforms Related Database
    public const string AI_Engine = "AI Engine/AI Engine";
    public const string AI_Algorithm = "AI Engine/AI Algorithm";
    /// <summary>
    /// The AI database paths pair Right and Left for Base, plain and Perfect; the extension set
    /// below repeats plain and Perfect with an identical last path segment, e.g. both Right values
    /// end in "AI Engine Database Set Right", so only the folder prefix tells the two sets apart.
    /// </summary>
    public const string AI_Engine_Database_Right_Base = "AI Engine/AI Engine Database Set Right Base";
    public const string AI_Engine_Database_Left_Base = "AI Engine/AI Engine Database Set Left Base";
    public const string AI_Engine_Database_Right = "AI Engine/AI Engine Database Set Right";
    public const string AI_Engine_Database_Left = "AI Engine/AI Engine Database Set Left";
    public const string AI_Engine_Database_Right_Perfect = "AI Engine/AI Engine Database Set Right Perfect";
    public const string AI_Engine_Database_Left_Perfect = "AI Engine/AI Engine Database Set Left Perfect";
    public const string AI_Engine_Database_Extension_Right = "AI Database Extension/AI Engine Database Set Right";
    public const string AI_Engine_Database_Extension_Left = "AI Database Extension/AI Engine Database Set Left";
    public const string AI_Engine_Database_Extension_Right_Perfect = "AI Database Extension/AI Engine Database Set Right Perfect";
    public const string AI_Engine_Database_Extension_Left_Perfect = "AI Database Extension/AI Engine Database Set Left Perfect";

    public const string Paris = "AI Database Extension/Paris";
    /// <summary>
    /// AI rule boards come in 3, 5, 7 and 10 versions, the same counts used by the Artificial
    /// Intelligence frame entries and the numbered GSRC recorders below.
    /// </summary>
    public const string AI_Rule_Board_3 = "AI Engine/AI Rule Board 3";
    public const string AI_Rule_Board_5 = "AI Engine/AI Rule Board 5";
    public const string AI_Rule_Board_7 = "AI Engine/AI Rule Board 7";
    public const string AI_Rule_Board_10 = "AI Engine/AI Rule Board 10";

    //AI Game State Recorder
    public const string Artificial_Intelligence = "AI/Artificial Intelligence";
    /// <summary>
    /// Besides the four numbered entries, this group has two unnumbered ones, the plain path and
    /// Blank.
    /// </summary>
    public const string Artificial_Intelligence_Blank = "AI/Artificial Intelligence Blank";
    public const string Artificial_Intelligence_Frame_3 = "AI/Artificial Intelligence Frame 3";
    public const string Artificial_Intelligence_Frame_5 = "AI/Artificial Intelligence Frame 5";
    public const string Artificial_Intelligence_Frame_7 = "AI/Artificial Intelligence Frame 7";
    public const string Artificial_Intelligence_Frame_10 = "AI/Artificial Intelligence Frame 10";

    //Rule Engine (Game Engine = Rule Engine)
    public const string Rule_Board_With_Frames_10 = "RuleEngine/Rule Board 10 Frames";
    /// <summary>
    /// Rule boards carry their frame count in the value itself; this is the only group in the class
    /// with a 1-frame entry, while the AI and recorder groups start at 3.
    /// </summary>
    public const string Rule_Board_With_Frames_7 = "RuleEngine/Rule Board 7 Frames";
    public const string Rule_Board_With_Frames_5 = "RuleEngine/Rule Board 5 Frames";
    public const string Rule_Board_With_Frames_3 = "RuleEngine/Rule Board 3 Frames";
    public const string Rule_Board_With_Frames_1 = "RuleEngine/Rule Board 1 Frames";

    //Game State Recorder (GSRC)
    public const string Game_State_Recorder_User = "GSRC/GSRC User";
    /// <summary>
    /// Recorders exist for user and opponent, each with one unnumbered path and 3, 5, 7 and 10
    /// variants; the user's unnumbered entry comes first and the opponent's last.
    /// </summary>
    public const string Game_State_Recorder_User_3 = "GSRC/GSRC User 3";
    public const string Game_State_Recorder_User_5 = "GSRC/GSRC User 5";
    public const string Game_State_Recorder_User_7 = "GSRC/GSRC User 7";
    public const string Game_State_Recorder_User_10 = "GSRC/GSRC User 10";
    public const string Game_State_Recorder_Opponent_3 = "GSRC/GSRC Opponent 3";
    public const string Game_State_Recorder_Opponent_5 = "GSRC/GSRC Opponent 5";
    public const string Game_State_Recorder_Opponent_7 = "GSRC/GSRC Opponent 7";
    public const string Game_State_Recorder_Opponent_10 = "GSRC/GSRC Opponent 10";
    public const string Game_State_Recorder_Opponent = "GSRC/GSRC Opponent";

    //PinSet
    public const string Pin_Set = "Environment/Pin Set";
    public const string Pin = "Environment/Pin";

    //Particles
    public const string Particle_Pin_Impact = "Particles/Pin Impact";
    /// <summary>
    /// Most particle names use spaces, but the diamond entry uses an underscore, so a lookup must
    /// use the value exactly as written.
    /// </summary>
    public const string Particle_Coin_Collection = "Particles/Coin Collection";
    public const string Particle_Diamond_Collection = "Particles/Diamond_Collection";
    public const string Particle_Pin_Disappear = "Particles/Pin Disappear";
    public const string Particle_Ball_Disappear = "Particles/Ball Disappear";

    //PinUI
    public const string Pin_No_Physics = "Environment/Pin No Physics";

    public const string Platform = "Environment/Platform";

    public const string Parent_Pin_Name = "ParentPin";

    //Network Connection
    public const string Network_Connection = "Network/SocketIO";
    public const string SearchCanvas = "Network/SearchCanvas";

    //Game Position (For Mesh Script)
    public const string Throw_Position = "Environment/Throw Position";

    //Music
    public const string Music_Background = "Music/Background Music";

    //Tag Name
    public const string Tag_PinCollider = "PinCollider";
    /// <summary>
    /// If these are used with Unity tag lookups, each value must match a tag defined in the project
    /// exactly, spaces and case included, such as "Arena Parent", or "Alley" for Tag_Platform.
    /// </summary>
    public const string Tag_Player = "Player";
    /// <summary>
    /// The group also holds slash-separated paths, Result_Spare, Result_Strike, Network_Manager,
    /// Game_Scene_Manager and NotificationPermissionPopUp, so being listed here does not make a
    /// value a tag.
    /// </summary>
    public const string Result_Spare = "Board/Result_Spare";
    public const string Result_Strike = "Board/Result_Strike";
    public const string Tag_Platform = "Alley";
    public const string Tag_Avatar = "Avatar";
    public const string Tag_Arena_Parent = "Arena Parent";
    public const string Tag_Player_Mesh_Parent = "PlayerMeshParent";
    public const string Tag_Player_Mesh = "PlayerMesh";
    public const string Tag_Avatar_Wall_Position = "Avatar Wall Position";
    public const string Tag_Pin = "Pin";
    public const string Tag_GoogleAnalytics = "GA";
    /// <summary>
    /// The three bonus tags repeat the last segment of the BonusObject paths near the end, e.g.
    /// "Bonus Positive" here and "Bonus/Bonus Positive" there.
    /// </summary>
    public const string Tag_Positive_Bounus = "Bonus Positive";
    public const string Tag_Negative_Bonus = "Bonus Negative";
    public const string Tag_Multiplier_Bonus = "Bonus Multiplier";
    public const string Tag_AI_Engine_Database = "AI Engine Database";
    public const string Tag_Loading = "Loading";
    /// <summary>
    /// Several tags have a path twin: Tag_Network_Manager is the bare "Network Manager" while
    /// Network_Manager adds "Network/", and the game scene manager and arena parent pairs follow
    /// the same pattern with "Environment/".
    /// </summary>
    public const string Tag_Network_Manager = "Network Manager";
    public const string Tag_Game_Scene_Manager = "Game Scene Manager";
    public const string Tag_Sound = "Sound";
    public const string Tag_leaderBoard = "Leaderboard";
    public const string Network_Manager = "Network/Network Manager";
    public const string Game_Scene_Manager = "Environment/Game Scene Manager";
    public const string NotificationPermissionPopUp = "Network/NotificationPermission";

    //Common
    public const string Null = "Null";
    public const string Blank = "";
    /// <summary>
    /// Initialize is one space character, so string.IsNullOrEmpty returns false for it while
    /// string.IsNullOrWhiteSpace returns true.
    /// </summary>
    public const string Initialize = " ";
    public const string Time_Out = "Time Out";
    public const string No_Time_Out = "No_Time Out";
    public const string Default_Ball = "DefaultBall";

    //Pin Set
    public const string Pin_Set_11_3 = "Environment/Pin Set 11_3"; 
    public const string Pin_Set_11_5 = "Environment/Pin Set 11_5"; 
    public const string Pin_Set_11_7 = "Environment/Pin Set 11_7";
    public const string Pin_Set_12_0 = "Environment/Pin Set 12_0"; 

    //Current Match Status
    public const string Current_Match_Status = "Environment/Current Match Status";

    //Throw Attribute Url
    public const string Throw_Attribute_Url = "http://throwdata.example/b/data";

    //UI
    //Custom Screen
    public const string PanelCustom = "UI/Panel - Custom UI";
    public const string PanelCustom_2 = "UI/Panel - Custom Balls";
    public const string LeaderBoardMainElements = "UI/LeaderboardElements";
    public const string LeaderBoardWeeklyElements = "UI/LastWeekLeaderBoardElements";
    public const string ChatButton = "UI/ChatButton";
    public const string ChatButtonAtResultScreen = "UI/ChatButtonAtResultScreen";
    public const string FBLoginNotice = "UI/FBLoginNoticePopUp";

    //Global References
    public const string SplashScreen = "UI/SplashScreen";
    /// <summary>
    /// Global references all sit under "UI/"; Sound here is "UI/Sound", while Tag_Sound is the bare
    /// word.
    /// </summary>
    public const string CanvasRoot = "UI/Canvas Root";
    public const string CanvasTandC = "UI/Canvas TC";
    public const string Sound = "UI/Sound";

    //Arena
    public const string Arena_Legacy = "UI/Arena Legacy";
    /// <summary>
    /// Arena screens use "UI/" but Arena_Parent uses "Environment/"; the gear canvas below,
    /// Canvas_Loading and LeaveWithOutPurchasePopUp use "UILocal/", so each prefix must be kept as
    /// written.
    /// </summary>
    public const string Arena_Modern = "UI/Arena Modern";
    public const string Arena_Parent = "Environment/Arena Parent";
    public const string canvasDashBoardProfile = "UI/Canvas DashBoardProfile";

    //Gear
    public const string CanvasGear = "UILocal/GEARScreenCanvas";

    //Game Play
    public const string CanvasGamePlay = "UI/Canvas GamePlay";

    //FTUE popUp
    public const string CanvasFTUE = "UI/Canvas FTUE";

    //ShopScreen
    public const string CanvasShopScreen = "UI/ShopScreenCanvas";
    public const string ShopScreen = "UI/ShopScreen";
    public const string BuyBallPanel = "UI/BuyBallPanel";
    public const string CurrencyPanel = "UI/CurrencyPanel";
    public const string PackPanel = "UI/PacksPanel";

    //Disable Interaction
    public const string Canvas_No_Interaction = "UI/Canvas No Interaction";

    //Ad PopUp
    public const string NoVideoAdPopUp = "UI/NoVideoAvailablePopUp";
    public const string VideoAdSeenPopUp = "UI/VideoSeenPopUp";

    //PopUps
    public const string StarterPack = "UI/StarterPack";
    public const string Countrypack = "UI/CountryPack";
    public const string CountrypackPopUp = "UI/CountryPackPopUp";
    public const string StarterPackPopUp = "UI/StarterPackPopUp";
    /// <summary>
    /// SevenDayRetention's value starts with a digit, "UI/7DayRetention", so search by value when
    /// tracing it.
    /// </summary>
    public const string SevenDayRetention = "UI/7DayRetention";
    public const string AchievementScreen = "UI/Achievements";
    public const string AchievementCompleteCard = "UI/CanvasAchievements";
    public const string HomeScreen = "UI/HomeScreen";
    public const string ArenaScreen = "UI/ArenaScreen";
    public const string ArenaScreenBG = "UI/ArenaScreenBG";
    public const string RivalFind = "UI/RivalFind";
    public const string LeaderBoard = "UI/Leaderboard";

    public const string BasicBallElements = "UI/BasicBallElements";
    public const string ProBallElements = "UI/ProBallElements";
    public const string MyBagElements = "UI/MyBallElements";
    public const string My_Bag_Elements_GamePlay = "UI/MyBallElements Gameplay";
    public const string My_Bag_GamePlay = "UI/My Bag GamePlay";

    /// <summary>
    /// These two are bare keys without a folder, unlike the UI paths on each side.
    /// </summary>
    public const string PreviousAssetBundle = "previousAssetBundle";
    public const string PreviousBuildVersion = "PreviousBuildVersion";

    public const string PlayerDetailsPopUp = "UI/ProfileDetailsPopUp";
    public const string PlayerDetailsScreen = "UI/ProfileDetailsScreen";

    //Toast
    public const string ConisPopUp = "UI/Conis PopUp";
    public const string DimondPopUp = "UI/Daimond PopUp";
    public const string BonusPopUp = "UI/Bonus PopUp";
    public const string SettingPopUp = "UI/Setting PopUp";
    public const string OutOfChargePopUp = "UI/OutOfChargePopUp";
    public const string RewardPopUp="UI/Reward PopUp";
    /// <summary>
    /// Game_Practice_Over is display text, not a path, although it sits among the popup paths.
    /// </summary>
    public const string Game_Practice_Over = "Practice over";
    public const string SufficiantMoney= "UI/SufficiantMoney";
    public const string levelPopUP="UI/CanvasLevelUp";
    public const string JackpotGivePopUp ="UI/JackpotGiveUpPopUp";
    public const string JackpotCarryPopUp ="UI/JackpotCarryPopUp";
    public const string JackpotInfoPopUp = "UI/JackpotInfoPopUp";
    public const string GameplayInfoToast = "UI/GameplayInfoToast";
    public const string JackpotInfoArenaToast = "UI/JackpotInfoArenaToast";
    public const string NotEnoughCD = "UI/NotEnoughCD";

    //GA V4
    public const string GAv4 = "Environment/GAv4";

    // Loading
    public const string Canvas_Loading = "UILocal/Canvas Loading";

    // FacebookLogin
    public const string LoginFB = "UI/LoginWithFB";

    //Ball Unlock
    public const string BallUnlockPopUp = "UI/BallUnlockPanel";

    //ArenaLevelComplete
    public const string ArenaCompletedPopUp = "UI/ArenaCompletedPopUp";

    //Ball ToolBar
    public const string Gameplay_Toast = "UI/Gameplay Toast";

    /// <summary>
    /// Basic and pro balls get parallel unlock elements here, and the purchase popups below also
    /// come in pro and basic versions.
    /// </summary>
    public const string Basic_Ball_Unlock_Element = "UI/BasicBallUnlockElement";
    public const string Pro_Ball_Unlock_Element = "UI/ProBallUnlockElement";
    public const string Panel_Ball_Tier = "UI/Panel Ball Tier";

    public const string Game_Custom_Progression = "UI/Panel - Custom Progression";

    public const string Pro_Ball_Element_Purchase_Popup = "UI/Pro Ball Element Purchase pop up";
    public const string Basic_Ball_Element_Purchase_Popup = "UI/Basic Ball Element Purchase pop up";
    public const string Custom_Ball_Popup = "UI/Custom Ball Popup";
    public const string QuitPopUp = "UI/QuitMatchPopUp";
    public const string LeaderBoardRewardPopUp = "UI/LeaderBoardRewardPopUp";
    public const string LeaderBoardInfoPopUp = "UI/LeaderBoardInfoPopUp";
    public const string LastWeekLeaderBoardPopUp = "UI/LastWeekLeaderBoardPopUp";

    public const string FacebookPromomPopUp = "UI/FacebookPopUp";
    public const string FacebookLoginAgainPopUp = "UI/FacebookLoginAgainPopUp";
    public const string FacebookLoginDone = "UI/FacebookLoginDonePopUp";

    //Play With Friend
    public const string PlayWithFriend = "UI/PlayWithFriend";
    /// <summary>
    /// The PWF group below repeats friend and invite elements under different paths, e.g.
    /// "UI/InviteFriendElement" here and "UI/PWFInviteFriendElement" there.
    /// </summary>
    public const string FriendElement = "UI/FriendElement";
    public const string InviteFriendElement = "UI/InviteFriendElement";

    //new UI
    public const string PWFMainPanel = "UI/PWFMainPanel";
    /// <summary>
    /// Several values differ from their field names, e.g. PWFFriendPanel holds
    /// "UI/PWFFriendsScreen", so search by value when tracing them.
    /// </summary>
    public const string PWFFriendPanel = "UI/PWFFriendsScreen";
    public const string PWFInboxScreen = "UI/PWFInboxScreen";
    public const string PWFInvitePanel = "UI/PWFInviteScreen";
    public const string PWFSendReqPanel = "UI/PWFSendRequestScreen";

    public const string PWFSendReqElement = "UI/PWFSendReqElement";
    public const string PWFInboxElement = "UI/PWFInboxElement";
    public const string PWFInviteFriendElement = "UI/PWFInviteFriendElement";
    public const string PWFPlayRequestPrefab = "UI/PWFPlayRequestPrefab";
    public const string PWFPlayConfirmationPrefab = "UI/PWFPlayConfirmationPrefab";
    public const string PWFOnlineFriendElement = "UI/PWFOnlinePlayerPanelElement";
    public const string PWFOfflineFriendElement = "UI/PWFOfflinePlayerPanelElement";
    
    public const string PWFCanvas = "UI/PWFCanvas";

    //Opponent SideMatch
    public const string askForRematch = "Let's play again";
    public const string userLeft = "User Left";
    public const string rejectForRematch= "Not Now";
    public const string winnerText = "WINNER";

    //BonusObject
    public const string BonusObject_Positive = "Bonus/Bonus Positive";
    public const string BonusObject_Negative = "Bonus/Bonus Negative";
    public const string BonusObject_Multiplier = "Bonus/Bonus Multiplier";

    //Mesh Symbols
    public const string TOPSymbol = "j_";
    /// <summary>
    /// Mesh symbols are short prefixes ending in an underscore; none of the five is a prefix of
    /// another, so if they are matched with a starts-with test, a name can match at most one.
    /// </summary>
    public const string BOTTOMSymbol = "sh_";
    public const string SHOESSymbol = "se_";
    public const string GenderSymbol = "f_";
    public const string SETSSymbol = "ha_";

    //UI Elements
    public const string GearSetIcon = "UI/GearSetIcon";
    public const string GearIcon = "UI/GearIcon";
    public const string ItemPurchasedPopUp = "UI/ItemPurchasePopUp";
    public const string LeaveWithOutPurchasePopUp = "UILocal/LeaveWithOutPurchase";

    //Game Id
    public const string gameID = "YOUR_GAME_ID";

    public const string avatarCustomizationDataFile = "avatarCustomizationDataFile";

    /// <summary>
    /// All six timer prefabs live under "DailyTimerPrefabs/", unlike the UI and particle paths.
    /// </summary>
    public const string dailyBonusPrefab = "DailyTimerPrefabs/DailyBonusCalculations";
    public const string credBonusPrefab = "DailyTimerPrefabs/CredBonusPrefab";
    public const string jackpotTimerPrefab = "DailyTimerPrefabs/JackpotTimerPrefab";
    public const string packsTimerPrefab = "DailyTimerPrefabs/PacksTimerPrefab";
    public const string getLatestServerTimePrefab = "DailyTimerPrefabs/GetLatestTimeFromServer";
    public const string cleaningMachineTimePrefab = "DailyTimerPrefabs/CleaningMachineTimerPrefab";

    public const string GameCompletedOnOpponentSide = "GameCompletedOnOpponentSide";

    //Particles
    public const string JackpotAnimation = "Particles/Jackpot_Animation";
    public const string PinResultEffects = "Particles/PinResultEffects";
    public const string XPLevelFilling = "Particles/XPLevelFilling";
    public const string XPLevelFulled = "Particles/XPLevelFulled"; 
    public const string LevelUpNumber = "Particles/LevelUpNumber";
    public const string LevelTitleUp =  "Particles/LevelTitleUp";

    /// <summary>
    /// Coin effects come in sets 1 to 3 for the rival, the result opponent and the result player,
    /// each a separate constant.
    /// </summary>
    public const string RivalCoins_set1 = "Particles/RivalCoins_set1";

    public const string RivalCoins_set2 = "Particles/RivalCoins_set2";

    public const string RivalCoins_set3 = "Particles/RivalCoins_set3";

    public const string RivalCoinsFlash = "Particles/RivalCoinsFlash";

    public const string RivalPotFlash = "Particles/RivalPotFlash";
    public const string CoinsAddingToJackpot = "Particles/CoinsAddingToJackpot";
    public const string ResultOpponentCoins_set1 = "Particles/ResultOpponentCoins_set1";
    public const string ResultOpponentCoins_set2 = "Particles/ResultOpponentCoins_set2";
    public const string ResultOpponentCoins_set3 = "Particles/ResultOpponentCoins_set3";

    public const string ResultPlayerCoins_set1 = "Particles/ResultPlayerCoins_set1";

    public const string ResultPlayerCoins_set2 = "Particles/ResultPlayerCoins_set2";

    public const string ResultPlayerCoins_set3 = "Particles/ResultPlayerCoins_set3";

    /// <summary>
    /// Jackpot and bonus effects come in player and opponent pairs, e.g. BonusScoreEffect and
    /// BonusScoreOppEffect.
    /// </summary>
    public const string ResultPlayerJackpot = "Particles/ResultPlayerJackpot";
    public const string ResultOpponentJackpot = "Particles/ResultOpponentJackpot";
    public const string BonusScoreEffect = "Particles/BonusScoreEffect";
    public const string BonusScoreOppEffect = "Particles/BonusScoreOppEffect";
    public const string PerfactGameEffact = "Particles/PerfactGameEffect";
    /// <summary>
    /// This value, "Particles/StarterPack", shares its last segment with the StarterPack UI path,
    /// so the folder is what separates them.
    /// </summary>
    public const string StarterPackCloseEffact = "Particles/StarterPack";

    /// <summary>
    /// Plain single-line messages, unlike the turn and frame messages that embed \n.
    /// </summary>
    public const string Opponent_Left_Message = "Your Opponent has Left the Game";
    public const string Wait_For_Opponent_Response = "Waiting for opponent";
    public const string Game_Aborted_Timeout = "Game aborted. Time out";

    //For Push Notifications
    public const string HourlyBonus_PushNotification = "HourlyBonus";
    /// <summary>
    /// Notification keys here and IDs just below match by theme: HourlyBonus, StarterPack and
    /// Jackpot each have one key and one ID.
    /// </summary>
    public const string StarterPack_PushNotification = "StarterPack";
    public const string Jackpot_PushNotification = "Jackpot";

    public const string Jackpot_PushNotificationID = "LOCAL_JACKPOT";
    public const string HourlyBonus_PushNotificationID = "LOCAL_HOURLY";
    public const string StarterPack_PushNotificationID = "LOCAL_STARTERPACK";
    /// <summary>
    /// The permission prompts are static fields, not consts, so code can change the text at
    /// runtime, and a change lasts for the rest of the process.
    /// </summary>
    public static string HourlyBonus_NotAllowed = "Do you want to get notified when Free Coins are Available?";
    public static string Jackpot_NotAllowed = "Do you want to get notified before Jackpot expire?";
    public static string StarterPack_NotAllowed = "Do you want to get notified before the League Bowler pack expire?";

    /// <summary>
    /// LastWeek_NotAllowed has no matching notification key or ID in this class, unlike the three
    /// prompts above.
    /// </summary>
    public static string LastWeek_NotAllowed = "Would you like to be notified about your tournament rank?";
    //Fyber InApp
    public const string APP_ID = "YOUR_FYBER_APP_ID";
    public const string FYBER_SECURITY_TOKEN = "YOUR_FYBER_SECURITY_TOKEN";
    public const string APP_ID_ANDROID = "YOUR_FYBER_APP_ID_ANDROID";
    public const string FYBER_SECURITY_TOKEN_ANDROID = "YOUR_FYBER_SECURITY_TOKEN_ANDROID";
    /// <summary>
    /// Avatar state names come in Left and Right pairs, GamePlayIdle, Home, Happy, Sad and Tie, and
    /// each value equals its field name.
    /// </summary>
    public const string GamePlayIdleLeft = "GamePlayIdleLeft";
    public const string GamePlayIdleRight = "GamePlayIdleRight";
    public const string HomeAvatarLeft = "HomeAvatarLeft";
    public const string HappyAvatarLeft = "HappyAvatarLeft";
    public const string SadAvatarLeft = "SadAvatarLeft";
    public const string TieAvatarLeft = "TieAvatarLeft";
    public const string HomeAvatarRight = "HomeAvatarRight";
    public const string HappyAvatarRight = "HappyAvatarRight";
    public const string SadAvatarRight = "SadAvatarRight";
    public const string TieAvatarRight = "TieAvatarRight";

    //Social
    public const string user_First_Name = "first_name";
    /// <summary>
    /// Both keys are lowercase, and user_Full_Name holds just "name", so field and value names
    /// differ.
    /// </summary>
    public const string user_Full_Name = "name";

    //UI
    public const char Strike_Symbol = 'X';
    /// <summary>
    /// These and Strike_Symbol above are char constants, not strings, so compare them with chars or
    /// convert first; a digit symbol such as Nine_Symbol is the character '9', code 57, so its
    /// number is '9' - '0' = 9.
    /// </summary>
    public const char Spare_Symbol = '/';
    public const char Nine_Symbol = '9';
    public const char Eight_Symbol = '8';
    public const char Seven_Symbol = '7';
    public const char Six_Symbol = '6';
    public const char LessThanFive_Symbol = '*';
    /// <summary>
    /// All eight symbols, 'X', '/', '9' to '6', '*' and 'L', are distinct, so a switch over them
    /// has no clashing cases.
    /// </summary>
    public const char Last_Frame_Symbol = 'L';

    // Device
    public const string Android = "Android";
    /// <summary>
    /// Platform names are exact strings; "IOS" is all upper case, so a comparison with "iOS" would
    /// not match.
    /// </summary>
    public const string IOS = "IOS";
    public const string UNITY = "UNITY";

    //GameType
    public const string Match_Play = "M";
    /// <summary>
    /// Game type codes are single letters, so compare with the constant rather than a word;
    /// "Classic" would not equal "C".
    /// </summary>
    public const string Classic = "C";

    //Result String
    public const string Frame_Result_Won = "Frame Won";
    /// <summary>
    /// All four frame results begin with "Frame ", so a check on that prefix alone cannot tell them
    /// apart.
    /// </summary>
    public const string Frame_Result_Lost = "Frame Lost";
    public const string Frame_Result_Tie = "Frame Tied";
    public const string Frame_Result_No_Result = "Frame No Result";

    public const string YourTurn = "YOUR TURN";
    public const string OpponentTurn = "OPPONENT'S \nTURN";

    public const string YouWonFrameMessage = "YOU WON\nTHIS FRAME!";
    public const string OpponentWonFrameMessage = "OPPONENT WON\nTHIS FRAME!";
    public const string TieFrameMessage = "TIED";
    /// <summary>
    /// TieFrameMessage is a single word, while SuperShotMessage breaks after "GOING TO".
    /// </summary>
    public const string TieTurnMessage = "2nd SHOT COMING UP!";
    public const string SuperShotMessage = "GOING TO\nSUPER SHOT!";

    /// <summary>
    /// WonThisFrame equals YouWonFrameMessage without its leading "YOU ".
    /// </summary>
    public const string WonThisFrame = "WON\nTHIS FRAME!";
}
