/*
 * On start, destroys this character when TedWalking.FacingRight is false; otherwise keeps it and
 * flips its Spine skeleton on the X axis.
 */
using UnityEngine;
using Spine.Unity;

public class ConvoCharacterDelete : MonoBehaviour
{
    #region Animation

    SkeletonAnimation skeletonAnimation;

    #endregion

    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();

        if (TedWalking.FacingRight == false)
        {
            Destroy(gameObject);
        }
        else
        {
            skeletonAnimation.Skeleton.FlipX = true;
        }
    }
}
