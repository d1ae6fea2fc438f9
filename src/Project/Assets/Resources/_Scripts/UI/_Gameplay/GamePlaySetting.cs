/*
 * Keeps the in-game settings panel's sound and music toggles and its quit text in step with the
 * shared audio state. Each time the panel is enabled, it reads the mute flags from
 * SoundController, shows the matching on or off object of each pair, and picks the quit message by
 * game type. The button handlers read which object of a pair is active to know the current state.
 * They then flip the pair and raise the matching mute or unmute event through EventManager.
 */
using UnityEngine;
using UnityEngine.UI;
using Com.Quavovel.Bowling.Gameplay;
using Com.Quavovel.Bowling.Data;

namespace Com.Quavovel.Bowling.GameUI
{
	public class GamePlaySetting: MonoBehaviour {

        #region Variabels

        public GameObject soundOn;
		public GameObject soundOff;
		public GameObject musicOn;
		public GameObject musicOff;
		public GameObject quitButton;
		public Text quitPlaying;

		public static GamePlaySetting instance;

		#endregion

		#region Unity Methods

		void Awake()
		{
			instance = this;
		}

		void OnEnable()
		{
			Initialize ();
		}

		#endregion

		void Initialize()
		{
			// Setting up sound only swaps the visible icons and raises no event, whereas the music
			// setup below also raises the mute or unmute event again.
			if (SoundController.instance.muteAudio) {
				OnSoundOff ();
			} else {
				OnSoundOn ();			
			}

			if (SoundController.instance.muteMusic) {
				OnMusicOff ();
			} else {
				OnMusicOn ();
			}

            // Every game type other than single player, the bot match included, gets the
            // multiplayer quit text.
            if (ClassReferencesGamePlayModel.instance.gameControllerScript.GetGameType() == GameModel.GameType.SinglePlayer)
                quitPlaying.text = ClassReferencesData.instance.practiceData.quitPlayingPractice;
            else
                quitPlaying.text = ClassReferencesData.instance.practiceData.quitMultiplayer;
		}

		void OnSoundOn()
		{
			soundOn.SetActive (true);
			soundOff.SetActive (false);
        }

		void OnSoundOff()
		{
			soundOn.SetActive (false);
			soundOff.SetActive (true);
        }

		public void OnSoundButton()
		{
			// If neither object of the pair is active, neither branch runs and nothing changes.
			// The click sound plays only on the unmute path.
			if (soundOn.activeSelf) {
				soundOn.SetActive (false);
				soundOff.SetActive (true);
				EventManager.MuteAudio ();
			} else if (soundOff.activeSelf) {
		        AudioManager.instance.PlayOneShotSound("ButtonClick");
				soundOn.SetActive (true);
				soundOff.SetActive (false);
				EventManager.UnmuteAudio ();
			}
		}

		public void OnMusicButton()
		{
			if (musicOn.activeSelf) {
			    AudioManager.instance.PlayOneShotSound("CloseClip");
				musicOn.SetActive (false);
				musicOff.SetActive (true);
				EventManager.MuteMusic ();
			} else if (musicOff.activeSelf) {
				musicOn.SetActive (true);
				musicOff.SetActive (false);
				EventManager.UnmuteMusic ();
			}
		}

		public void OnQuit()
		{
            AudioManager.instance.PlayOneShotSound("CloseClip");
			ClassReferencesUIModel.instance.gamePlayUIScript.OnQuit ();
		}

		void OnMusicOn()
		{
			musicOn.SetActive (true);
			musicOff.SetActive (false);
			EventManager.UnmuteMusic ();
		}

		void OnMusicOff()
		{
			musicOn.SetActive (false);
			musicOff.SetActive (true);
			EventManager.MuteMusic ();
		}
	}
}
