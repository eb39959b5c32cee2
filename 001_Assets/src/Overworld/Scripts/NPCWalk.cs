/*
 * Walks a Spine NPC back and forth at 4 units per second. It turns around on "TurnAround" triggers
 * unless InteractStaff.StaffOnJob is true. While OverworldDialogue.StopStaffWalk is true it stands
 * in IDLE. MoveTrigger makes walking restart once, in the remembered direction, when the stop is
 * lifted.
 */
using UnityEngine;
using Spine.Unity;
using Resources2DDL;

public class NPCWalk : MonoBehaviour
{

    private SkeletonAnimation skeletonAnimation;

    private bool WalkLeftToRight;
    private bool WalkRightToLeft;
    private bool Move;
    private bool MoveTrigger;
    private bool TurnTrigger;

    /// <summary>
    /// This holds the last animation set, so calling SetAnimation again with the same name does not
    /// restart a looping animation.
    /// </summary>
    private string currentAnimation = "";

    void Start()
    {
        skeletonAnimation = gameObject.GetComponent<SkeletonAnimation>();

        WalkLeftToRight = true;
        WalkToRight();
    }


    void Update()
    {

        if (WalkLeftToRight && Move)
        {
            // Movement only happens while Move is true; Start sets the direction but leaves Move
            // false until the first Update with the stop off.
            transform.Translate(4 * Time.deltaTime, 0, 0);

        }

        if (WalkRightToLeft && Move)
        {
            transform.Translate(-4 * Time.deltaTime, 0, 0);

        }

        // While the stop is on, Stop runs every frame and MoveTrigger is cleared, so the block
        // below fires again on the first free frame.
        if (OverworldDialogue.StopStaffWalk == true)
        {
            Stop();
            MoveTrigger = false;
            TurnTrigger = false;

        }

        if (OverworldDialogue.StopStaffWalk == false)
        {
            if (!MoveTrigger)
            {
                Move = true;
                MoveTrigger = true;

                // The walk call re-applies the flip for the remembered direction, because Stop
                // faced the skeleton right.
                if (WalkLeftToRight)
                {

                    WalkToRight();
                }

                if (WalkRightToLeft)
                {
                    WalkToLeft();
                }
            }
        }

    }

    void SetAnimation(string name, bool loop)
    {
        if (name == currentAnimation)
            return;

        skeletonAnimation.state.SetAnimation(0, name, loop);
        currentAnimation = name;
    }

    public void WalkToRight()
    {

        WalkLeftToRight = true;
        WalkRightToLeft = false;

        skeletonAnimation.skeleton.FlipX = false;
        skeletonAnimation.loop = true;
        SetAnimation("WALKING", true);

    }

    public void WalkToLeft()
    {

        WalkRightToLeft = true;
        WalkLeftToRight = false;

        skeletonAnimation.skeleton.FlipX = true;
        skeletonAnimation.loop = true;
        SetAnimation("WALKING", true);

    }


    public void Stop()
    {
        Move = false;
        // Standing still always faces right, whichever way the NPC was walking.
        skeletonAnimation.skeleton.FlipX = false;
        SetAnimation("IDLE", true);

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "TurnAround")
        {

            if (InteractStaff.StaffOnJob == false)
            {
                // TurnTrigger is set by whichever branch runs first, so the second branch cannot
                // flip the direction straight back in the same trigger.
                TurnTrigger = false;

                if (WalkLeftToRight && !TurnTrigger)
                {
                    WalkLeftToRight = false;
                    WalkRightToLeft = true;
                    WalkToLeft();
                    TurnTrigger = true;
                }

                if (WalkRightToLeft && !TurnTrigger)
                {
                    WalkLeftToRight = true;
                    WalkRightToLeft = false;
                    WalkToRight();
                    TurnTrigger = true;
                }
            }
        }
    }
}
