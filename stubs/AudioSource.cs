// Stand-in for the engine's AudioSource: the speaker is the log, one line per sound heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;

        public void Play() { Heard(clip); }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Heard(clip); }
        void Heard(AudioClip c) { if (c && !mute && volume > 0) Debug.Log("Sound: " + c.name); }
    }
}
