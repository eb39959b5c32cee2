// Stand-in for the Unity engine's UI Image and RawImage: the Image keeps its sprite and fill; nothing is
// drawn or laid out (preferred sizes are 0).
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        Sprite _OverrideSprite;

        public Sprite sprite { get; set; }

        /// <summary>The sprite shown in place of sprite, or sprite when none is set.</summary>
        public Sprite overrideSprite
        {
            get { return _OverrideSprite != null ? _OverrideSprite : sprite; }
            set { _OverrideSprite = value; }
        }

        public bool preserveAspect { get; set; }

        public virtual float preferredWidth
        {
            get { return 0f; }
        }

        public virtual float preferredHeight
        {
            get { return 0f; }
        }
    }

    public class RawImage : MaskableGraphic
    {
    }
}
