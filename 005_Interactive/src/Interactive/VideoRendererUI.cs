/*
 * UI graphic that draws a video source's texture and repaints when the first decoded frame
 * arrives. When AutoShow is on, it also tints itself white while the video plays and black when it
 * finishes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DrabeLia.Video
{
    [AddComponentMenu("DrabeLia/Video/Video Renderer (UI)")]
    public class VideoRendererUI : MaskableGraphic
    {
        [Header("Video settings")]
        public VideoSourceComponent Source;
        public bool AutoShow = true;

        //----------------------------------------------------------------------

        private Texture _mainTexture;

        public override Texture mainTexture
        {
            get
            {
                return _mainTexture;
            }
        }

        protected override void Awake()
        {
            base.Awake();

            // Graphic components also run in edit mode, so the source is only read and subscribed
            // to in play mode. OnDestroy uses the same guard when unsubscribing.
            if (Application.isPlaying)
            {
                _mainTexture = Source.Texture;
                Source.OnFirstFrame += OnFirstFrame;
                Source.OnFinish += OnFinish;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (Application.isPlaying)
            {
                Source.OnFirstFrame -= OnFirstFrame;
                Source.OnFinish -= OnFinish;
            }
        }

        private void OnFirstFrame(VideoSourceComponent video)
        {
            _mainTexture = video.Texture;
            // Marks the material dirty so the graphic redraws using the new texture that
            // mainTexture now returns.
            SetMaterialDirty();

            if (AutoShow)
            {
                color = Color.white;
            }
        }

        private void OnFinish(VideoSourceComponent video)
        {
            if (AutoShow)
            {
                color = Color.black;
            }
        }
    }
}
