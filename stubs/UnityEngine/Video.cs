// Stand-in for the engine's video player: no picture; a played video ends after its length of
// unscaled time (default 0, so at the next frame) and raises loopPointReached.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;

        // As in the engine, a video set to play on awake starts when it is enabled.
        public bool playOnAwake { get; set; } = true;
        public double length { get; set; }
        public double time { get; private set; }
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        void OnEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        void OnDisable()
        {
            Stop();
        }

        void Update()
        {
            if (!isPlaying)
            {
                return;
            }
            time += Time.unscaledDeltaTime;
            if (time >= length)
            {
                Stop();
                if (loopPointReached != null)
                {
                    loopPointReached(this);
                }
            }
        }
    }
}
