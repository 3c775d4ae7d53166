// Stand-in for the engine's audio: no sound is made; an AudioSource keeps its clip and settings and
// a playing flag that Play sets and Stop clears.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        // A one-shot plays over the source without changing its clip or its playing flag.
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
