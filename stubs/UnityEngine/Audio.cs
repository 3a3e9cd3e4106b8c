// Stand-in for Unity's audio: clips are blank placeholders and sources keep their state; nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null && isActiveAndEnabled;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }
}
