using Com.Quavovel.Bowling.Network;
using Player;
using UnityEngine;
using Xunit;

namespace Bowling.Tests
{
    /// <summary>The settings (sound, music), the pause and the lost connection, from the start as the player meets them.</summary>
    public class SettingsTests : GameTest
    {
        [Fact]
        public void SoundAndMusicSwitchedOffInTheSettingsStayOffAfterARestart()
        {
            StartGame();
            Host.Press("Setting Button");
            Host.Press("soundOn");
            Host.Press("musicOn");
            Assert.True(AllMuted());

            RestartGame();
            Assert.True(AllMuted());
            Host.Press("Setting Button");
            Host.Press("soundOff");   // the switches show off: only the off buttons are on screen
            Host.Press("musicOff");
            Assert.False(AudioManager.instance.audioSourceForGamePlay.mute || AudioManager.instance.backgroundMusic.mute);
            Assert.Equal(0, exceptions);
        }

        // The sound sources (effects, loops) and the music sources (background, ambiance).
        static bool AllMuted()
        {
            var audio = AudioManager.instance;
            return audio.audioSourceForGamePlay.mute && audio.audioSourceForLoop.mute && audio.backgroundMusic.mute && audio.ambianceSource.mute;
        }

        [Fact]
        public void ACutNetworkShowsTheNoInternetToasterUntilItComesBack()
        {
            StartGame();
            host.Command("network off");
            Engine.Run(2);
            Assert.True(NetworkManager.instance.panelNoInternet.activeSelf);
            host.Command("network on");
            Engine.Run(2);
            Assert.False(NetworkManager.instance.panelNoInternet.activeSelf);
            Assert.Equal(0, exceptions);
        }
    }
}
