/*
 * Keeps this object's AudioSource mute flag in step with the global sound setting. On enable it
 * applies SoundController's current muteAudio flag, then follows EventManager's mute and unmute
 * events until it is disabled.
 */
using UnityEngine;
namespace Com.Quavovel.Bowling.Gameplay
{
    public class AudioController : MonoBehaviour
    {
        public AudioSource thisAusioSource { get; set; }

        private void OnEnable()
        {
            // Fetched again on every enable, so the AudioSource must be on this same GameObject
            // before either handler runs.
            thisAusioSource = GetComponent<AudioSource>();

            EventManager.OnAudioMute += MuteAudio;
            EventManager.OnAudioUnmute += UnmuteAudio;
            if (SoundController.instance && SoundController.instance.muteAudio)
            {
                MuteAudio();
            }
            else if (SoundController.instance)
            {
                UnmuteAudio();
            }
        }

        private void OnDisable()
        {
            EventManager.OnAudioMute -= MuteAudio;
            EventManager.OnAudioUnmute -= UnmuteAudio;
        }

        #region Audio Methods
        private void MuteAudio()
        {
            thisAusioSource.mute = true;
        }
        private void UnmuteAudio()
        {
            thisAusioSource.mute = false;
        }
        #endregion
    }
}
