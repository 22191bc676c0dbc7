// Stand-in for ChrisTutorials.Persistent.AudioManager, outside code that can't be had: only the
// members that BatteryAnouncer calls.
using UnityEngine;

namespace ChrisTutorials.Persistent
{
    public class AudioManager
    {
        public static AudioManager Instance { get; } = new AudioManager();

        /// <summary>Plays the clip on a new AudioSource put under the given transform.</summary>
        public AudioSource DashPlay(AudioClip clip, Transform emitter)
        {
            var source = new GameObject("Audio: " + clip?.name).AddComponent<AudioSource>();
            source.transform.parent = emitter;
            source.clip = clip;
            source.Play();
            return source;
        }
    }
}
