// Stand-in for the game's prefabs under Resources that the start chain and the home screen's side screens load
// (leaderboard, seven-day bonus, achievements, the claims' collect particles, profile, Facebook and play-with-friends
// pop-ups, daily timers, home avatars, sockets): built in code, the fewest objects and game components that the code needs.
using System.Linq;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterLeaderboardPrefabs()
        {
            Resources.Register("DailyTimerPrefabs/GetLatestTimeFromServer", () => Add<FindLatestServerTime>("GetLatestTimeFromServer").gameObject);
            Resources.Register("DailyTimerPrefabs/CredBonusPrefab", () => Add<CredBonusCalculations>("CredBonusPrefab").gameObject);
            Resources.Register("DailyTimerPrefabs/JackpotTimerPrefab", () => Add<JackpotManager>("JackpotTimerPrefab").gameObject);
            Resources.Register("DailyTimerPrefabs/PacksTimerPrefab", () => Add<PacksTimer>("PacksTimerPrefab").gameObject);
            Resources.Register("DailyTimerPrefabs/CleaningMachineTimerPrefab", () => Add<CleaningMachineTimer>("CleaningMachineTimerPrefab").gameObject);
            Resources.Register("Network/SocketIO", SocketIO);
            Resources.Register("Environment/GAv4", () => { var ga = Add<GoogleAnalyticsV4>("GAv4"); ga.tag = "GA"; return ga.gameObject; });
            Resources.Register("UI/Leaderboard", Leaderboard);
            Resources.Register("UI/LeaderboardElements", () => LeaderboardElement("LeaderboardElements").gameObject);
            Resources.Register("UI/LastWeekLeaderBoardElements", () => LeaderboardElement("LastWeekLeaderBoardElements").gameObject);
            Resources.Register("UI/LastWeekLeaderBoardPopUp", LastWeekLeaderBoardPopUp);
            Resources.Register("UI/LeaderBoardInfoPopUp", () => Add<LeaderBoardInfoPopUP>("LeaderBoardInfoPopUp").gameObject);
            Resources.Register("UI/7DayRetention", SevenDayRetention);
            Resources.Register("UI/Achievements", Achievements);
            Resources.Register("Particles/Coin Collection", () => CollectParticle("Coin Collection"));
            Resources.Register("Particles/Diamond_Collection", () => CollectParticle("Diamond_Collection"));
            Resources.Register("UI/ProfileDetailsPopUp", () => Add<ProfileDetails>("ProfileDetailsPopUp").gameObject);
            Resources.Register("UI/FacebookPopUp", () => Add<FacebookPromoPopUp>("FacebookPopUp").gameObject);
            Resources.Register("UI/LoginWithFB", () => Add<LoginWithFB>("LoginWithFB").gameObject);
            Resources.Register("UI/QuitMatchPopUp", () => Add<QuitPopUp>("QuitMatchPopUp").gameObject);
            Resources.Register("UI/JackpotInfoPopUp", () => Add<JackpotInfoPopup>("JackpotInfoPopUp").gameObject);
            Resources.Register("UI/JackpotGiveUpPopUp", () => Add<JackpotGiveUpPopUp>("JackpotGiveUpPopUp").gameObject);
            Resources.Register("UI/JackpotCarryPopUp", () => Add<JackpotCarryPopup>("JackpotCarryPopUp").gameObject);
            Resources.Register("UI/ItemPurchasePopUp", () => Add<Com.Quavovel.Bowling.Gear.PurchaseGearitemPopUP>("ItemPurchasePopUp").gameObject);
            Resources.Register(StringConstant.PWFMainPanel, PWFMainPanel);
            Resources.Register("UI/PWFOnlinePlayerPanelElement", () => PWFElement<PWFOnlinePlayerPanelElement>("PWFOnlinePlayerPanelElement"));
            Resources.Register("UI/PWFOfflinePlayerPanelElement", () => PWFElement<PWFOfflinePlayerPanelElement>("PWFOfflinePlayerPanelElement"));
            Resources.Register("UI/PWFInboxElement", () => PWFElement<PWFInboxElement>("PWFInboxElement").AddComponent<Button>().gameObject);
            Resources.Register("UI/PWFSendReqElement", () => PWFElement<PWFSendReqElement>("PWFSendReqElement").AddComponent<Button>().gameObject);
            Resources.Register("UI/PWFInviteFriendElement", () => PWFElement<PWFInviteElement>("PWFInviteFriendElement"));
            Resources.Register(StringConstant.PWFPlayRequestPrefab, () => PWFToast("PWFPlayRequestPrefab", FBToastCanvas.Instance.AcceptCurrentRequest, FBToastCanvas.Instance.RejectCurrentRequest));
            Resources.Register(StringConstant.PWFPlayConfirmationPrefab, () => PWFToast("PWFPlayConfirmationPrefab", FBToastCanvas.Instance.AcceptCurrentConfirmation, FBToastCanvas.Instance.RejectCurrentConfirmation));
            Resources.Register(StringConstant.HomeAvatar_Male, () => HomeAvatar("HomeAvatar_Male", GenderType.MALE));
            Resources.Register(StringConstant.HomeAvatar_Female, () => HomeAvatar("HomeAvatar_Female", GenderType.FEMALE));
        }

        // SocketManager finds "SocketIO(Clone)" and takes both connections from it.
        static GameObject SocketIO()
        {
            var go = new GameObject("SocketIO");
            Add<PublicServerSocket>(go);
            Add<OnlineMonitorSocket>(go);
            return go;
        }

        // A row of the leaderboard (also its player's own row): its bar image, child 0 (the rank badge), and the row as
        // the button that shows its player.
        static LeaderboardDetails LeaderboardElement(string name, Transform parent = null)
        {
            var row = Add<LeaderboardDetails>(name);
            if (parent != null) row.transform.SetParent(parent, false);
            Add<Image>(row.gameObject);
            Add<Button>(row.gameObject).onClick.AddPersistentListener(row.ShowClickedUserProfile);
            Add<Transform>("Badge", row.transform);
            return row;
        }

        // A tab button (it hands itself to LeaderBoradUI.OnButtonsClick): the screen lights its child 2 and picks the
        // board by the button's name.
        static Button TabButton(string name, Transform parent)
        {
            var button = Add<Button>(name, parent);
            button.onClick.AddPersistentListener(parent.GetComponent<LeaderBoradUI>().OnButtonsClick, button);
            for (int i = 0; i < 3; i++) Add<Transform>(i == 2 ? "Selected" : "Child " + i, button.transform);
            return button;
        }

        static GameObject Leaderboard()
        {
            var board = Add<LeaderBoradUI>("Leaderboard");
            var t = board.transform;
            board.leagueButton = TabButton("Leagues", t);
            board.friendsbtn = TabButton("Friends", t);
            TabButton("Country", t);
            TabButton("World", t);
            board.championShipbtn = TabButton("Playoffes", t);
            board.selected = new GameObject[0];     // the tabs' highlights: none here
            board.infoBtn = Add<Button>("Info", Add<Button>("Info Frame", t).transform);
            board.weeklybtn = Add<Transform>("Weekly", t);
            Add<Text>("Label", board.weeklybtn);
            board.notPartOfText = Add<Text>("Not Part Of", t).transform;
            board.scorllContent = Add<Transform>("Content", t).gameObject;
            board.userPrefabProfile = LeaderboardElement("User Row", t);
            board.prizeTab = Enumerable.Range(0, 4).Select(i => Add<PrizeTab>("Prize " + (i + 1), t)).ToArray();
            board.coin = new Sprite[4];
            board.diamond = new Sprite[4];
            return board.gameObject;
        }

        // LeaderBoradUI follows contentParent up to the scroll view: Scroll View / Viewport / Content.
        static GameObject LastWeekLeaderBoardPopUp()
        {
            var popUp = Add<LastWeekLeaderBoardPopUp>("LastWeekLeaderBoardPopUp");
            var scroll = Add<ScrollRect>("Scroll View", popUp.transform);
            popUp.contentParent = Add<Transform>("Content", Add<Transform>("Viewport", scroll.transform));
            popUp.userPrefabProfile = LeaderboardElement("User Row", popUp.transform);
            return popUp.gameObject;
        }

        // The manager lives on the pop-up with its zone: it hides or destroys its own object.
        static GameObject SevenDayRetention()
        {
            var manager = Add<SevenDayRetentionManager>("7DayRetention");
            var zone = Add<SevenDayRetentionZone>(manager.gameObject);
            manager.myZone = zone;
            zone.sevenDayObjects = Enumerable.Range(0, 7).Select(i =>
            {
                var day = Add<SevenDayPrefab>("Day " + (i + 1), manager.transform);
                Add<Image>(day.gameObject);
                Add<Button>(day.gameObject);
                return day.gameObject;
            }).ToArray();
            return manager.gameObject;
        }

        // A claim's flying coins or diamonds: ParticlesController places its first child at the claim and its last at the bar.
        static GameObject CollectParticle(string name)
        {
            var particle = new GameObject(name);
            Add<Transform>("From", particle.transform);
            Add<Transform>("To", particle.transform);
            return particle;
        }

        static GameObject Achievements()
        {
            var go = new GameObject("Achievements");
            var zone = Add<AchievementUIZone>(go);
            var manager = Add<AchievementUIManager>(go);
            int rows = 4;   // the achievements of BowlingData/AchievementData
            zone.progressText = Enumerable.Range(0, rows).Select(i => Add<Text>("Progress " + (i + 1), go.transform)).ToArray();
            zone.starText = Enumerable.Range(0, rows).Select(i => Add<Text>("Stars " + (i + 1), go.transform)).ToArray();
            zone.claimButton = Enumerable.Range(0, rows).Select(i => Add<Button>("Claim " + (i + 1), go.transform)).ToArray();
            for (int i = 0; i < rows; i++) zone.claimButton[i].onClick.AddPersistentListener(manager.OnClaimButton, i);
            return go;
        }

        // Play with friends: a panel per tab, each with its list's container and its send button's label.
        static GameObject PWFMainPanel()
        {
            var main = Add<PWFMainPanel>("PWFMainPanel");
            main.friendsPanel = PWFPanel<PWFFriendPanel>("Friends", main.transform);
            main.inboxPanel = PWFPanel<PWFInboxPanel>("Inbox", main.transform);
            main.sendReqPanel = PWFPanel<PWFSendReqPanel>("Send Request", main.transform);
            main.invitePanel = PWFPanel<PWFInvitePanel>("Invite", main.transform);
            return main.gameObject;
        }

        static Transform PWFPanel<T>(string name, Transform parent) where T : PWFDataModel
        {
            var panel = Add<T>(name, parent);
            panel.container = Add<Transform>("Container", panel.transform);
            panel.sendButon = Add<Button>("Send", panel.transform);
            Add<Text>("Label", panel.sendButon.transform);
            return panel.transform;
        }

        // A friend row: its contents (child 0: picture, name) that the scroll optimizer shows while in view, and its
        // "sent"/"collected" label, hidden until then; send-request and inbox rows are also buttons.
        static GameObject PWFElement<T>(string name) where T : PWFDataModel
        {
            var row = Add<T>(name);
            var contents = Add<Transform>("Contents", row.transform);
            contents.SetAsFirstSibling();
            Add<Transform>("Picture", contents);
            row.playerName = Add<Text>("Name", contents);
            row.invitedText = Add<Text>("Sent", row.transform);
            row.invitedText.gameObject.SetActive(false);
            Add<ScrollElementOptimizer>(row.gameObject).childObject = contents.gameObject;
            return row.gameObject;
        }

        // A friend's play request or his accept of mine: FBToastCanvas writes the message into its text; its buttons call
        // the canvas's accept and reject.
        static GameObject PWFToast(string name, UnityEngine.Events.UnityAction accept, UnityEngine.Events.UnityAction reject)
        {
            var toast = new GameObject(name);
            Add<Text>("Message", toast.transform);
            Add<Button>("Accept", toast.transform).onClick.AddPersistentListener(accept);
            Add<Button>("Reject", toast.transform).onClick.AddPersistentListener(reject);
            return toast;
        }

        // The home screen's 3D avatar: the controllers AvatarUIController switches, its two balls, its animator, its meshes.
        // The opponent's texture and effect controllers are off until the rival screens turn them on.
        static GameObject HomeAvatar(string name, GenderType gender)
        {
            var avatar = new GameObject(name);
            var texture = Add<AvatarTextureController>(avatar);
            texture.typeOfGender = gender;
            var opponentTexture = Add<OppAvatarTextureController>(avatar);
            opponentTexture.enabled = false;
            texture._hairMesh = opponentTexture._hairmesh = Parts(avatar.transform, "Hair", 3);
            texture._pantsMesh = opponentTexture._pantsMesh = Parts(avatar.transform, "Pants", 3);
            texture._shoesMesh = opponentTexture._shoemesh = Parts(avatar.transform, "Shoes", 2);
            texture._tshirtMesh = opponentTexture._Tshirtmesh = Parts(avatar.transform, "Top", 2);
            Add<AvatarEffectController>(avatar).enabled = false;
            Add<AvatarRotation>(avatar);
            Add<Animator>(avatar);
            var hand = Add<AvatarHand>(avatar);
            hand.avatarLeftBall = Add<Transform>("Left Ball", avatar.transform).gameObject;
            hand.avtarRightBall = Add<Transform>("Right Ball", avatar.transform).gameObject;
            return avatar;
        }

        // The avatar's alternative meshes of one kind, which the texture controllers switch by index.
        static Transform[] Parts(Transform parent, string name, int count)
        {
            return Enumerable.Range(1, count).Select(i => Add<Transform>(name + " " + i, parent)).ToArray();
        }
    }
}
