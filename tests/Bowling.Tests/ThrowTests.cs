using System.Linq;
using System.Reflection;
using Com.Quavovel.Bowling.Api;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The player's own throw: the avatar's place and the aim set by dragging, the force read from the phone's
    /// flick; and the charge of the ball he plays with.</summary>
    public class ThrowTests : GameTest
    {
        static float Recorded(string name)
        {
            return (float)typeof(GameController).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ClassReferencesGamePlayModel.instance.gameControllerScript);
        }

        // The turn's start, a drag of the avatar and one of the aim from the middle of the screen, then a flick: how far
        // the avatar moved, and the angle and force recorded.
        static (float moved, float angle, float force) DragAndFlick(float placeX, float aimX, float strength)
        {
            StartTurn();
            var avatar = ClassReferencesGamePlayModel.instance.ObjectReferencesControllerScirpt.avatar.transform;
            float start = avatar.position.x;
            Host.Swipe(new Vector3(540, 300), new Vector3(placeX, 300), 0.5f, "CanvasGamePlay.SetPosition", "CanvasGamePlay.RemoveTapPosition");
            Host.Swipe(new Vector3(540, 900), new Vector3(aimX, 900), 0.3f, "CanvasGamePlay.SetAngle", "CanvasGamePlay.RemoveTapAngle");
            Flick(strength);
            return (avatar.position.x - start, Recorded("finalShotAngle"), Recorded("finalThrowForce"));
        }

        [Fact]
        public void DragsPlaceAndAimTheThrowTheFlickGivesItsForceAndTheMatchTakesOneChargeOfTheBall()
        {
            StartGame();
            Engine.Run(5);
            ShopJobsTests.BuyStriker();      // a bought ball is the ball in use at once
            int charge = Stash.myBalls.Single(b => b.ballName == "Striker").chargeRemaining;
            StartArenaAgainstTheBot(0);

            // A new player is left-handed: dragged to the left, aimed to the right, a soft flick.
            var (moved, angle, soft) = DragAndFlick(300, 620, 0.6f);
            Assert.True(moved < -0.1f, "moved " + moved);
            Assert.InRange(angle, 1f, 10f);

            // The phone tilted to the right while the ball rolls on the oil, from where it lands to the oil's end: the side
            // force steers it to the right.
            Host.Tilt(new Vector3(0.4f, -0.9f, 0), 2);
            Host.Tap("Avatar.ThrowBall_1");
            host.Command("collide Player Alley");
            host.Command("move Player 0 0 3");
            float steer = float.Parse(ScreenLines().Single(l => l.StartsWith("value_3: ")).Substring(9), System.Globalization.CultureInfo.InvariantCulture);
            Assert.True(steer > 0, "side force " + steer);
            host.Command("trigger enter Dead Player");
            Engine.Run(5);

            // Right-handed (the tutorial's hand choice): dragged to the right, aimed to the left, a hard flick.
            MyStats.instance.currentUsingHand = Stash.currentUsingHand = PlayerStats.HandType.Right;
            (moved, angle, float hard) = DragAndFlick(800, 460, 1.8f);
            Assert.True(moved > 0.1f, "moved " + moved);
            Assert.InRange(angle, -10f, -1f);
            Assert.True(hard > soft, soft + " then " + hard);
            Roll(4, 4);

            // One charge of the ball for the match, not one a throw, and saved.
            Assert.Equal(charge - 1, JsonUtility.FromJson<DashboardInfo>(PlayerPrefs.GetString("Dashboard_Info")).UserProfileData.MyStash.myBalls.Single(b => b.ballName == "Striker").chargeRemaining);

            // The next match with the same ball takes one more.
            Host.Tap("GamePlayUI.OnQuit");
            Host.Tap("QuitPopUp.OnQuitYesButton");
            Engine.Run(5);
            Host.Tap("UIController.ButtonGoHome");
            StartArenaAgainstTheBot(0);
            Throw(true, 1, 3);
            Assert.Equal(charge - 2, Stash.myBalls.Single(b => b.ballName == "Striker").chargeRemaining);
            Assert.Equal(0, exceptions);
        }
    }
}
