// Stand-in for the Standard Assets' drunk motion-blur camera effect: only whether it is enabled is kept.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class MotionBlurDrunk : Behaviour
    {
    }
}
