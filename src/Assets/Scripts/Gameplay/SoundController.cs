/*
 * Publishes itself as the static instance and turns saved preferences into the mute flags that
 * AudioController and MusicController read.
 */
using Com.Quavovel.Bowling.Data;
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class SoundController : MonoBehaviour
    {
        public static SoundController instance;
        public bool muteAudio { get; set; }
        public bool muteMusic { get; set; }

        private void Awake()
        {
            instance = this;
            // PlayerPrefs.GetInt returns 0 for a missing key, so with no saved value both channels
            // start muted.
            if (PlayerPrefs.GetInt(LocalDatabase.instance.audioVolume) == 0)
            {
                muteAudio = true;
            }
            if (PlayerPrefs.GetInt(LocalDatabase.instance.musicVolume) == 0)
            {
                muteMusic = true;
            }
        }

        private void Start()
        {
        }
    }
}
