/*
 * Abstract contract shared by the single-clip and sequenced video players. Renderers read Texture
 * and subscribe to OnReady, OnFirstFrame and OnFinish, while subclasses implement opening,
 * playback, seeking and volume. Subclasses cannot raise these events directly, so they call the
 * protected Invoke helpers, which pass this component as the argument.
 */
using System;
using UnityEngine;
using DrabeLia.Core;

namespace DrabeLia.Video
{
    public abstract class VideoSourceComponent : MonoBehaviour
    {
        //----------------------------------------------------------------------

        public abstract Texture Texture { get; }
        public abstract string Filename { get; }
        public abstract bool IsReady { get; }
        public abstract bool IsPlaying { get; }
        public abstract double CurrentTime { get; }
        public abstract double Duration { get; }

        /// <summary>
        /// In the subclasses shown, setting Volume stores the value and applies it to audio output
        /// right away.
        /// </summary>
        public abstract float Volume { get; set; }

        //----------------------------------------------------------------------

        public event Action<VideoSourceComponent> OnReady;
        /// <summary>
        /// Renderers use this event to read Texture again, because the texture may not be final
        /// when they first read it.
        /// </summary>
        public event Action<VideoSourceComponent> OnFirstFrame;
        public event Action<VideoSourceComponent> OnFinish;

        //----------------------------------------------------------------------

        public abstract void Open(string filename, bool autoPlay, bool loop);

        public abstract void Play();
        public abstract void Pause();
        public abstract void Resume();
        public abstract void Stop();
        public abstract void SeekTo(double timeInSeconds);

        public abstract void RefreshVolume();

        //----------------------------------------------------------------------

        protected void InvokeOnReady()
        {
            OnReady.SafeInvoke(this);
        }

        protected void InvokeOnFirstFrame()
        {
            OnFirstFrame.SafeInvoke(this);
        }

        protected void InvokeOnFinish()
        {
            OnFinish.SafeInvoke(this);
        }

        //----------------------------------------------------------------------

        public virtual void DrawDebugInfo()
        {
            // GUILayout only works inside OnGUI, so call this from an OnGUI handler. Times print
            // with three decimals, for example "Time 1.250 / 12.000".
            GUILayout.Label(string.Format("{0} - Ready {1}, Playing {2}, ", Filename, IsReady, IsPlaying) +
                string.Format("Time {0:F3} / {1:F3}", CurrentTime, Duration));
        }
    }
}
