// Stand-in for the engine's video player: no picture; a played video ends after its length of
// unscaled time (default 0, so within the frame) and raises loopPointReached. A player set to play
// on awake (the engine's default) starts when it becomes active and enabled, and stops when not.
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        // Every player made, so that those that become inactive can be stopped.
        private static readonly List<VideoPlayer> players = new List<VideoPlayer>();

        private bool live;

        public event EventHandler loopPointReached;

        public bool playOnAwake { get; set; } = true;
        public double length { get; set; }
        public double time { get; private set; }
        public bool isPlaying { get; private set; }

        // Stepped once a frame through the engine's hook (stand-in components get no messages).
        static VideoPlayer()
        {
            Engine.AfterLateUpdate += StepAll;
        }

        public VideoPlayer()
        {
            players.Add(this);
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        static void StepAll()
        {
            HashSet<VideoPlayer> active = new HashSet<VideoPlayer>();
            foreach (VideoPlayer p in FindObjectsOfType<VideoPlayer>())
            {
                if (p.isActiveAndEnabled)
                {
                    active.Add(p);
                }
            }
            players.RemoveAll(p => p.destroyed);
            foreach (VideoPlayer p in players.ToArray())
            {
                if (active.Contains(p))
                {
                    if (!p.live)
                    {
                        p.live = true;
                        if (p.playOnAwake)
                        {
                            p.Play();
                        }
                    }
                    p.Step();
                }
                else if (p.live)
                {
                    p.live = false;
                    p.Stop();
                }
            }
        }

        void Step()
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
