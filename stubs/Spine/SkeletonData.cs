// Stand-in for the Spine runtime's SkeletonData: the animations of a skeleton that key events, with their lengths
// (the Host's table gives a skeleton its data); an animation that it doesn't hold keys none.
using System.Collections.Generic;

namespace Spine
{
    public class SkeletonData
    {
        readonly List<Animation> _Animations;

        public SkeletonData(params Animation[] animations)
        {
            _Animations = new List<Animation>(animations);
        }

        internal Animation FindAnimation(string animationName)
        {
            // A null name finds nothing here; Spine's runtime throws.
            return _Animations.Find(a => a.Name == animationName);
        }
    }
}
