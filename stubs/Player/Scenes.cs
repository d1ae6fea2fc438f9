// Stand-in for the game's Unity scenes and prefabs: what each holds, built in code (the host's scene table).
// Only the game's components and the references between them that the code doesn't find itself; engine-typed fields
// are filled with blank placeholders by the engine stand-in.
using System;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Data;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Network;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using AI = Com.Quavovel.Bowling.AIEngine;

namespace Player
{
    public static partial class Scenes
    {
        public const string Start = GameSceneManager.SplashScene;

        public static void Register()
        {
            SceneManager.Register(Start, Splash);
            SceneManager.Register(GameSceneManager.GamePlayScene, GamePlay);
            Resources.Register("UI/ArenaScreen", ArenaScreen);
            Resources.Register("UI/Arena Legacy", () => ArenaCard("Arena Legacy"));
            Resources.Register("UI/Arena Modern", () => ArenaCard("Arena Modern"));
            RegisterShopPrefabs();
            RegisterLeaderboardPrefabs();
            RegisterMatchPrefabs();
            RegisterGearPrefabs();
            RegisterTutorialPrefabs();
            RegisterResultPrefabs();
        }

        static partial void RegisterShopPrefabs();
        static partial void RegisterLeaderboardPrefabs();
        static partial void RegisterMatchPrefabs();
        static partial void RegisterGearPrefabs();
        static partial void RegisterTutorialPrefabs();
        static partial void RegisterResultPrefabs();
        static partial void AddSettings(HomeScreen home);

        static GameObject ArenaScreen()
        {
            var arena = Add<ArenaManager>("ArenaScreen");
            Add<Transform>("Contents", arena.transform);
            arena.arenaUICamera = CameraChild(arena.gameObject, "Arena UI Camera");
            arena.sliderManager = Add<SliderManager>("Slider Manager", arena.transform);
            arena.sliderManager.arenaBgController = Add<ArenaBgController>("Arena Bg", arena.transform);
            return arena.gameObject;
        }

        // An arena card: the card is its button, wired in the prefab to its OnSelectedAreana; its jackpot info button.
        static GameObject ArenaCard(string name)
        {
            var card = Add<ArenaDataUpdate>(name);
            Add<Button>(card.gameObject).onClick.AddPersistentListener(card.OnSelectedAreana);
            Add<Button>("JackpotInfoButton", card.transform).onClick.AddPersistentListener(card.JackpotInfoButton);
            return card.gameObject;
        }

        static T Add<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
        static T Add<T>(GameObject owner) where T : Component { return owner.AddComponent<T>(); }
        static T Add<T>(string name, Transform parent) where T : Component
        {
            var c = Add<T>(name);
            c.transform.SetParent(parent, false);
            return c;
        }

        static void Splash()
        {
            Add<SplashTransition>("Splash Transition");
            Add<GameReadyController>("Game Ready Controller");
            Add<AIEngineDatabaseController>("AI Engine Database Controller");   // makes the AI sets once the bundles are in
            Add<GameSceneManager>("Game Scene Manager");
            Add<QuavovelAdmin>("Quavovel Admin");
            Add<LocalDatabase>("Local Database");
            Add<NetworkManager>("Network Manager");
            Add<CanvasBowlingChamp>("Canvas Bowling Champ");
            Add<LoadingScreen>("Loading Screen");
            Add<DailyBonusPrefabScript>("Daily Bonus");
        }

        static Camera CameraChild(GameObject parent, string name = "UICamera")
        {
            return Add<Camera>(name, parent.transform);
        }

        static GameObject BowlingAvatar(string name, ThrowPosition.UserType user, BowlingAvatar.Gender gender)
        {
            var avatar = Add<BowlingAvatar>(name);
            avatar.startingPosition = new Vector3(0, 0, -3);     // on the approach, before the oil's end (z -0.45: LocalDatabase)
            avatar.userType = user;
            avatar.gender = gender;
            avatar.avatarScript = Add<Com.Quavovel.Bowling.Gameplay.Avatar>("Avatar", avatar.transform);
            avatar.avatarScript.bowlingAvatarScript = avatar;
            avatar.AvatarObject = avatar.avatarScript.gameObject;
            avatar.shotDirectionIndicatorScript = Add<ShotDirectionIndicator>("Shot Direction Indicator", avatar.transform);
            avatar.shotDirectionIndicator = avatar.shotDirectionIndicatorScript.gameObject;
            avatar.leftHandBall = HandBall("Left Hand Ball", avatar.transform, user);
            avatar.rightHandBall = HandBall("Right Hand Ball", avatar.transform, user);
            return avatar.gameObject;
        }

        // The ball in the avatar's hand: where the ball is thrown from.
        static GameObject HandBall(string name, Transform avatar, ThrowPosition.UserType user)
        {
            var ball = Add<ThrowPosition>(name, avatar);
            ball.userType = user;
            return ball.gameObject;
        }

        static void GamePlay()
        {
            Add<ClassReferencesGamePlayModel>("Class References GamePlay");
            Add<ClassReferencesUIModel>("Class References UI");
            Add<MyBag>("My Bag");
            Add<ClassReferencesData>("Class References Data").leaderBoardObj = null;
            Add<IAPManager>("IAP Manager");
            Add<ParticlesController>("Particles Controller");
            Add<MyStats>("My Stats");
            Add<RivalProfile>("Rival Profile");
            Add<SoundController>("Sound Controller");
            Add<ApplicationManager>("Application Manager");
            Add<EventManager>("Event Manager");
            if (GameObject.FindGameObjectWithTag("Arena Parent") == null)   // made once: it outlives the reloads, the arena screen under it
                GameObject.DontDestroyOnLoad(new GameObject("Arena Parent") { tag = "Arena Parent" });
            Add<GameController>("Game Controller").totalNumberOfChance = 2;     // two throws a frame
            Add<AIAlgorithm>("AI Algorithm");
            Add<AIAlgorithmModern>("AI Algorithm Modern");
            Add<AI.AIEngineDataController>("AI Engine Data Controller");
            Add<BotQuitAlgorithm>("Bot Quit Algorithm");
            Add<GameView>("Game View");
            Add<RuleEngineController>("Rule Engine Controller");
            Add<ServerDatabase>("Server Database");
            Add<PlatformEnvironment>("Platform Environment");
            Add<Platform>("Platform");
            Lane();
            var references = Add<ObjectReferencesController>("Object References");
            references.maleAvatar_User_1 = BowlingAvatar("Male Avatar 1", ThrowPosition.UserType.User_1, Com.Quavovel.Bowling.Gameplay.BowlingAvatar.Gender.MALE);
            references.femaleAvatar_User_1 = BowlingAvatar("Female Avatar 1", ThrowPosition.UserType.User_1, Com.Quavovel.Bowling.Gameplay.BowlingAvatar.Gender.FEMALE);
            references.maleAvatar_User_2 = BowlingAvatar("Male Avatar 2", ThrowPosition.UserType.User_2, Com.Quavovel.Bowling.Gameplay.BowlingAvatar.Gender.MALE);
            references.femaleAvatar_User_2 = BowlingAvatar("Female Avatar 2", ThrowPosition.UserType.User_2, Com.Quavovel.Bowling.Gameplay.BowlingAvatar.Gender.FEMALE);
            CameraChild(Add<CanvasScreen>("Canvas Screen").gameObject);

            var uiModel = Add<UIModel>("UI Model");
            uiModel.canvasPopUp = new GameObject("Canvas PopUp");
            CameraChild(uiModel.canvasPopUp);
            uiModel.model3DGUICamera = Add<Camera>("3D GUI Camera").gameObject;

            var bar = Add<DashboardProfile>("Dashboard Profile");
            bar.DashBoard = bar.gameObject;
            bar.UICamera = CameraChild(bar.gameObject).gameObject;
            var avatarUI = Add<AvatarUIController>("Avatar UI Controller");
            foreach (var arena in Resources.Load<ArenaData>("BowlingData/ArenaData").arenaField)
                avatarUI.myArenaField.Add(new AvatarUIController.MyArenaField { arenaCategory = arena.arenaCategory });
            Add<BallCustom>("Ball Custom");
            Add<BallUpgradeController>("Ball Upgrade Controller");
            Add<SevenDayRetentionManager>("Seven Day Retention");
            Add<FBManager>("FB Manager").pwfScreen = null;
            Add<FBHandler>("FB Handler");
            Add<FBTracker>("FB Tracker");
            var home = Add<HomeScreen>("Home Screen");
            home.numberOfInboxNotifications.transform.SetParent(Add<Transform>("Inbox Badge", home.transform), false);
            home.avatarIcon_Ticker.transform.SetParent(Add<Transform>("Avatar Badge", home.transform), false);
            home.achievementIcon_Ticker.transform.SetParent(Add<Transform>("Achievement Badge", home.transform), false);
            AddSettings(home);
            var credBonus = Add<CredBonusManager>("Cred Bonus Manager");
            Add<Image>(credBonus.collectCoinButton.gameObject);
            credBonus.collectCoinButton.onClick.AddPersistentListener(credBonus.OnOKOrClaimClick);
            Add<Image>(credBonus.freeCoinButtonOnHomeScreen);
            Add<Button>(credBonus.freeCoinButtonOnHomeScreen).onClick.AddPersistentListener(credBonus.OnCredBoostClick);
            Add<CheckShopNotification>("Check Shop Notification");
            var uiModelNew = Add<UIModelNew>("UI Model New");
            uiModelNew.homeScreen = home.gameObject;
            uiModelNew.resultScreen = Add<GameResult>("Result Screen").gameObject;
            var resultChat = Add<ChatFromResult>("Chat From Result", uiModelNew.resultScreen.transform);
            resultChat.chatOffTime = 3f;
            resultChat.playerChatText.transform.SetParent(resultChat.playerChatPopUp.transform, false);
            resultChat.oppChatText.transform.SetParent(resultChat.oppChatPopUp.transform, false);
            uiModelNew.practiceModeScreen = Add<PracticeMode>("Practice Mode Screen").gameObject;
            Add<UIView>("UI View");
            Add<UIController>("UI Controller");
            Add<InputController>(Add<InputManager>("Input Manager").gameObject);
            Add<Gesture>("Gesture");


            Add<ServerDataController>("Server Data Controller");
            Add<MultiplayerHandler>("Multiplayer Handler");
        }
    }
}
