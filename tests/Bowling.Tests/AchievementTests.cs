using System.Linq;
using Com.Quavovel.Bowling.GameUI;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>Achievements earned in a match, claimed on the home screen's achievements screen, kept across a restart.</summary>
    public class AchievementTests : GameTest
    {
        static AchievementUIZone Zone() { return ClassReferencesUIModel.instance.achievementUIManager.GetComponent<AchievementUIZone>(); }

        // A perfect game in the first arena (3 frames: five strikes) against the bot (3 + 2 a frame): the first star of
        // "perfect game" (1) and of "turkeys" (1, at the third strike in a row). Back home, both claimed; a restart keeps both.
        [Fact]
        public void ThePlayerClaimsTwoAchievementsAndARestartKeepsBoth()
        {
            StartGame();
            StartArenaAgainstTheBot(0);
            for (int frame = 1; frame <= 3; frame++)
            {
                Throw(true, 1, 10);
                if (frame == 3) { Throw(true, 1, 10); Throw(true, 1, 10); }
                Throw(false, 1, 3);
                Throw(false, 4, 2);
            }
            Engine.Run(10);
            Host.Tap("UIController.ButtonGoHome");   // the result screen's home button
            Engine.Run(5);
            Host.Tap("HomeScreen.AchievementsButton");
            Assert.Equal(new[] { "*", "", "*", "" }, Zone().starText.Select(t => t.text));
            Assert.Equal(new[] { true, false, true, false }, Zone().claimButton.Select(b => b.interactable));
            Host.Press("Claim 1");   // each row's claim button
            Host.Press("Claim 3");

            RestartGame();
            Host.Tap("HomeScreen.AchievementsButton");
            Assert.Equal(new[] { "*", "", "*", "" }, Zone().starText.Select(t => t.text));
            Assert.All(Zone().claimButton, b => Assert.False(b.interactable));   // both claimed
            Assert.Equal(0, exceptions);
        }
    }
}
