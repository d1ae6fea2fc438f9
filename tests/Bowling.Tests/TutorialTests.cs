using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>A brand-new player's start: the terms, the tutorial's steps, the hand, the first match.</summary>
    public class TutorialTests : GameTest
    {
        public TutorialTests() : base(newPlayer: true) { }

        [Fact]
        public void ANewPlayerAcceptsTheTermsPassesEachStepAndPlaysTheFirstMatch()
        {
            StartGame();
            Host.Press("Quit");   // declined: the game quits, and asks again at the next start
            Engine.Run(1);
            Assert.True(Application.quitRequested);
            RestartGame();
            Host.Press("Accept");
            Engine.Run(1);

            // Line up: a finger on the set-position button drags the bowler.
            Assert.Equal(FTUEController.FTUE_STATE.Line_Up, FTUEController.instance.ftueState);
            Host.Tap("LineUp.OnLineUpShown");       // the hand's tween ends
            Host.Swipe(new Vector3(540, 300), new Vector3(700, 300), 0.5f, "CanvasFTUE.SetPosition", "CanvasFTUE.RemoveTapPosition");

            // Flick; the tilt while the ball rolls; 7 pins down, and the spare.
            Assert.Equal(FTUEController.FTUE_STATE.Flick, FTUEController.instance.ftueState);
            StartTurn();
            Flick(1.2f);
            Engine.Run(1);
            Host.Tap("Avatar.ThrowBall_1");
            Assert.Equal(FTUEController.FTUE_STATE.Tilt, FTUEController.instance.ftueState);
            Engine.Run(4);
            for (int pin = 1; pin <= 7; pin++) host.Command("trigger exit PinStand_" + pin + " PinCollider_" + pin);
            host.Command("trigger enter Dead Player");
            Engine.Run(5);
            Assert.True(CanvasFTUE.instance.panelSapre.activeSelf);
            Throw(true, 8, 3);

            // Angle: a finger on the set-angle button drags the aim; then the second frame.
            Assert.Equal(FTUEController.FTUE_STATE.Angle, FTUEController.instance.ftueState);
            Host.Tap("AngleUp.OnAgnleShown");       // the toast's tween ends
            Host.Swipe(new Vector3(540, 900), new Vector3(620, 900), 0.3f, "CanvasFTUE.SetAngle", "CanvasFTUE.RemoveTapAngle");
            Throw(true, 1, 5);
            Throw(true, 6, 3);

            Assert.Equal(FTUEController.FTUE_STATE.Completed, FTUEController.instance.ftueState);
            Host.Press("Continue");
            Assert.True(CanvasFTUE.instance.panelChooseHand.activeSelf);
            Host.Press("Right Hand");

            // The first match goes straight to the first arena, whose fee (100) the new player's coins pay; won: 200.
            Engine.Run(2);
            ABotJoins();
            PlayTheFirstArenasFrames();
            Assert.Contains("resultText: YOU WON", ScreenLines());
            Assert.Equal("200", ServerStat(host, "softCurrency"));
            Assert.Equal("0", ServerStat(host, "ftue"));

            RestartGame();
            Engine.Run(5);
            Assert.True(ClassReferencesUIModel.instance.homeScreenScript.gameObject.activeSelf);
            Assert.Null(Object.FindObjectOfType<CanvasFTUE>());
            Assert.Equal(0, Stats.FTUE);
            Assert.Equal(0, exceptions);
        }
    }
}
