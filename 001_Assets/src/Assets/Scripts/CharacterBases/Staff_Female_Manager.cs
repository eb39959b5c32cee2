/*
 * Dresses a Spine-animated female staff character and moves her on and off screen. Start caches
 * the SkeletonAnimation and subscribes to its events. It then sets slot attachments, first from
 * the shared static femaleStaffNumber and then from the GameObject tag, and finally picks
 * scene-specific behaviour. Update slides the object sideways while a walk flag is set: a "Stop"
 * trigger ends the walk-in, Dismiss starts the walk-out, and a "DestroyStaff" trigger removes the
 * object. Spine footstep events play footstep sounds.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.SceneManagement;

public class Staff_Female_Manager : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Start, while UpdateStaffAttachments, Dismiss and the walk-out branch of
    /// Update all use it, so they depend on Start having run first.
    /// </summary>
    SkeletonAnimation skeletonAnimation;
    string currentAnimation = "";

    [SpineEvent]
    public string footstepEventName = "Footstep1";
    /// <summary>
    /// Slot and attachment names are chosen in the Inspector, where the SpineSlot and
    /// SpineAttachment attributes offer names from the skeleton data. Each slot below is paired
    /// with the attachments that Start and UpdateStaffAttachments put into it.
    /// </summary>
    [SpineSlot]
    public string headSlot;


    [SpineAttachment]
    public string femaleHead1;
    [SpineAttachment]
    public string femaleHead2;

    [SpineSlot]
    public string hairSlot;
    [SpineAttachment]
    public string hairAttachmentNull;
    [SpineAttachment]
    public string hairAttachment1;
    [SpineAttachment]
    public string hairAttachment2;

    [SpineSlot]
    public string fringeSlot;
    [SpineAttachment]
    public string fringeAttachment1;


    [SpineSlot]
    public string bodySlot;
    [SpineAttachment]
    public string bodyAttachment1;
    [SpineAttachment]
    public string bodyAttachment2;
    [SpineAttachment]
    public string bodyAttachment3;

    [SpineSlot]
    public string expressionSlot1;
    [SpineAttachment]
    public string expressionSlot1_happy;
    [SpineAttachment]
    public string expressionSlot1_neutral;
    [SpineAttachment]
    public string expressionSlot1_unhappy;

    [SpineSlot]
    public string expressionSlot2;
    [SpineAttachment]
    public string expressionSlot2_happy;
    [SpineAttachment]
    public string expressionSlot2_neutral;
    [SpineAttachment]
    public string expressionSlot2_unhappy;

    [SpineSlot]
    public string sleeveSlot;
    [SpineAttachment]
    public string sleeveAttachment1;
    [SpineAttachment]
    public string sleeveTattoo;

    [SpineSlot]
    public string scarfSlot;
    [SpineAttachment]
    public string scarfAttachment;
    [SpineAttachment]
    public string barkeepScarfAttachment;

    /// <summary>
    /// Static, so one value is shared by every instance and must be set before Start or
    /// UpdateStaffAttachments runs. In Start only 4, 5, 6, 9, 11 and 13 select an outfit; any other
    /// value keeps the skeleton's setup-pose attachments unless a tag block matches.
    /// </summary>
    public static int femaleStaffNumber;

    bool WalkForwardFromRight;
    bool LeaveRoomToRight;

    // Use this for initialization
    public void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();

        // Routes every Spine event raised on this animation state to OnEvent, which reacts only to
        // the two footstep names.
        skeletonAnimation.state.Event += OnEvent;

        // Staff # 3
        if (femaleStaffNumber == 4)
        {
            // The number blocks are separate ifs on one value, so at most one of them runs; each
            // sets only the slots it lists and leaves the rest as they were.
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead2);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment2);
            skeletonAnimation.Skeleton.SetAttachment(fringeSlot, fringeAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);
            // A null attachment name empties the slot, so the first expression slot shows nothing
            // while the second shows expressionSlot2_happy.
            skeletonAnimation.Skeleton.SetAttachment(expressionSlot1, null);
            skeletonAnimation.Skeleton.SetAttachment(expressionSlot2, expressionSlot2_happy);
        }
        // Staff # 4
        if (femaleStaffNumber == 5)
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead1);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, null);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment3);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveTattoo);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, barkeepScarfAttachment);
        }
        // Staff # 5
        if (femaleStaffNumber == 6)
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead1);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);
        }

        // Staff # 9
        if (femaleStaffNumber == 9)
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead2);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(fringeSlot, fringeAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);
        }
        // Staff # 11
        if (femaleStaffNumber == 11)
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead1);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment2);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);
        }
        // Static Types
        // Staff # 13
        if (femaleStaffNumber == 13)
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead2);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);
        }



        // Staff # 8 - Rosie
        ///////FOR THE CONVO PREFAB

        if (gameObject.tag == "Rosie")
        {
            // Tag blocks run after the number blocks and overwrite any slots they share. Example:
            // with femaleStaffNumber 4 on an object tagged "Harriet", the head ends as
            // femaleHead1, while fringe and both expression slots keep the number-4 values because
            // the Harriet block does not set them.
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead2);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment2);
            skeletonAnimation.Skeleton.SetAttachment(fringeSlot, fringeAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);
            skeletonAnimation.Skeleton.SetAttachment(expressionSlot1, null);
            skeletonAnimation.Skeleton.SetAttachment(expressionSlot2, expressionSlot2_happy);
        }
        if (gameObject.tag == "Charlie")
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead2);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(fringeSlot, fringeAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);
        }

        if (gameObject.tag == "Harriet")
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead1);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment2);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);
        }

        if (gameObject.tag == "Jess")
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead2);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);


        }

        // The character walks in only in these two scenes. WalkForwardFromRight makes Update move
        // her left until a "Stop" trigger clears it, and the walk animation starts through the
        // guarded helper.
        if (SceneManager.GetActiveScene().name == "5_ControlRoomHub" ||
            SceneManager.GetActiveScene().name == "5_DreamTheatre")
        {
            WalkForwardFromRight = true;
            SetAnimation("WALKING", true);
        }

        // FlipX mirrors the skeleton horizontally, applied only in this scene with the two static
        // flags in these states, and never for an object tagged "CharacterConvoPrefab".
        if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop" && RennovationManager.ServerRoomReady == true && JobManager.MemoryBankVisited == false && gameObject.tag != "CharacterConvoPrefab")
        {
            skeletonAnimation.Skeleton.FlipX = true;
        }

    }
    void Update()
    {
        // Translate uses the object's local axes, and scaling by Time.deltaTime gives 3.6 units
        // per second at any frame rate, e.g. 0.06 units per frame at 60 fps.
        if(WalkForwardFromRight == true)
        {
            transform.Translate(-3.6f * Time.deltaTime, 0, 0);
        }

        if (LeaveRoomToRight == true)
        {
            transform.Translate(3.6f * Time.deltaTime, 0, 0);
            skeletonAnimation.Skeleton.FlipX = true;
        }
    }

    void SetAnimation(string name, bool loop)
    {
        // Skips restarting an animation already playing on track 0, which would reset it to its
        // first frame. Only calls through this helper update currentAnimation.
        if (name == currentAnimation)
            return;
        skeletonAnimation.state.SetAnimation(0, name, loop);
        currentAnimation = name;
    }

    /// <summary>
    /// Re-applies outfits after Start for numbers 4, 5, 6 and 11 and the "Harriet" tag, setting
    /// fewer slots than Start. For number 5 it uses femaleHead2 and empties the sleeve slot, so her
    /// look differs from the one Start gave.
    /// </summary>
    public void UpdateStaffAttachments()
    {

        if (femaleStaffNumber == 4)
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead2);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment2);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
        }
        if (femaleStaffNumber == 5)
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead2);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, null);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment3);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, null);
        }
        if (femaleStaffNumber == 6)
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead1);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
        }


        // The condition joins number and tag, so a "Harriet" object gets this outfit whatever
        // femaleStaffNumber holds, applied after any number block above.
        if (femaleStaffNumber == 11 || gameObject.tag == "Harriet")
        {
            skeletonAnimation.Skeleton.SetAttachment(headSlot, femaleHead1);
            skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment2);
            skeletonAnimation.Skeleton.SetAttachment(bodySlot, bodyAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(sleeveSlot, sleeveAttachment1);
            skeletonAnimation.Skeleton.SetAttachment(scarfSlot, scarfAttachment);
        }

    }


    public void Dismiss()
    {
        LeaveRoomToRight = true;

        // The "Stop" trigger sets IDLE directly without updating currentAnimation, which stays
        // "WALKING". After a stop, this direct call is what restarts the walk, and the guarded
        // SetAnimation call below returns early.
        skeletonAnimation.state.SetAnimation(0, "WALKING", true);
        SetAnimation("WALKING", true);
        SummonStaffDialogueManager.StaffOnScreen = false;
        
        // While TutorialManager.CortexFinanceTut is true, dismissing also unlocks the navigation
        // buttons.
        if(TutorialManager.CortexFinanceTut == true)
        {
            ControlScreenManager.LockNavButtons = false;
        }
    }

    void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        // Event names are compared as literals. Footstep1 plays this object's own AudioSource;
        // Footstep2 plays the AudioSource on a scene object named "StaffFootstep2f", looked up by
        // name on every event.
        if (e.Data.Name == "Footstep1")
        {
            GetComponent<AudioSource>().Play();
        }
        if (e.Data.Name == "Footstep2")
        {
            GameObject.Find("StaffFootstep2f").GetComponent<AudioSource>().Play();
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        // "Stop" ends the walk-in and switches track 0 straight to a looping IDLE; "DestroyStaff"
        // removes the whole object.
        if (other.gameObject.tag == "Stop")
        {
            WalkForwardFromRight = false;
            skeletonAnimation.state.SetAnimation(0, "IDLE", true);
        }

        if(other.gameObject.tag == "DestroyStaff")
        {
            Destroy(gameObject);
        }


    }
}
