/*
 * Mutes or unmutes the background and ambiance sources together. On enable it applies
 * SoundController's stored muteMusic flag, then follows EventManager's music events until
 * disabled.
 */
using UnityEngine;

namespace Com.Quavovel.Bowling.Gameplay
{
    public class MusicController : MonoBehaviour
    {
        public AudioSource BgMusic;
        public AudioSource ambianceMusic;

        private void OnEnable()
        {
            EventManager.OnMusicMute += MuteMusic;
            EventManager.OnMusicUnmute += UnmuteMusic;
            // There is no null check here, so SoundController.instance must already be set when
            // this object is enabled.
            if (SoundController.instance.muteMusic)
            {
                MuteMusic();
            }
            else
            {
                UnmuteMusic();
            }
        }

        private void OnDisable()
        {
            EventManager.OnMusicMute -= MuteMusic;
            EventManager.OnMusicUnmute -= UnmuteMusic;
        }

        #region Audio Methods
        private void MuteMusic()
        {
            BgMusic.mute = true;
            ambianceMusic.mute = true;
        }
        private void UnmuteMusic()
        {
            BgMusic.mute = false;
            ambianceMusic.mute = false;
        }
        #endregion
    }
}
