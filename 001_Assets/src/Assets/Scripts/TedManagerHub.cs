/*
 * Switches the hub character's Spine animation each frame between TALKING and IDLE, using the
 * TheoTalking and AllowTalkingAnimation flags of the DialogueManagerHub object.
 */
using Spine.Unity;
using UnityEngine;

public class TedManagerHub : MonoBehaviour
{

    SkeletonAnimation skeletonAnimation;

    // Start is called before the first frame update
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
    }

    public void Update()
    {
        // Looked up every frame, so an object named DialogueManagerHub must exist while this runs.
        DialogueManager_Hub DialogueManagerHub_Script = GameObject.Find("DialogueManagerHub").GetComponent<DialogueManager_Hub>();

       

        if (DialogueManagerHub_Script.TheoTalking == true && DialogueManagerHub_Script.AllowTalkingAnimation == true)
        {
            skeletonAnimation.AnimationName = "TALKING";
            
        }
        else
        {
            skeletonAnimation.AnimationName = "IDLE";

        }
    }
}
