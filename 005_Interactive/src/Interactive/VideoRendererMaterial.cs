/*
 * Shows a video source's texture on a material. The texture is assigned in Awake and assigned
 * again when the source reports its first frame, because the source's Texture may have changed by
 * then.
 */
using UnityEngine;

namespace DrabeLia.Video
{
    [AddComponentMenu("DrabeLia/Video/Video Renderer (Material)")]
    public class VideoRendererMaterial : MonoBehaviour
    {
        public VideoSourceComponent Source;
        public Material Material;
        public string TextureProperty = "_MainTex";

        //----------------------------------------------------------------------

        private void Awake()
        {
            Material.SetTexture(TextureProperty, Source.Texture);
            Source.OnFirstFrame += OnFirstFrame;
        }

        private void OnDestroy()
        {
            // Unsubscribes so that a source which outlives this renderer stops calling into it.
            Source.OnFirstFrame -= OnFirstFrame;
        }

        private void OnFirstFrame(VideoSourceComponent video)
        {
            Material.SetTexture(TextureProperty, video.Texture);
        }
    }
}
