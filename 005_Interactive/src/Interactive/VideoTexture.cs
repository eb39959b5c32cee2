/*
 * Plays one .mp4 from a Videos folder into a RenderTexture, using a VideoPlayer added at Awake,
 * and routes its audio to the required AudioSource. Open stops the current clip, points the player
 * at the file and prepares it. When preparation completes, OnReady is raised and, with autoplay,
 * Play is called; Play then waits for the first decoded frame to raise OnFirstFrame. Non-looping
 * clips raise OnFinish at the loop point, and Update keeps Duration current and mutes audio on the
 * last frame.
 */
#define ENABLE_LOGGING

using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.Video;
using Debug = UnityEngine.Debug;

namespace DrabeLia.Video
{
    [AddComponentMenu("DrabeLia/Video/Video Texture")]
    [RequireComponent(typeof(AudioSource))]
    public class VideoTexture : VideoSourceComponent
    {
        [Header("RenderTexture dimensions")]
        public int TextureWidth = 1920;
        public int TextureHeight = 1080;

        //----------------------------------------------------------------------

        private static string _VideoFolder;

        private VideoPlayer _Video;
        private AudioSource _Audio;
        private RenderTexture _Texture;
        private string _Filename;
        private bool _IsReady;
        private double _Duration;
        private bool _AutoPlay;

        /// <summary>
        /// Kept apart from the AudioSource because Update sets the source's volume to zero on the
        /// last frame; RefreshVolume restores it from this field.
        /// </summary>
        private float _Volume = 1f;

        /// <summary>
        /// Rendered-frame numbers of the last handled prepare and first-frame callbacks. A value of
        /// -1 means no callback has been handled yet.
        /// </summary>
        private int _PrepareFrameId = -1;
        private int _FirstFrameId = -1;

        //----------------------------------------------------------------------

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        private static void StaticInit()
        {
            // Runs before the first scene loads, so the folder is set before any Awake or Open. It
            // resolves to a Videos folder one level above Application.dataPath.
            _VideoFolder = Path.Combine(Application.dataPath, "../Videos");
        }
        
        public override Texture Texture
        {
            get
            {
                return _Texture;
            }
        }

        public override string Filename
        {
            get
            {
                return _Filename;
            }
        }

        public override bool IsReady
        {
            get
            {
                return _IsReady;
            }
        }

        public override bool IsPlaying
        {
            get
            {
                return _Video?.isPlaying ?? false;
            }
        }

        public override double CurrentTime
        {
            get
            {
                return _Video?.time ?? 0.0;
            }
        }

        public override double Duration
        {
            get
            {
                return _Duration;
            }
        }

        public override float Volume
        {
            get
            {
                return _Volume;
            }

            set
            {
                _Volume = value;
                RefreshVolume();
            }
        }
        
        public VideoPlayer Video
        {
            get { return _Video; }
        }

        private void Awake()
        {
            _Texture = new RenderTexture(TextureWidth, TextureHeight, 0);
            _Texture.name = string.Format("VideoTexture RenderTexture ({0}x{1})", TextureWidth, TextureHeight);

            // Fills the texture with black so renderers that bind it before the first frame show
            // black.
            Graphics.Blit(Texture2D.blackTexture, _Texture);

            _Audio = GetComponent<AudioSource>();
            
            _Video = gameObject.AddComponent<VideoPlayer>();
            _Video.targetTexture = _Texture;
            _Video.source = VideoSource.Url;
            // Playback starts only through Open and Play, never automatically.
            _Video.playOnAwake = false;
            _Video.renderMode = VideoRenderMode.RenderTexture;
            _Video.aspectRatio = VideoAspectRatio.FitInside;

            _Video.audioOutputMode = VideoAudioOutputMode.AudioSource;
            _Video.controlledAudioTrackCount = 1;
            _Video.SetTargetAudioSource(0, _Audio);
        }

        private void Update()
        {
            // For a non-looping clip, audio is muted on the last frame. For example, with a
            // frameCount of 300 it is muted at frame 299; volume comes back through RefreshVolume
            // on the next clip's first frame.
            if (_Video.isPlaying &&
                !_Video.isLooping &&
                _Video.frame == ((long)_Video.frameCount -1)) // -1 since ending frame count is off by 1!
            {
                _Audio.volume = 0.0f;
            }


            // While playing or paused, Duration keeps the last positive length, so a momentary
            // length of 0 does not overwrite it. Otherwise it resets to 0.
            if (_Video.isPlaying || _Video.isPaused)
            {
                double length = _Video.length;
                if (length > 0.0)
                {
                    _Duration = length;
                }
            }
            else
            {
                _Duration = 0.0;
            }
        }

        public override void Open(string filename, bool autoPlay, bool loop = false)
        {
            Log(string.Format("Open: {0}, autoPlay: {1}, loop: {2}", filename, autoPlay, loop));

            // Stopping first clears Filename and IsReady, so a missing file leaves the component
            // with no clip.
            Stop();

            // The name is given without an extension; for example, "intro" resolves to intro.mp4
            // inside the Videos folder.
            string path = Path.Combine(_VideoFolder, filename + ".mp4");

            if (!File.Exists(path))
            {
                LogError("Video file doesn't exist: " + path);
                return;
            }
            
            _Filename = filename;
            _Video.isLooping = loop;
            _Video.aspectRatio = VideoAspectRatio.FitHorizontally;
            _Video.url = path;
            _AutoPlay = autoPlay;

            if (_Video.isPrepared)
            {
                Log("_Video is Prepared");
                VideoPrepareCompleted(_Video);
            }
            else
            {
                Log("Preparing _Video");
                _Video.prepareCompleted += VideoPrepareCompleted;
                _Video.Prepare();
            }
            
            if (!loop)
            {
                Log("Subscribing to Loop point reached");
                // Removing the handler before adding it keeps a single subscription no matter how
                // many times Open is called.
                _Video.loopPointReached -= VideoLoopPointReached;
                _Video.loopPointReached += VideoLoopPointReached;
            }
        }

        public override void Play()
        {
            Log("Play");
            _Video.Play();
            // Frame-ready events stay on only until VideoFirstFrame receives one and switches them
            // off.
            _Video.sendFrameReadyEvents = true;
            _Video.frameReady += VideoFirstFrame;
        }
        
        public override void Pause()
        {
            Log("Pause");
            _Video.Pause();
        }

        public override void Resume()
        {
            Log("Resume");
            // Calls the player's Play directly, so no first-frame handler is added and
            // OnFirstFrame is not raised on resume.
            _Video.Play();
        }

        public override void Stop()
        {
            Log("Stop");
            _Filename = null;
            _IsReady = false;

            if (_Video)
            {
                _Video.Stop();
            }          
        }

        public override void SeekTo(double timeInSeconds)
        {
            Log(string.Format("SeekTo {0:F3}", timeInSeconds));
            _Video.time = timeInSeconds;
        }

        public override void RefreshVolume()
        {
            Log(string.Format("RefreshVolume {0:F3}", _Volume));
            _Audio.volume = _Volume;
        }

        /// <summary>
        /// Returns true on a second call within the same rendered frame; otherwise it stores the
        /// current frame and returns false. Example: frame holds -1 and renderedFrameCount is 120,
        /// so it stores 120 and returns false, and another call during frame 120 returns true.
        /// </summary>
        private bool AlreadyOccurredThisFrame(ref int frame)
        {
            if (frame == Time.renderedFrameCount)
            {
                return true;
            }

            frame = Time.renderedFrameCount;
            return false;
        }

        private void VideoPrepareCompleted(VideoPlayer player)
        {
            Log("VideoPrepareCompleted");
            // The handler is removed before the duplicate check, so no subscription is left over
            // even when this call is ignored.
            player.prepareCompleted -= VideoPrepareCompleted;

            if (AlreadyOccurredThisFrame(ref _PrepareFrameId))
            {
                Log("AlreadyOccurredThisFrame");
                return;
            }

            _IsReady = true;
            InvokeOnReady();

            if(_AutoPlay)
            {
                Play();
            }
        }

        private void VideoFirstFrame(VideoPlayer player, long frameId)
        {
            Log("VideoFirstFrame");

            _Video.sendFrameReadyEvents = false;
            _Video.frameReady -= VideoFirstFrame;

            if (AlreadyOccurredThisFrame(ref _FirstFrameId))
            {
                return;
            }

            InvokeOnFirstFrame();
            // Restores the stored volume, undoing the mute that Update applied on a previous
            // clip's last frame.
            RefreshVolume();
        }

        private void VideoLoopPointReached(VideoPlayer player)
        {
            Log("VideoLoopPointReached");
            if (!player.isLooping)
            {
                // The handler removes itself, so OnFinish is raised once per Open of a non-looping
                // clip.
                _Video.loopPointReached -= VideoLoopPointReached;
                InvokeOnFinish();
            }
        }

        /// <summary>
        /// ENABLE_LOGGING is defined at the top of this file. Without it, calls to Log and the
        /// formatting of their arguments are left out of the build.
        /// </summary>
        [Conditional("ENABLE_LOGGING")]
        private static void Log(string message)
        {
            Debug.Log("[VideoTexture] " + message);
        }

        private static void LogError(string message)
        {
            Debug.LogError("[VideoTexture] " + message);
        }
    }
}
