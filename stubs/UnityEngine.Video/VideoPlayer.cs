// Stand-in for the Unity engine's VideoPlayer: prepares a file that exists, reads its length from the
// mp4 header (the 'mvhd' box), plays it for that long at 30 frames a second and raises its events.
using System;
using System.IO;

namespace UnityEngine.Video
{
    public enum VideoSource
    {
        Url
    }

    public enum VideoRenderMode
    {
        RenderTexture    }

    public enum VideoAspectRatio
    {
        FitHorizontally,
        FitInside    }

    public enum VideoAudioOutputMode
    {
        AudioSource    }

    public class VideoClip : Object
    {
        public double length;
    }

    public sealed class VideoPlayer : Behaviour, ITick
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event EventHandler started;
        public event FrameReadyEventHandler frameReady;

        public RenderTexture targetTexture;
        public VideoSource source;
        public bool playOnAwake;
        public VideoRenderMode renderMode;
        public VideoAspectRatio aspectRatio;
        public VideoAudioOutputMode audioOutputMode;
        public ushort controlledAudioTrackCount;
        public bool isLooping;
        public bool sendFrameReadyEvents;
        public string url;
        public VideoClip clip;

        public float frameRate
        {
            // Fixed at 30 in this stub, while Unity reports the frame rate of the video itself.
            get { return 30f; }
        }

        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public double length { get; private set; }
        public double time { get; set; }

        public long frame
        {
            // Derived from time at 30 frames a second, so 2.5 s gives frame 75. Unity reports the
            // frame the decoder is showing.
            get { return (long)(time * frameRate); }
        }

        public ulong frameCount
        {
            get { return (ulong)(length * frameRate); }
        }

        bool _Preparing;
        bool _PlayWhenPrepared;
        long _LastFrame = -1;

        /// <summary>
        /// Does nothing in this stub, so no sound is routed. In Unity it sends the given audio
        /// track to that AudioSource.
        /// </summary>
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source)
        {
        }

        /// <summary>
        /// Only url is read here, whatever source and clip say, and preparation ends on the next
        /// Tick. Unity's Prepare works in the background and can also use a VideoClip.
        /// </summary>
        public void Prepare()
        {
            if (isPrepared || _Preparing) return;
            if (string.IsNullOrEmpty(url) || !File.Exists(url))
            {
                Debug.LogError("VideoPlayer cannot play url : " + url);
                return;
            }
            length = ReadDuration(url);
            _Preparing = true;
        }

        public void Play()
        {
            if (!isPrepared)
            {
                _PlayWhenPrepared = true;
                Prepare();
                return;
            }
            isPaused = false;
            if (isPlaying) return;
            isPlaying = true;
            _LastFrame = -1;
            started?.Invoke(this);
        }

        public void Pause()
        {
            if (!isPlaying) return;
            isPlaying = false;
            isPaused = true;
        }

        public void Stop()
        {
            isPlaying = isPaused = isPrepared = _Preparing = _PlayWhenPrepared = false;
            time = 0;
        }

        void ITick.Tick()
        {
            if (_Preparing)
            {
                _Preparing = false;
                isPrepared = true;
                prepareCompleted?.Invoke(this);
                if (_PlayWhenPrepared)
                {
                    _PlayWhenPrepared = false;
                    Play();
                }
                return;
            }
            if (!isPlaying) return;
            if (sendFrameReadyEvents && frame != _LastFrame)
            {
                _LastFrame = frame;
                frameReady?.Invoke(this, frame);
            }
            time += Time.unscaledDeltaTime;
            if (time < length) return;
            if (isLooping)
            {
                time = 0;
            }
            else
            {
                time = length;
                isPlaying = false;
            }
            loopPointReached?.Invoke(this);
        }

        /// <summary>Seconds of an mp4 file: the duration over the timescale of its movie header.</summary>
        static double ReadDuration(string path)
        {
            var data = File.ReadAllBytes(path);
            int moov = FindBox(data, 0, data.Length, "moov");
            if (moov < 0) return 0;
            int mvhd = FindBox(data, moov + 8, moov + (int)ReadUInt(data, moov, 4), "mvhd");
            if (mvhd < 0) return 0;
            int p = mvhd + 8;
            bool v1 = data[p] == 1;
            p += 4 + (v1 ? 16 : 8);
            double timescale = ReadUInt(data, p, 4);
            double duration = ReadUInt(data, p + 4, v1 ? 8 : 4);
            return timescale > 0 ? duration / timescale : 0;
        }

        static int FindBox(byte[] data, int start, int end, string type)
        {
            for (int p = start; p + 8 <= end;)
            {
                long size = ReadUInt(data, p, 4);
                if (System.Text.Encoding.ASCII.GetString(data, p + 4, 4) == type) return p;
                if (size < 8) return -1;
                p += (int)size;
            }
            return -1;
        }

        static long ReadUInt(byte[] data, int p, int count)
        {
            long v = 0;
            for (int i = 0; i < count; i++) v = (v << 8) | data[p + i];
            return v;
        }
    }
}
