/*
 * Drives the player character's horizontal walking and Spine animations each frame from
 * HS_InputSystem. Horizontal input moves and flips the skeleton; no input falls back to idle, with
 * a head scratch after 16 idle seconds, and the OverworldManager on the same object can force
 * kneel and stand animations. Speed ramps up from 4.3, settles at 7.5 once a Footstep1 animation
 * event fires, and the right trigger gives 11. The static flags AllowWalking, FacingRight,
 * TedKneeling and PreventWalking are shared with other code.
 */
using UnityEngine;
using Spine.Unity;
using InControl;

public class TedWalking : MonoBehaviour
{
    public SkeletonAnimation skeletonAnimation;
    public float speed = 0.1f;
    private string currentAnimation = "";
    [SpineEvent()]
    public string footstepEventName = "Footstep1";
    [SpineSlot()]
    public string handSlot;
    [SpineAttachment()]
    public string cortexTab;
    public static bool AllowWalking;
    public bool TedInConvo;
    public bool walkingRight;
    public bool walkingLeft;
    public static bool FacingRight;
    public static bool TedKneeling;
    /// <summary>
    /// allowFasterWalk turns on at the first Footstep1 event of a walk and off when input stops;
    /// until then accelerate ramps speed up.
    /// </summary>
    private bool allowFasterWalk;
    private bool accelerate;
    public static bool PreventWalking;
    private bool adjustRightTrigger;
    private bool adjustLeftTrigger;
    private bool isIdleTiming;
    private bool isIdleTiming2;
    private float idleTimer;
    private int rand;
    [SpineSlot()]
    public string plasterSlot;
    [SpineAttachment()]
    public string plasterAttachment;

    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        skeletonAnimation.state.Event += OnEvent;
        skeletonAnimation.Skeleton.FlipX = false;
        PreventWalking = false;
        AllowWalking = true;
        allowFasterWalk = false;
        accelerate = false;
        speed = 4.3f;
        idleTimer = 0;
        GameObject LOCMANAGER = GameObject.Find("LocationManager");
        LocationManager THE_LOCMANAGER = LOCMANAGER.GetComponent<LocationManager>();
        // Entry flags from LocationManager pick the starting facing; if none of the listed flags
        // is set the skeleton faces right but the static FacingRight keeps its previous value.
        if (THE_LOCMANAGER.InLeftHemisphereTop || THE_LOCMANAGER.InAtriumFromRightHem || THE_LOCMANAGER.InLowerAtriumFromRight || THE_LOCMANAGER.InLeftHemBottomFromLowerAtrium || THE_LOCMANAGER.InMainOfficeFromRight || THE_LOCMANAGER.InRightHemisphereTopFromToilet)
        {
            FacingRight = false;
            skeletonAnimation.Skeleton.FlipX = true;
        }
        if (THE_LOCMANAGER.InLowerAtriumFromLeft || THE_LOCMANAGER.InRightHemisphereBottom || THE_LOCMANAGER.InMainOfficeFromLeft)
        {
            FacingRight = true;
            skeletonAnimation.Skeleton.FlipX = false;
        }
        if (StatManager.TedDrunk)
        {
            skeletonAnimation.timeScale = 1f;
        }
    }

    void Update()
    {
        // Ramps speed by 7 per second from 4.3 until a Footstep1 event; after 0.3 seconds of
        // walking that is about 6.4.
        if (allowFasterWalk == false && accelerate)
        {
            speed += Time.deltaTime * 7;
        }
        if (HS_InputSystem.MoveX > 0.5f && AllowWalking && TedInConvo == false && WI_HUD.Instance.MenuActive == false)
        {
            if (StatManager.TedDrunk) SetAnimation("WALKING_DRUNK", true);
            else SetAnimation("WALKING", true);
            walkingRight = true;
            skeletonAnimation.Skeleton.FlipX = false;
            // The plaster attachment is shown while walking right and cleared with a null
            // attachment while walking left.
            skeletonAnimation.Skeleton.SetAttachment(plasterSlot, plasterAttachment);
            transform.Translate(speed * Time.deltaTime, 0, 0);
            FacingRight = true;
            accelerate = true;
            isIdleTiming = false;
            idleTimer = 0;
        }
        else if (HS_InputSystem.MoveX < -0.5f && AllowWalking && TedInConvo == false && WI_HUD.Instance.MenuActive == false)
        {
            if (StatManager.TedDrunk) SetAnimation("WALKING_DRUNK", true);
            else SetAnimation("WALKING", true);
            walkingLeft = true;
            skeletonAnimation.Skeleton.FlipX = true;
            transform.Translate(-speed * Time.deltaTime, 0, 0);
            FacingRight = false;
            skeletonAnimation.Skeleton.SetAttachment(plasterSlot, null);
            accelerate = true;
            isIdleTiming = false;
            idleTimer = 0;
        }
        else
        {
            if (TedKneeling == false)
            {
                walkingRight = false;
                walkingLeft = false;
                if (isIdleTiming == false)
                {
                    if (StatManager.TedDrunk) SetAnimation("IDLE_DRUNK", true);
                    else SetAnimation("IDLE", true);
                    isIdleTiming = true;
                }
                allowFasterWalk = false;
                speed = 4.3f;
                accelerate = false;
            }
        }
        
        // isIdleTiming marks that the idle loop has started, so SetAnimation is not called every
        // frame; idleTimer fires IdleHeadScratch every 16 seconds of standing, e.g. at 16 s and
        // again at 32 s.
        if (walkingLeft == false && walkingRight == false && TedKneeling == false)
        {
            if (isIdleTiming == false)
            {
                if (StatManager.TedDrunk) SetAnimation("IDLE_DRUNK", true);
                else SetAnimation("IDLE", true);
                isIdleTiming = true;
            }
            idleTimer += Time.deltaTime;
            if (idleTimer >= 16 && isIdleTiming2 == false)
            {
                idleTimer = 0;
                isIdleTiming2 = true;
                IdleHeadScratch();
            }
        }

        // Kneeling is read from the OverworldManager on this object each frame; it also clears
        // AllowWalking, which only Start here sets back to true.
        if (gameObject.GetComponent<OverworldManager>().TedKneel == true)
        {
            TedKneeling = true;
            AllowWalking = false;
            SetAnimation("TED_KNEEL", false);
        }
        else
        {
            TedKneeling = false;
        }
        if (gameObject.GetComponent<OverworldManager>().TedStand == true)
        {
            SetAnimation("TED_STAND", false);
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE", true, 0);
        }
        // Holding the right trigger overrides the walk: speed 11 and a faster animation timeScale,
        // 1.6 when drunk and 1.9 otherwise.
        if (HS_InputSystem.TriggerRight > 0)
        {
            speed = 11;
            if (StatManager.TedDrunk) skeletonAnimation.timeScale = 1.6f;
            else skeletonAnimation.timeScale = 1.9f;
        }
        else if (allowFasterWalk)
        {
            speed = 7.5f; // WALKING SPEED
            if (StatManager.TedDrunk) skeletonAnimation.timeScale = 1.3f; // ANIMATION SPEED
            else skeletonAnimation.timeScale = 1.75f; // ANIMATION SPEED
        }
        // Clearing PreventWalking makes the phone-check animation play once each time the flag is
        // set while the task screen is up.
        if (TaskDisplayManager.taskScreenActive && PreventWalking)
        {
            SetAnimation("CheckPhone", false);
            skeletonAnimation.AnimationState.AddAnimation(0, "INSPECTING", true, 0);
            skeletonAnimation.Skeleton.SetAttachment(handSlot, cortexTab);
            PreventWalking = false;
            Debug.Log("CHECK TABLET");
        }
    }
    /// <summary>
    /// Skips a call for the animation already playing, so looping animations requested every frame
    /// are not restarted from their first frame.
    /// </summary>
    void SetAnimation(string name, bool loop)
    {
        if (name == currentAnimation)
            return;

        skeletonAnimation.state.SetAnimation(0, name, loop);
        currentAnimation = name;
    }
    /// <summary>
    /// Update sets isIdleTiming2 before calling; this plays the scratch once, queues IDLE after it,
    /// and clears the flag so the next 16-second count can fire.
    /// </summary>
    public void IdleHeadScratch()
    {
        if (isIdleTiming2 == true)
        {
            skeletonAnimation.state.SetAnimation(0, "IDLE_HEAD_SCRATCH", false);
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE", true, 0);
            isIdleTiming2 = false;
        }
    }
    public void Idle()
    {
        SetAnimation("IDLE", true);
    }

    public void IdleDrunk()
    {
        SetAnimation("IDLE_DRUNK", true);
    }

    public void PutAway()
    {
        SetAnimation("PUT_ITEM_AWAY", false);
        skeletonAnimation.AnimationState.AddAnimation(0, "IDLE", true, 0);
    }

    /// <summary>
    /// Subscribed in Start to the skeleton's animation events: Footstep1 plays this object's
    /// AudioSource and switches to the faster walk, and Footstep2 plays the AudioSource on the
    /// object named Footstep2.
    /// </summary>
    void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == "Footstep1")
        {
            GetComponent<AudioSource>().Play();
            allowFasterWalk = true;
            accelerate = false;
        }
        if (e.Data.Name == "Footstep2")
        {
            GameObject.Find("Footstep2").GetComponent<AudioSource>().Play();
        }
    }
}
