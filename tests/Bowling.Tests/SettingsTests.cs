using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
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
        public void SoundAndMusicSwitchedOffInTheSettingsMuteTheGame()
        {
            StartGame();
            Host.Tap("HomeScreen.OnSettingButton");
            Host.Tap("GamePlaySetting.OnSoundButton");
            Host.Tap("GamePlaySetting.OnMusicButton");

            var setting = Object.FindObjectOfType<GamePlaySetting>();
            Assert.True(setting.soundOff.activeSelf && setting.musicOff.activeSelf);
            Assert.True(AudioManager.instance.audioSourceForGamePlay.mute && AudioManager.instance.audioSourceForLoop.mute);
            Assert.True(AudioManager.instance.backgroundMusic.mute && AudioManager.instance.ambianceSource.mute);
            Assert.Equal(0, exceptions);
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
