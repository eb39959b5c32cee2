/*
 * Image whose preferred height is always FixedHeight. With preserveAspect on, its preferred width
 * follows the sprite's ratio, so a 64×16 sprite at height 32 gives 128; with no sprite the width
 * is 0.
 */
using UnityEngine.UI;

public class FixedHeightImage : Image {

    public float FixedHeight = 32;

    public override float preferredWidth {
        get {
            if (overrideSprite == null)
            {
                return 0;
            }

            if (this.preserveAspect)
            {
                float aspectRatio = overrideSprite.rect.size.x / overrideSprite.rect.size.y;
                return FixedHeight * aspectRatio;
            }

            return base.preferredWidth;
        }
    }

    public override float preferredHeight
    {
        get
        {
            return FixedHeight;
        }
    }

}
