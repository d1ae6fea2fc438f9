// Stand-in for the game's settings objects, built in code (the host's table): the audio manager with its music
// sources, which the music switch mutes (MusicController), and its sound sources, which the sound switch mutes
// (AudioController); the home screen's settings pop-up; and the match's pause panel (Canvas GamePlay's), each with the
// sound and music switches (GamePlaySetting).
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        // In the game-play scene, after the sound controller (the music and sound sources read its mute flags when
        // they are enabled), and the home screen's settings pop-up, hidden until its button.
        static partial void AddSettings(HomeScreen home)
        {
            var audio = Add<AudioManager>("Audio Manager");
            audio.backgroundMusic = Add<AudioSource>("Background Music", audio.transform);
            audio.ambianceSource = Add<AudioSource>("Ambiance", audio.transform);
            audio.audioSourceForGamePlay = Add<AudioSource>("Sound Effects", audio.transform);
            audio.audioSourceForLoop = Add<AudioSource>("Loop Sound", audio.transform);
            Add<AudioController>(audio.audioSourceForGamePlay.gameObject);
            Add<AudioController>(audio.audioSourceForLoop.gameObject);
            var music = Add<MusicController>(audio.gameObject);
            music.BgMusic = audio.backgroundMusic;
            music.ambianceMusic = audio.ambianceSource;

            var popUp = Add<Settings>("Setting PopUp");
            SoundAndMusic("Sound And Music", popUp.transform).quitButton.SetActive(false);    // no match to quit here
            popUp.gameObject.SetActive(false);
            home.settingPopUp = popUp.gameObject;
        }

        // The pause panel (hidden until the option button): the settings of a match, and those of the tutorial's match.
        static GameObject PausePanel(Transform parent)
        {
            var panel = Add<CanvasGameplaySettings>("Pause Panel", parent);
            panel.settingsGameplay = SoundAndMusic("Settings Gameplay", panel.transform).gameObject;
            panel.SettingsGameplayFTUE = SoundAndMusic("Settings Gameplay FTUE", panel.transform).gameObject;
            panel.gameObject.SetActive(false);
            return panel.gameObject;
        }

        // The sound and music switches, each an on and an off object, and the quit button with its question.
        static GamePlaySetting SoundAndMusic(string name, Transform parent)
        {
            var setting = Add<GamePlaySetting>(name, parent);
            setting.soundOn = Add<Button>("Sound On", setting.transform).gameObject;
            setting.soundOff = Add<Button>("Sound Off", setting.transform).gameObject;
            setting.musicOn = Add<Button>("Music On", setting.transform).gameObject;
            setting.musicOff = Add<Button>("Music Off", setting.transform).gameObject;
            setting.quitButton = Add<Button>("Quit", setting.transform).gameObject;
            setting.quitPlaying = Add<Text>("Quit Playing", setting.quitButton.transform);
            return setting;
        }
    }
}
