/*
 * PlaySound plays the scroll sound effect once through AudioManager.
 */
using UnityEngine;

public class ScrollAudioPlayer : MonoBehaviour
{
    public void PlaySound()
    {
        AudioManager.instance.PlayOneShotSound("sfx_scroll");
    }

    public void CheckSoundStatus()
    {
    }

    public void StopSound()
    {
    }
}
