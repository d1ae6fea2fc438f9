// Stand-in for Unity's audio (AudioSource, AudioClip) and animation (Animator, AnimationClip): property bags, no sound or animation is played: not Unity's code.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AnimationClip : Object { }

    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
        public void Stop() { }
        public void SetTrigger(string name) { }
    }
}
