/*
 * On Start, hands this scene's arena ambiance clip to AudioManager.
 */
using UnityEngine;

public class AudioClipAssinger : MonoBehaviour
{
    public AudioClip arenaClip;
    private void Start()
    {
        AudioManager.instance.arenaAmbianceSound = arenaClip;
    }
}
