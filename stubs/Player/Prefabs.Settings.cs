// Stand-in for the game's settings objects, built in code (the host's table): the audio manager, whose music sources
// the music switch mutes (MusicController) and whose sound sources the sound switch mutes (AudioController); the home
// screen's settings pop-up and its button; and the match's pause panel (Canvas GamePlay's) and its button. The pop-up
// and the panel hold the sound and music switches (GamePlaySetting). The objects are the fields' own placeholders.
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.GameUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        // In the game-play scene, after the sound controller: the music and sound sources read its mute flags when they
        // are enabled.
        static partial void AddSettings(HomeScreen home)
        {
            var audio = Add<AudioManager>("Audio Manager");
            Add<AudioController>(audio.audioSourceForGamePlay.gameObject);
            Add<AudioController>(audio.audioSourceForLoop.gameObject);
            var music = Add<MusicController>(audio.gameObject);
            music.BgMusic = audio.backgroundMusic;
            music.ambianceMusic = audio.ambianceSource;

            Add<Button>("Setting Button", home.transform).onClick.AddPersistentListener(home.OnSettingButton);
            Add<Settings>(home.settingPopUp);
            Switches(Add<GamePlaySetting>(home.settingPopUp)).quitButton.SetActive(false);    // no match to quit here
            home.settingPopUp.SetActive(false);
        }

        // The option button opens the pause panel: the settings of a match, or those of the tutorial's match.
        static void PausePanel(GamePlayUI ui)
        {
            ui.pauseButton.onClick.AddPersistentListener(ui.OnOptionButton);
            var panel = Add<CanvasGameplaySettings>(ui.pausePanel);
            Switches(Add<GamePlaySetting>(panel.settingsGameplay));
            Switches(Add<GamePlaySetting>(panel.SettingsGameplayFTUE));
            ui.pausePanel.SetActive(false);
        }

        // The sound and music switches, each an on and an off button, and the quit button with its question.
        static GamePlaySetting Switches(GamePlaySetting setting)
        {
            foreach (var (button, press) in new (GameObject, UnityAction)[] { (setting.soundOn, setting.OnSoundButton),
                (setting.soundOff, setting.OnSoundButton), (setting.musicOn, setting.OnMusicButton), (setting.musicOff, setting.OnMusicButton),
                (setting.quitButton, setting.OnQuit) })
                Add<Button>(button).onClick.AddPersistentListener(press);
            setting.quitPlaying.transform.SetParent(setting.quitButton.transform, false);   // the question, on the button
            return setting;
        }
    }
}
