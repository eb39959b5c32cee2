// Stand-in for the Unity engine's sound: an AudioSource keeps what scripts set (clip, volume, mute, loop) and
// is playing for as long as Unity's would (a clip that doesn't loop ends after its length, in real time; a clip
// of length 0, or no clip, plays until stopped); nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds of sound (set by whoever makes the clip; 0 when unknown).</summary>
        public float length;
    }

    public class AudioSource : Behaviour, ITick
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public bool loop;

        bool _Playing;
        bool _Scheduled;
        float _Delay;
        float _Elapsed;
        float _OneShotLeft;

        /// <summary>True while the clip or a one-shot plays (not while a PlayDelayed start is still waiting).</summary>
        public bool isPlaying
        {
            get { return _Playing || _OneShotLeft > 0f; }
        }

        public void Play()
        {
            _Scheduled = false;
            _Playing = true;
            _Elapsed = 0f;
        }

        public void PlayDelayed(float delay)
        {
            if (delay <= 0f)
            {
                Play();
                return;
            }
            _Playing = false;
            _Scheduled = true;
            _Delay = delay;
        }

        /// <summary>Plays a clip over whatever plays, leaving <see cref="clip"/> alone; a clip of length 0 ends at once.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null)
            {
                Debug.LogError("PlayOneShot was called with a null AudioClip.");
                return;
            }
            if (clip.length > _OneShotLeft) _OneShotLeft = clip.length;
        }

        public void Stop()
        {
            _Playing = _Scheduled = false;
            _OneShotLeft = _Elapsed = 0f;
        }

        void ITick.Tick()
        {
            float dt = Time.unscaledDeltaTime;
            if (_OneShotLeft > 0f) _OneShotLeft -= dt;
            if (_Scheduled)
            {
                _Delay -= dt;
                if (_Delay > 0f) return;
                _Scheduled = false;
                _Playing = true;
                _Elapsed = -_Delay;
            }
            else if (_Playing)
            {
                _Elapsed += dt;
            }
            if (_Playing && !loop && clip != null && clip.length > 0f && _Elapsed >= clip.length) _Playing = false;
        }
    }
}
