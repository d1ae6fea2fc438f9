// Stand-in for the game's prefabs under Resources that a match loads (the rule boards, the game-state recorders, the
// ball and its mesh, the bot and its AI engine, the game-play canvas): built in code, the fewest objects and game
// components that the code needs.
using System.Collections.Generic;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Com.Quavovel.GameStateRecorder;
using UnityEngine;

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
            }
        }

        // The lane in the game-play scene: the ball ("Player"), its mesh and follower, the pin set with its ten pins and
        // their stands, and the pit ("Dead") whose trigger ends a shot. Host reports: `trigger exit PinStand_N PinCollider_N`
        // (pin N leaves its stand), `trigger enter Dead Player` (the ball reaches the pit).
        static void Lane()
        {
            Add<GameOption>("Game Option");
            Add<Bots>("Bots");
            Add<BallChargeDetectorForUser>("Ball Charge Detector");
            Add<BonusController>("Bonus Controller");
            Add<Dead>("Dead").gameObject.AddComponent<BoxCollider>();
            Add<BackWall>("Back Wall");
            Add<CameraController>("Main Camera").gameObject.AddComponent<Camera>();
            Add<CameraShake>("Camera Shake");
            new GameObject("CamRef");           // where the camera stops following the ball (found by name)
            var ball = Add<PlayerController>("Player");
            ball.tag = "Player";
            Add<Rigidbody>(ball.gameObject);
            Add<BoxCollider>(ball.gameObject);
            var mesh = Add<PlayerMeshParent>("Player Mesh");
            Add<PlayerMesh>("Ball Mesh", mesh.transform);
            Add<FollowBall>("Follow Ball").playerMeshParentScript = mesh;

            var pinSet = Add<PinSet>("Pin Set");
            var parent = Add<ParentPin>("Pins", pinSet.transform);
            for (int i = 1; i <= 10; i++)
            {
                var pin = Add<Pin>("Pin_" + i, parent.transform);
                pin.id = i;
                pin.pinPhysics = new GameObject("PinCollider_" + i) { tag = "PinCollider" };
                pin.pinPhysics.transform.SetParent(pin.transform, false);
                pin.pinRigidbody = Add<Rigidbody>(pin.pinPhysics);
                Add<BoxCollider>(pin.pinPhysics);
                Add<PinCollider>(pin.pinPhysics).parentObject = pin.gameObject;
                pin.gameStateRecorder = Add<Com.Quavovel.GameStateRecorder.GameStateRecorder>(pin.pinPhysics);
                Add<CollisionDetector>(pin.pinPhysics).pinScript = pin;
                pin.pinStandScript = Add<PinStand>("PinStand_" + i, pinSet.transform);
                pin.pinStandScript.pinScript = pin;
                Add<BoxCollider>(pin.pinStandScript.gameObject);
            }
        }

        // The user's game-state recorder: a record per turn of each frame (two turns, the last frame three).
        static GameObject RecorderForUser(int frames)
        {
            var recorder = Add<GameStateRecorderController>("GSRC User " + frames);
            recorder.gameRecordedDatabase = new GameStateRecorderController.GameRecordedDatabase { frame = new List<GameStateRecorderController.FrameAttributes>() };
            for (int f = 0; f < frames; f++)
            {
                var frame = new GameStateRecorderController.FrameAttributes { turn = new List<GameStateRecorderController.TurnAttributes>() };
                for (int t = 0; t < (f == frames - 1 ? 3 : 2); t++)
                    frame.turn.Add(new GameStateRecorderController.TurnAttributes { shotRecordedState = new GameStateRecorderController.ShotRecordedState() });
                recorder.gameRecordedDatabase.frame.Add(frame);
            }
            return recorder.gameObject;
        }

        // The game-play canvas: its UI (GamePlayUI) and the legacy score board that shows three frames of each player,
        // first half (boards 0, 1) and second half (boards 2, 3), each frame with its three turn scores.
        static GameObject CanvasGamePlay()
        {
            var canvas = Add<CanvasGamePlay>("Canvas GamePlay");
            var ui = Add<GamePlayUI>("GamePlay UI", canvas.transform);
            canvas.gamePlayUI = ui.gameObject;
            Add<UnityEngine.UI.Image>(ui.maskPanel);
            Add<PinResultEffects>(ui.gameObject).textForPinCount.AddRange(new Sprite[10]);    // a sprite per pin count
            Add<UIBoard>("UI Board", canvas.transform);
            canvas.ballCharge = new GameObject[100];      // a pip per charge of the fullest ball
            for (int i = 0; i < canvas.ballCharge.Length; i++)
                canvas.ballCharge[i] = Add<Transform>("Charge " + (i + 1), canvas.transform).gameObject;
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
                var ui = Add<RuleBoardUI>("Board " + (b + 1), board.transform);
                ui.totalScore = Add<UILabel>("Board " + (b + 1) + " Total", ui.transform);
                ui.frameList = new List<RuleBoardUIFrame>();
                var data = new RuleEngineModel.RuleBoard { frame = new List<RuleEngineModel.FrameAttributes>() };
                for (int f = 0; f < frames; f++)
                {
                    int turns = f == frames - 1 ? 3 : 2;
                    var frame = Add<RuleBoardUIFrame>("Frame " + (f + 1), ui.transform);
                    frame.totalScore = Add<UILabel>("Board " + (b + 1) + " Frame " + (f + 1) + " Total", frame.transform);
                    frame.turn = new List<UILabel>();
                    var attributes = new RuleEngineModel.FrameAttributes { turn = new List<RuleEngineModel.TurnAttributes>() };
                    for (int t = 0; t < turns; t++)
                    {
                        frame.turn.Add(Add<UILabel>("Board " + (b + 1) + " Frame " + (f + 1) + " Turn " + (t + 1), frame.transform));
                        attributes.turn.Add(new RuleEngineModel.TurnAttributes());
                    }
                    ui.frameList.Add(frame);
                    data.frame.Add(attributes);
                }
                board.ruleBoardUI.Add(ui);
                board.ruleBoard.Add(data);
            }
            return board.gameObject;
        }
    }
}
