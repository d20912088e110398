// Stand-in for the Unity engine: a video player whose clip is a blank placeholder of a set length.
namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length;
    }

    public class VideoPlayer : Component
    {
        public delegate void EventHandler(VideoPlayer source);

        public event EventHandler loopPointReached;
        public VideoClip clip;
        public double time;
        private bool playing;

        public void Play()
        {
            playing = true;
        }

        /// <summary>
        /// Advances the clip; at its end playback stops and loopPointReached is raised.
        /// </summary>
        private void Update()
        {
            if (playing && (time += Time.deltaTime) >= clip.length)
            {
                playing = false;
                loopPointReached?.Invoke(this);
            }
        }
    }
}
