// Stand-in for Unity's audio (AudioSource, AudioClip) and animation (Animator, AnimationClip): property bags that record what was asked, no sound or animation is played: not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>Stand-in only: the clip last given to PlayOneShot.</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play() { isPlaying = clip != null; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly HashSet<string> triggers = new HashSet<string>();
        public float speed = 1f;
        /// <summary>Stand-in only: the state last given to Play.</summary>
        public string currentState { get; private set; }

        public void Play(string stateName) { currentState = stateName; }
        public void Play(string stateName, int layer) { currentState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; }
        public void Stop() { currentState = null; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        /// <summary>Stand-in only: whether SetTrigger was called for the name and not reset since.</summary>
        public bool IsTriggerSet(string name) { return triggers.Contains(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) && v is float f ? f : 0f; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) && v is int i ? i : 0; }
    }
}
