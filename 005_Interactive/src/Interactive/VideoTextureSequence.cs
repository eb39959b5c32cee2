/*
 * Double-buffers two VideoTexture players so the next clip can be prepared while the current one
 * plays. Open loads a clip into the inactive player, and Play stops the active player and swaps
 * the two roles. Texture, Filename, time and playing state come from the active player, while
 * IsReady reports whether the queued clip is ready. Events from the players are forwarded through
 * handlers that remove themselves after firing.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace DrabeLia.Video
{
    [AddComponentMenu("DrabeLia/Video/Video Texture Sequence")]
    public class VideoTextureSequence : VideoSourceComponent
    {
        public VideoTexture Video1;
        public VideoTexture Video2;

        //----------------------------------------------------------------------

        private bool _AutoPlay;

        private float _Volume = 1f;

        //----------------------------------------------------------------------

        private VideoTexture ActivePlayer
        {
            get;
            set;
        }

        /// <summary>
        /// Example: after Awake ActivePlayer is Video1, so the first Open goes to Video2. After
        /// Play swaps the roles, the next Open goes to Video1.
        /// </summary>
        private VideoTexture InactivePlayer
        {
            get
            {
                if (ActivePlayer == Video1)
                    return Video2;
                else
                    return Video1;
            }
        }

        public override Texture Texture
        {
            get
            {
                return ActivePlayer?.Texture;
            }
        }

        public override string Filename
        {
            get
            {
                return ActivePlayer?.Filename;
            }
        }

        public override bool IsReady
        {
            get
            {
                return InactivePlayer?.IsReady ?? false;
            }
        }

        public override bool IsPlaying
        {
            get
            {
                return ActivePlayer?.IsPlaying ?? false;
            }
        }

        public override double CurrentTime
        {
            get
            {
                return ActivePlayer?.CurrentTime ?? 0.0;
            }
        }

        public override double Duration
        {
            get
            {
                return ActivePlayer?.Duration ?? 0.0;
            }
        }

        public override float Volume
        {
            get
            {
                return _Volume;
            }

            // Applied to both players so that a queued clip already has the right volume when it
            // becomes active.
            set
            {
                _Volume = value;
                Video1.Volume = value;
                Video2.Volume = value;
            }
        }

        private void Awake()
        {
            ActivePlayer = Video1;
        }

        public override void Open(string filename, bool autoPlay, bool loop)
        {
            // A non-empty Filename on the inactive player means a clip is already queued there.
            if (!string.IsNullOrEmpty(InactivePlayer.Filename))
            {
                LogError("Video already queued");
                return;
            }

            _AutoPlay = autoPlay;
            
            InactivePlayer.OnReady += VideoReady;
            // Opens with autoplay off, so the sequence decides when to swap and play, through
            // VideoReady.
            InactivePlayer.Open(filename, false, loop);
        }
        
        public override void Play()
        {
            if (!InactivePlayer.IsReady)
            {
                LogError("Not ready to play");
                return;
            }

            // Handlers come off the outgoing player before it stops, so its events are no longer
            // forwarded.
            ActivePlayer.OnFirstFrame -= VideoFirstFrame;
            ActivePlayer.OnFinish -= VideoFinished;

            // Stopping the outgoing player clears its Filename, which lets it accept the next Open
            // once it becomes the inactive player.
            ActivePlayer.Stop();
            ActivePlayer = InactivePlayer;

            ActivePlayer.OnFirstFrame += VideoFirstFrame;
            ActivePlayer.OnFinish += VideoFinished;

            ActivePlayer.Play();
        }

        public override void Pause()
        {
            ActivePlayer.Pause();
        }

        public override void Resume()
        {
            ActivePlayer.Resume();
        }
        
        public override void Stop()
        {
            // Removing a handler that was never added does nothing, so each removal here needs no
            // condition.
            Video1.OnReady -= VideoReady;
            Video1.OnFirstFrame -= VideoFirstFrame;
            Video1.OnFinish -= VideoFinished;
            Video1.Stop();

            Video2.OnReady -= VideoReady;
            Video2.OnFirstFrame -= VideoFirstFrame;
            Video2.OnFinish -= VideoFinished;
            Video2.Stop();
        }

        public override void SeekTo(double timeInSeconds)
        {
            ActivePlayer.SeekTo(timeInSeconds);
        }

        public override void DrawDebugInfo()
        {
            // Labels separate the two players' debug lines, since both are shown whichever one is
            // active.
            GUILayout.Label("Video1");
            Video1.DrawDebugInfo();
            GUILayout.Label("Video2");
            Video2.DrawDebugInfo();
        }

        public override void RefreshVolume()
        {
            Video1.RefreshVolume();
            Video2.RefreshVolume();
        }

        //----------------------------------------------------------------------

        private void VideoReady(VideoSourceComponent video)
        {
            // Removed on arrival so each Open forwards OnReady once; with autoplay, the queued
            // clip then swaps in straight away.
            video.OnReady -= VideoReady;
            InvokeOnReady();

            if (_AutoPlay)
            {
                Play();
            }
        }

        private void VideoFirstFrame(VideoSourceComponent video)
        {
            // OnFirstFrame and OnFinish handlers remove themselves in the same way, so each is
            // forwarded once per played clip.
            video.OnFirstFrame -= VideoFirstFrame;
            InvokeOnFirstFrame();
        }

        private void VideoFinished(VideoSourceComponent video)
        {
            video.OnFinish -= VideoFinished;
            InvokeOnFinish();
        }

        //----------------------------------------------------------------------

        [Conditional("ENABLE_LOGGING")]
        private void Log(string message)
        {
            Debug.Log("[VideoTextureSequence] " + message);
        }

        private void LogError(string message)
        {
            Debug.LogError("[VideoTextureSequence] " + message);
        }
    }
}
