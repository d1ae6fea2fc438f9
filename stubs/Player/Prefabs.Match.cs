// Stand-in for the game's prefabs under Resources that a match loads (the rule boards, the game-state recorders, the
// ball and its mesh, the bot and its AI engine, the match status, the game-play canvas and its chat): built in code,
// the fewest objects and game components that the code needs.
using System.Collections.Generic;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.GameStateRecorder;
using UnityEngine;
using AI = Com.Quavovel.Bowling.AIEngine;

namespace Player
{
    public static partial class Scenes
    {
        static partial void RegisterMatchPrefabs()
        {
            foreach (int frames in new[] { 1, 3, 5, 7, 10 })
            {
                int n = frames;
                Resources.Register("RuleEngine/Rule Board " + n + " Frames", () => RuleBoard(n));
            }
            Resources.Register("UI/Canvas GamePlay", CanvasGamePlay);
            foreach (int frames in new[] { 3, 5, 7, 10 })
            {
                int n = frames;
                Resources.Register("GSRC/GSRC User " + n, () => RecorderForUser(n));
                Resources.Register("GSRC/GSRC Opponent " + n, () => RecorderForOpponent(n));
                Resources.Register("AI/Artificial Intelligence Frame " + n, () => ArtificialIntelligence(n));
                Resources.Register("AI Engine/AI Rule Board " + n, () => AIRuleBoard(n));
            }
            Resources.Register("AI Engine/AI Engine", AIEngine);
            // The AI bundle's six sets, which AIEngineDatabaseController.GenerateAISet loads (the bundle's assets come from Resources).
            foreach (var set in new[] { (AI.AIEngineDatabase.DatabaseType.Base_Game, " Base"), (AI.AIEngineDatabase.DatabaseType.Normal_Game, ""), (AI.AIEngineDatabase.DatabaseType.Perfect_Game, " Perfect") })
                foreach (var hand in new[] { PlayerStats.HandType.Right, PlayerStats.HandType.Left })
                    Resources.Register("AI Engine Database Set " + hand + set.Item2, () => AIEngineDatabase(set.Item1, hand));
            Resources.Register("UI/ChatButton", ChatButton);
            Resources.Register("Environment/Current Match Status", CurrentMatchStatus);
            Resources.Register("Bonus/Bonus Positive", BonusPositive);
        }

        // The match's status: for an online match, what was asked for and told of each turn (ten frames, three turns).
        static GameObject CurrentMatchStatus()
        {
            var status = Add<CurrentMatchStatus>("Current Match Status");
            Add<BallChargeDetectorForUser>(status.gameObject);      // the match's balls, each charged once a match
            status.frameStatus = new CurrentMatchStatus.FrameStatus[10];
            status.frameStatusForDataSent = new CurrentMatchStatus.FrameStatusForDataSent[10];
            for (int f = 0; f < 10; f++)
            {
                status.frameStatus[f] = new CurrentMatchStatus.FrameStatus { turnStatus = new CurrentMatchStatus.TurnStatus[3] };
                status.frameStatusForDataSent[f] = new CurrentMatchStatus.FrameStatusForDataSent { turnStatus = new CurrentMatchStatus.TurnStatusForDataSent[3] };
                for (int t = 0; t < 3; t++)
                {
                    status.frameStatus[f].turnStatus[t] = new CurrentMatchStatus.TurnStatus();
                    status.frameStatusForDataSent[f].turnStatus[t] = new CurrentMatchStatus.TurnStatusForDataSent();
                }
            }
            return status.gameObject;
        }

        // The lane in the game-play scene: the ball ("Player"), its mesh and follower, the pin set with its ten pins and
        // their stands, and the pit ("Dead") whose trigger ends a shot. Host reports: `trigger exit PinStand_N PinCollider_N`
        // (pin N leaves its stand), `trigger enter Dead Player` (the ball reaches the pit).
        static void Lane()
        {
            Add<GameOption>("Game Option");
            Add<Bots>("Bots");
            Add<NetworkBot>("Network Bot");
            Add<BonusController>("Bonus Controller").bonusPins = true;
            foreach (var side in new[] { "Gutter_Left", "Gutter_Right" })       // host report: `trigger enter Gutter_Left Player`
                Add<BoxCollider>(Add<GutterCheckPoint>(side).gameObject);
            var dead = Add<Dead>("Dead");
            dead.waitTimeToCalculateResultIfNoTrigger = 5f;     // after the spin locks, the shot's end if the ball never reaches the pit
            Add<BoxCollider>(dead.gameObject);
            Add<BoxCollider>("Alley").tag = "Alley";     // the lane's floor: host report `collide Player Alley`, the ball lands on it
            Add<BackWall>("Back Wall");
            var camera = Add<CameraController>("Main Camera");
            camera.tag = "MainCamera";          // Camera.main
            Add<Camera>(camera.gameObject);
            Add<CameraShake>("Camera Shake");
            new GameObject("CamRef");           // where the camera stops following the ball (found by name)
            var ball = Add<PlayerController>("Player");
            ball.tag = "Player";
            Add<Rigidbody>(ball.gameObject);
            Add<BoxCollider>(ball.gameObject);
            Add<AudioSource>(ball.gameObject);  // its rolling sound, paused while the tutorial shows the tilt
            var mesh = Add<PlayerMeshParent>("Player Mesh");
            Add<PlayerMesh>("Ball Mesh", mesh.transform);
            Add<FollowBall>("Follow Ball").playerMeshParentScript = mesh;

            var pinSet = Add<PinSet>("Pin Set");
            var parent = Add<ParentPin>("Pins", pinSet.transform);
            for (int i = 1; i <= 10; i++)
            {
                var pin = Add<Pin>("Pin_" + i, parent.transform);
                pin.id = i;
                pin.pinPhysics = new GameObject("PinPhysics_" + i) { tag = "Pin" };
                pin.pinPhysics.transform.SetParent(pin.transform, false);
                pin.pinRigidbody = Add<Rigidbody>(pin.pinPhysics);
                Add<CollisionDetector>(pin.pinPhysics).pinScript = pin;
                pin.gameStateRecorder = Add<Com.Quavovel.GameStateRecorder.GameStateRecorder>(pin.pinPhysics);
                var collider = Add<PinCollider>("PinCollider_" + i, pin.pinPhysics.transform);
                collider.tag = "PinCollider";
                collider.parentObject = pin.gameObject;
                Add<BoxCollider>(collider.gameObject);
                pin.pinStandScript = Add<PinStand>("PinStand_" + i, pinSet.transform);
                pin.pinStandScript.pinScript = pin;
                Add<BoxCollider>(pin.pinStandScript.gameObject);
            }
        }

        // A bonus pin over the lane: its score goes to the player whose ball passes it (`trigger enter Bonus Positive(Clone) Player`).
        static GameObject BonusPositive()
        {
            var bonus = Add<BonusObject>("Bonus Positive");
            bonus.tag = StringConstant.Tag_Positive_Bounus;
            Add<BoxCollider>(bonus.gameObject);
            return bonus.gameObject;
        }

        // The user's game-state recorder: a record per turn of each frame (two turns, the last frame three).
        static GameObject RecorderForUser(int frames)
        {
            var recorder = Add<GameStateRecorderController>("GSRC User " + frames);
            recorder.gameRecordedDatabase = Records(frames, true);
            // the packet of one zone of a shot told to the rival: the turn with one pin's states
            recorder.gameRecordedDatabaseForOpponent = new GameStateRecorderController.TurnAttributes { shotRecordedState = ShotState(1) };
            return recorder.gameObject;
        }

        // The rival's game-state recorder (an online match): the rival's shots as told, a record per turn.
        static GameObject RecorderForOpponent(int frames)
        {
            var recorder = Add<GameStateRecorderControllerForOpponent>("GSRC Opponent " + frames);
            recorder.gameRecordedDatabaseForOpponent = Records(frames, true);
            return recorder.gameObject;
        }

        // A recorded shot's states: a slot per recorded object (the ten pins).
        static GameStateRecorderController.ShotRecordedState ShotState(int objects)
        {
            var shot = new GameStateRecorderController.ShotRecordedState();
            for (int i = 0; i < objects; i++)
                shot.objectState.Add(new GameStateRecorderController.ObjectState { objectStates = new GameStateRecorderModel.ObjectTransform() });
            return shot;
        }

        // A button of the game-play chat: a message of the player's chat pack.
        static GameObject ChatButton()
        {
            var button = Add<ChatButtonController>("ChatButton");
            Add<UnityEngine.UI.Text>("Text", button.transform);
            return button.gameObject;
        }

        // A record per turn of each frame (two turns, the last frame three), and of match play's super frames (at most two).
        static GameStateRecorderController.GameRecordedDatabase Records(int frames, bool superFrames = false)
        {
            var records = new GameStateRecorderController.GameRecordedDatabase { frame = new List<GameStateRecorderController.FrameAttributes>() };
            for (int f = 0; f < frames; f++)
            {
                var frame = new GameStateRecorderController.FrameAttributes { turn = new List<GameStateRecorderController.TurnAttributes>() };
                for (int t = 0; t < (f == frames - 1 ? 3 : 2); t++)
                    frame.turn.Add(new GameStateRecorderController.TurnAttributes { shotRecordedState = ShotState(10) });
                records.frame.Add(frame);
            }
            if (superFrames) records.frame.AddRange(Records(2).frame);
            return records;
        }

        // The bot: the record of its shots, a frame per frame of the match, which the AI engine fills from the AI database.
        static GameObject ArtificialIntelligence(int frames)
        {
            var ai = Add<ArtificialIntelligenceController>("Artificial Intelligence Frame " + frames);
            ai.aIRecordDatabase = Records(frames, true);
            return ai.gameObject;
        }

        // The AI engine's own score board (board 0), on which it scores the frame combinations it weighs.
        static GameObject AIRuleBoard(int frames)
        {
            var board = Add<AI.AIRuleBoard>("AI Rule Board " + frames);
            board.ruleBoard = new List<RuleEngineModel.RuleBoard> { Board(frames) };
            return board.gameObject;
        }

        static GameObject AIEngine()
        {
            var engine = Add<AI.AIEngine>("AI Engine");
            engine.framePermutationList = new List<string>();
            engine.strikeList = new List<int>();
            engine.spareList = new List<int>();
            engine.nineList = new List<int>();
            engine.eightList = new List<int>();
            engine.sixList = new List<int>();
            engine.lessThanFiveList = new List<int>();
            engine.lastFrameList = new List<int>();
            engine.FirstShot_10 = new List<AI.AIEngine.FirstShot>();
            engine.FirstShot_9 = new List<AI.AIEngine.FirstShot>();
            engine.FirstShot_8 = new List<AI.AIEngine.FirstShot>();
            engine.FirstShot_7 = new List<AI.AIEngine.FirstShot>();
            engine.FirstShot_6 = new List<AI.AIEngine.FirstShot>();
            engine.FirstShot_LessThan_5 = new List<AI.AIEngine.FirstShot>();
            return engine.gameObject;
        }

        // An AI database of the bot's recorded frames for one kind of game and one hand (in the game, from the AI bundle,
        // written by its recorder):
        // a frame per kind that the engine picks from, each turn a recorded shot with the pins' end states.
        static GameObject AIEngineDatabase(AI.AIEngineDatabase.DatabaseType type, PlayerStats.HandType hand)
        {
            var database = Add<AI.AIEngineDatabase>("AI Engine Database Set " + hand + " " + type);
            database.tag = "AI Engine Database";
            database.databaseType = type;
            database.handType = hand;
            database.frameList_Score_Less_5 = RecordedFrame(hand, 3, 1);
            database.frameList_Score_6 = RecordedFrame(hand, 4, 2);
            database.frameList_Score_8 = RecordedFrame(hand, 5, 3);
            database.frameList_Score_9 = RecordedFrame(hand, 6, 3);
            database.frameList_Score_10_Spare = RecordedFrame(hand, 7, 3);
            database.frameList_Score_10_Strike = RecordedFrame(hand, 10);
            database.frameList_LastFrame = RecordedFrame(hand, 6, 2, 0);
            database.frameList_Score_Less_5_CounterList = FrameStats();
            database.frameList_Score_6_CounterList = FrameStats();
            database.frameList_Score_8_CounterList = FrameStats();
            database.frameList_Score_9_CounterList = FrameStats();
            database.frameList_Score_10_Spare_CounterList = FrameStats();
            database.frameList_Score_10_Strike_CounterList = FrameStats();
            database.frameList_LastFrame_CounterList = FrameStats();
            return database.gameObject;
        }

        static AI.AIEngineDatabase.FrameStatsList FrameStats()
        {
            return new AI.AIEngineDatabase.FrameStatsList { frameStatsList = new List<AI.AIEngineDatabase.FrameStats> { new AI.AIEngineDatabase.FrameStats { id = "0" } } };
        }

        // One recorded frame: a shot per turn knocking the given pins down, in order from pin 1 (a strike, a spare, ...).
        static AI.AIEngineDatabase.FrameDatabase RecordedFrame(PlayerStats.HandType hand, params int[] pins)
        {
            var frame = new GameStateRecorderController.FrameAttributes { turn = new List<GameStateRecorderController.TurnAttributes>() };
            int fallen = 0;
            foreach (int knocked in pins)
            {
                var shot = new GameStateRecorderController.ShotRecordedState { ballType = BallType.Basic, ballName = "Rookie", shotForce = 1f };
                for (int pin = 0; pin < 10; pin++)       // the pins' end states: fallen ones lie on their side
                {
                    var state = new GameStateRecorderModel.ObjectTransform();
                    state.objectRotation.Add(pin < fallen + knocked ? Quaternion.Euler(90f, 0f, 0f) : Quaternion.identity);
                    shot.objectState.Add(new GameStateRecorderController.ObjectState { objectId = pin.ToString(), objectStates = state });
                }
                fallen += knocked;
                frame.turn.Add(new GameStateRecorderController.TurnAttributes
                {
                    turn = frame.turn.Count, fallenPins = knocked, handType = hand, isRecorded = "Y", shotRecordedState = shot,
                    shotType = knocked == 10 ? GameModel.ShotType.Strike : fallen == 10 ? GameModel.ShotType.Spare : knocked == 0 ? GameModel.ShotType.Miss : GameModel.ShotType.NoStrike,
                });
                if (fallen == 10) fallen = 0;
            }
            return new AI.AIEngineDatabase.FrameDatabase
            {
                framesList = new List<AI.AIEngineDatabase.Frames> { new AI.AIEngineDatabase.Frames { id = "0", frames = frame } },
            };
        }

        // The game-play canvas: its UI (GamePlayUI) and the legacy score board that shows three frames of each player,
        // first half (boards 0, 1) and second half (boards 2, 3), each frame with its three turn scores.
        static GameObject CanvasGamePlay()
        {
            var canvas = Add<CanvasGamePlay>("Canvas GamePlay");
            var ui = Add<GamePlayUI>("GamePlay UI", canvas.transform);
            canvas.gamePlayUI = ui.gameObject;
            Add<UnityEngine.UI.Image>(ui.maskPanel);
            PausePanel(ui);
            var effects = Add<PinResultEffects>(ui.gameObject);
            effects.textForPinCount.AddRange(new Sprite[10]);    // a sprite per pin count
            effects.textEffects.AddRange(new Sprite[17]);        // strike .. ten in a row, perfect game, spare, gutter, miss, time out
            effects.textForBonus.AddRange(new Sprite[2]);         // the bonus texts shown in turn
            Add<UnityEngine.UI.Image>(effects.bonusScore);
            Add<UIBoard>("UI Board", canvas.transform);
            var practiceResult = Add<PracticeResultScreen>("Practice Result Screen", canvas.transform);    // shown at a practice's end
            Add<RectTransform>(practiceResult.divider);
            var playAgain = Add<UnityEngine.UI.Button>("Play Again", practiceResult.transform);     // wired to the game-play UI's PlayAgain
            playAgain.onClick.AddPersistentListener(ui.PlayAgain);
            practiceResult.playAgainText.transform.SetParent(playAgain.transform, false);
            var quit = Add<UnityEngine.UI.Button>("Quit", practiceResult.transform);     // wired to the result's OnQuit: home
            quit.onClick.AddPersistentListener(practiceResult.OnQuit);
            practiceResult.quitText.transform.SetParent(quit.transform, false);
            canvas.practiceResultScreen = practiceResult.gameObject;
            canvas.practiceResultScreen.SetActive(false);
            Add<ChatManager>("Chat", ui.transform).chatOffTime = 5f;
            Add<JackpotMarginUpdate>("Jackpot Margin", ui.transform);     // the lead against the arena's jackpot margin       // a message shows 5 s over its player
            canvas.ballCharge = new GameObject[100];      // a pip per charge of the fullest ball
            for (int i = 0; i < canvas.ballCharge.Length; i++)
                canvas.ballCharge[i] = Add<Transform>("Charge " + (i + 1), canvas.transform).gameObject;
            var notifier = Add<GamePlayNotifier>("GamePlay Notifier", canvas.transform);     // frames 1, 2, 3+, last
            notifier.frameNotifier = new GameObject[4];
            for (int i = 0; i < notifier.frameNotifier.Length; i++)
                notifier.frameNotifier[i] = Add<Transform>("Frame Notifier " + (i + 1), notifier.transform).gameObject;
            notifier.superFrameNotifier = new GameObject[2];
            for (int i = 0; i < notifier.superFrameNotifier.Length; i++)
                notifier.superFrameNotifier[i] = Add<Transform>("Super Frame Notifier " + (i + 1), notifier.transform).gameObject;
            var scoreBoard = Add<ScoreBoard>("Score Board Legacy", canvas.transform);
            canvas.scoreboard_Legacy = scoreBoard.gameObject;
            scoreBoard.ruleBoardUI = new List<RuleBoardUI>();
            for (int b = 0; b < 4; b++)
            {
                var board = Add<RuleBoardUI>("Score Board " + (b + 1), scoreBoard.transform);
                board.toatalScoreOfBoard = Add<UnityEngine.UI.Text>("Score Board " + (b + 1) + " Total", board.transform);
                board.frameList = new List<RuleBoardUIFrame>();
                for (int f = 0; f < 3; f++)
                {
                    var frame = Add<RuleBoardUIFrame>("Frame " + (f + 1), board.transform);
                    string name = "Score Board " + (b + 1) + " Frame " + (f + 1);
                    frame.frameNumber = Add<UnityEngine.UI.Text>(name + " Number", frame.transform);
                    frame.totalScoreOfFrame = Add<UnityEngine.UI.Text>(name + " Total", frame.transform);
                    frame.turnScore = new List<UnityEngine.UI.Text>();
                    for (int t = 0; t < 3; t++)
                        frame.turnScore.Add(Add<UnityEngine.UI.Text>(name + " Turn " + (t + 1), frame.transform));
                    board.frameList.Add(frame);
                }
                scoreBoard.ruleBoardUI.Add(board);
            }
            // match play's board: the panels of the first and second super frames, each with a board per player
            canvas.scoreboard_Modern = Add<Transform>("Score Board Modern", canvas.transform).gameObject;
            scoreBoard.superShot_1 = Add<Transform>("Super Shot 1", canvas.scoreboard_Modern.transform).gameObject;
            scoreBoard.superShot_2 = Add<Transform>("Super Shot 2", canvas.scoreboard_Modern.transform).gameObject;
            scoreBoard.superFrameBoardUI = new List<RuleBoardUI>();
            for (int b = 0; b < 4; b++)
            {
                var board = Add<RuleBoardUI>("Super Frame Board " + (b + 1), (b < 2 ? scoreBoard.superShot_1 : scoreBoard.superShot_2).transform);
                var frame = Add<RuleBoardUIFrame>("Super Frame " + (b + 1), board.transform);
                frame.turnScore = new List<UnityEngine.UI.Text> { Add<UnityEngine.UI.Text>("Super Frame Board " + (b + 1) + " Shot", frame.transform) };
                board.frameList = new List<RuleBoardUIFrame> { frame };
                scoreBoard.superFrameBoardUI.Add(board);
            }
            return canvas.gameObject;
        }

        // The two players' score boards (user 1, user 2): per frame two turns, the last frame three.
        static GameObject RuleBoard(int frames)
        {
            var board = Add<RuleBoard>("Rule Board " + frames + " Frames");
            board.ruleBoardUI = new List<RuleBoardUI>();
            board.ruleBoard = new List<RuleEngineModel.RuleBoard>();
            for (int b = 0; b < 2; b++)
            {
                board.ruleBoard.Add(Board(frames));
                var ui = Add<RuleBoardUI>("Board " + (b + 1), board.transform);
                ui.totalScore = Add<UILabel>("Board " + (b + 1) + " Total", ui.transform);
                ui.frameList = new List<RuleBoardUIFrame>();
                for (int f = 0; f < frames; f++)
                {
                    var frame = Add<RuleBoardUIFrame>("Frame " + (f + 1), ui.transform);
                    frame.totalScore = Add<UILabel>("Board " + (b + 1) + " Frame " + (f + 1) + " Total", frame.transform);
                    frame.turn = new List<UILabel>();
                    for (int t = 0; t < (f == frames - 1 ? 3 : 2); t++)
                        frame.turn.Add(Add<UILabel>("Board " + (b + 1) + " Frame " + (f + 1) + " Turn " + (t + 1), frame.transform));
                    ui.frameList.Add(frame);
                }
                board.ruleBoardUI.Add(ui);
            }
            // match play's super frames (at most two): a frame of one shot each
            board.superFrameBoard = new List<RuleEngineModel.RuleBoard> { SuperFrames(), SuperFrames() };
            return board.gameObject;
        }

        static RuleEngineModel.RuleBoard SuperFrames()
        {
            var data = new RuleEngineModel.RuleBoard { frame = new List<RuleEngineModel.FrameAttributes>() };
            for (int f = 0; f < 2; f++)
                data.frame.Add(new RuleEngineModel.FrameAttributes { turn = new List<RuleEngineModel.TurnAttributes> { new RuleEngineModel.TurnAttributes() } });
            return data;
        }

        // A player's score data: per frame two turns, the last frame three.
        static RuleEngineModel.RuleBoard Board(int frames)
        {
            var data = new RuleEngineModel.RuleBoard { frame = new List<RuleEngineModel.FrameAttributes>() };
            for (int f = 0; f < frames; f++)
            {
                var attributes = new RuleEngineModel.FrameAttributes { turn = new List<RuleEngineModel.TurnAttributes>() };
                for (int t = 0; t < (f == frames - 1 ? 3 : 2); t++)
                    attributes.turn.Add(new RuleEngineModel.TurnAttributes());
                data.frame.Add(attributes);
            }
            return data;
        }
    }
}
