/*
 * Drives the Spine-animated Ted character, choosing his animations, worn attachments and on-screen
 * walking from static game state. Awake sets the plaster attachment. Start then picks an idle,
 * works out a scene number, starts an entrance walk in listed scenes and restores the saved tie.
 * Update polls static leave-room flags, the task screen and an idle timer, and moves the object
 * while a walk flag is set. Public methods, such as Ted_Nod and WalkToBed, start one-off
 * animations or walks. A Stop-tagged trigger ends entrance walks, and Spine events swap the tie or
 * play sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using Spine.Unity;

public class TedManager : MonoBehaviour
{

    /// <summary>
    /// Fetched in both Awake and Start; Awake needs it before Start runs, to set the plaster
    /// attachment.
    /// </summary>
    SkeletonAnimation skeletonAnimation;
    /// <summary>
    /// Set to 1 in 3_Chapter0, 3 in 5_TedsRoom, 2 in 5_ControlMainStory2 and 0 elsewhere; Update
    /// acts only on the value 3.
    /// </summary>
    int SceneNumber;
    /// <summary>
    /// Talk plays the talking loop only while this is true, and clears it on use.
    /// </summary>
    bool AllowTalk;

    /// <summary>
    /// While true, Update moves Ted left at 3 units per second; LeaveSceneRight moves him right at
    /// the same speed.
    /// </summary>
    bool LeaveScene = false;
    bool LeaveSceneRight = false;

    /// <summary>
    /// Entrance walk flags: WalkForward moves right at 2.5 units per second and
    /// WalkForwardFromRight moves left at 3. A Stop trigger clears both.
    /// </summary>
    bool WalkForward = false;
    bool WalkForwardFromRight = false;

    /// <summary>
    /// False while the phone pose from the task screen is showing, so the idle pose is restored
    /// only once after the screen closes.
    /// </summary>
    bool AniTrigger;

    /// <summary>
    /// When true, Stop triggers are ignored, so a walk started by WalkToBed is not halted by them.
    /// </summary>
    bool ignoreStop;

    public void Awake()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();

        // The plaster is removed only when Ted faces left in the overworld; in every other case it
        // is attached.
        if (TedWalking.FacingRight == false && LocationManager.InOverworld == true)
        {
            skeletonAnimation.Skeleton.SetAttachment(plasterSlot, null);
        }
        else
        {
            skeletonAnimation.Skeleton.SetAttachment(plasterSlot, plasterAttachment);
        }

    }

    public void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        
        // Subscribes OnEvent, so TieSwap and gulp events keyed in the animations reach this
        // script.
        skeletonAnimation.state.Event += OnEvent;

        

        // This call goes straight to the animation state, so currentAnimation stays empty and a
        // later SetAnimation("IDLE_UNHAPPY") still restarts the clip.
        if (StatManager.TedDrunk == true)
        {
            skeletonAnimation.state.SetAnimation(0, "IDLE_DRUNK", true);
        }
        else
        {
            skeletonAnimation.state.SetAnimation(0, "IDLE_UNHAPPY", true);
        }
        // The tie is cleared first, so a tieOption outside 0 to 9 leaves Ted with no tie.
        skeletonAnimation.Skeleton.SetAttachment(tieSlot, null);
        this.SceneNumber = 0;
        LeaveScene = false;

        AniTrigger = true;

        // These scenes need an object named WARDROBE, because its WardrobeManager is read here
        // without a null check.
        if (SceneManager.GetActiveScene().name == "3_Chapter0")
        {
            this.SceneNumber = 1;
            GameObject WARDROBE = GameObject.Find("WARDROBE");
            WARDROBE_MANAGER = WARDROBE.GetComponent<WardrobeManager>();
            TedWalking.FacingRight = true;
        }

        if (SceneManager.GetActiveScene().name == "5_TedsRoom")
        {
            this.SceneNumber = 3;
            GameObject WARDROBE = GameObject.Find("WARDROBE");
            WARDROBE_MANAGER = WARDROBE.GetComponent<WardrobeManager>();
        }

        if (SceneManager.GetActiveScene().name == "5_ControlMainStory2")
        {
            this.SceneNumber = 2;
        }


        // && binds tighter than ||, so the NewDay and quest checks apply only to 5_TedsRoom. Every
        // other scene in the list starts the entrance walk with no condition.
        if (SceneManager.GetActiveScene().name == "5_TedsRoom" && TimeManager.NewDay == false && CharacterDialogueManager.Task0_MainQuest_Started_Trigger == true ||
            SceneManager.GetActiveScene().name == "5_HR_Office" || SceneManager.GetActiveScene().name == "5_MemoryBank" ||
            SceneManager.GetActiveScene().name == "5_ControlMainStory2" || SceneManager.GetActiveScene().name == "5_ControlRoomHub" ||
            SceneManager.GetActiveScene().name == "5_ReverieBar" || SceneManager.GetActiveScene().name == "5_Restroom" ||
            SceneManager.GetActiveScene().name == "5_DreamTheatre" || SceneManager.GetActiveScene().name == "5_StaffRoom" ||
            SceneManager.GetActiveScene().name == "5_Imaginarium")
        {
            LeaveScene = false;
            TedWalking.FacingRight = true;

            // The two control-room scenes get the walk-in but not the door sound, so a Door
            // Opening object must exist only in the other scenes.
            if (SceneManager.GetActiveScene().name != "5_ControlMainStory2" && SceneManager.GetActiveScene().name != "5_ControlRoomHub")
            {
               GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }


            EnterRoom();
        }

        // In this scene Ted walks in from the right and loses the plaster, whatever Awake chose.
        if (SceneManager.GetActiveScene().name == "5_TeddysRoom")
        {
            LeaveScene = false;
            EnterRoomFromRight();

            skeletonAnimation.Skeleton.SetAttachment(plasterSlot, null);

        }

        // Only this scene starts the idle timer that leads to a head scratch every 55 seconds.
        if (SceneManager.GetActiveScene().name == "5_ControlRoomHub")
        {
            isIdleTiming = true;
            isIdleTimer = 0;
        }

        //Forces Tie Option to what is stored in Stat Manager
        if (StatManager.tieOption == 0)
        {
            // Option 0 means no tie; options 1 to 9 map to tieAttachment1 to tieAttachment9.
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, null);
        }

        if (StatManager.tieOption == 2)
        {
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment2);
        }

        if (StatManager.tieOption == 1)
        {
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment1);
        }


        if (StatManager.tieOption == 3)
        {
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment3);
        }

        if (StatManager.tieOption == 4)
        {
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment4);
        }

        if (StatManager.tieOption == 5)
        {
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment5);
        }

        if (StatManager.tieOption == 6)
        {
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment6);
        }

        if (StatManager.tieOption == 7)
        {
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment7);
        }

        if (StatManager.tieOption == 8)
        {
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment8);
        }

        if (StatManager.tieOption == 9)
        {
            skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment9);
        }
    }

    
    public void Update()
    {
        // Searches for the Teds Room dialogue manager every frame, so that object must exist while
        // SceneNumber is 3.
        if (SceneNumber == 3 && GameObject.Find("DialogueManager_TedsRoom").GetComponent<DialogueManagerTedsRoom>().TedHeadScratch == true)
        {
            SetAnimation("FACE PALM", false);
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_UNHAPPY", true, 0.0f);
        }
        //Code that triggers him leaving the screen to another scene
        if (ControlScreenManager.LeaveRoom == true || DialogueManager_HR.LeaveRoom == true || ExitScene.LeaveRoom == true || DialogueManagerTedsRoom.LeaveRoom == true ||
            DialogueManager_Bar.LeaveRoom == true || Dialogue_MemoryBank.LeaveRoom == true || DialogueManager_DreamTheatre.LeaveRoom == true || DialogueManager_Imaginarium.LeaveRoom == true ||
            DialogueManager_StaffRoom.LeaveRoom == true || DialogueManager_Scene9_DreamTheatre.LeaveRoom == true)
        {
            // The Animator is switched off, so only the Spine walk and the Translate below move
            // Ted. LeaveScreenLeft is called every frame while any flag is set, but SetAnimation's
            // name check stops the walk clip from restarting.
            this.gameObject.GetComponent<Animator>().enabled = false;
            LeaveScreenLeft();
        }

        // The flags below are not exclusive; if two are set, their per-frame moves add together.
        if (LeaveScene == true)
        {
           this.transform.Translate(-3.0f * Time.deltaTime, 0f, 0f);
        }

        if (LeaveSceneRight == true)
        {
            this.transform.Translate(3.0f * Time.deltaTime, 0f, 0f);
        }

        if (WalkForward == true)
        {
            this.transform.Translate(2.5f * Time.deltaTime, 0f, 0f);
        }

        if (WalkForwardFromRight == true)
        {
           this.transform.Translate(-3.0f * Time.deltaTime, 0f, 0f);
        }


        // The phone clip and the tablet in the hand are held every frame while the task screen is
        // open.
        if (TaskDisplayManager.taskScreenActive == true)
        {
            SetAnimation("CheckPhone", false);
            skeletonAnimation.AnimationState.AddAnimation(0, "INSPECTING", true, 0.0f);
            skeletonAnimation.Skeleton.SetAttachment(handSlot, cortexTab);
            AniTrigger = false;
        }
        else if (AniTrigger == false)
        {
           

            // Runs once after the task screen closes: it returns to the unhappy idle and empties
            // the hand slot.
            SetAnimation("IDLE_UNHAPPY", true);
            skeletonAnimation.Skeleton.SetAttachment(handSlot, null);
            AniTrigger= true;
        }

        if (isIdleTiming)
        {
            isIdleTimer += Time.deltaTime;
            // Example: at 60 frames per second the timer reaches 55 after about 3300 frames.
            // IdleHeadScratch then resets it to 0, so the scratch repeats about every 55 seconds.
            if (isIdleTimer >= 55)
            {
                IdleHeadScratch();
            }
        }
    }

    // Voids for code from Unity Event triggers for animations
    string currentAnimation = "";
    void SetAnimation(string name, bool loop)
    {
        // The skip compares only with the name this method last set. Direct calls to
        // state.SetAnimation elsewhere do not update currentAnimation, so it can be out of date.
        if (name == currentAnimation) return;

        skeletonAnimation.state.SetAnimation(0, name, loop);
        currentAnimation = name;
    }

    public void Ted_Idle()
    {
        SetAnimation("IDLE", true);
    }

    public void Ted_IdleUnhappy()
    {
        SetAnimation("IDLE_UNHAPPY", true);
    }


    /// <summary>
    /// Triggers an idle head scratch animation if the idle timer has been triggered.
    /// This is used in the control room hub to introduce a non-practical random idle animation.
    /// </summary>
    public void IdleHeadScratch()
    {
        // The timer is reset even when the task screen blocks the scratch, so the next try comes a
        // full 55 seconds later.
        if (isIdleTiming)
        {
            if (!TaskDisplayManager.taskScreenActive)
            {
                skeletonAnimation.state.SetAnimation(0, "IDLE_HEAD_SCRATCH", false);
                if (StatManager.TedDrunk == true)
                {
                    skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_DRUNK", true, 0.0f);
                }
                else
                {
                    skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_UNHAPPY", true, 0.0f);
                }
            }
            isIdleTimer = 0;
        }

    }



   public void Ted_Nod()
    {
        // Clearing the remembered name makes a second nod replay, instead of being skipped as a
        // repeat.
        currentAnimation = "";
        SetAnimation("NOD", false);
        skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_UNHAPPY", true, 0.0f);
        isIdleTimer = 0;
    }

    public void Ted_Meditate()
    {
        SetAnimation("MEDITATE", true);
        isIdleTimer = 0;
        // Stops the idle timer for good, so no head scratch interrupts the meditation loop until
        // timing is started again.
        isIdleTiming = false;
    }


    public void Ted_NodFromClick()
    {
        // Unlike Ted_Nod, this leaves currentAnimation and the idle timer unchanged.
        skeletonAnimation.state.SetAnimation(0, "NOD", false);
        skeletonAnimation.state.AddAnimation(0, "IDLE_UNHAPPY", true, 0.0f);
    }

    public void Annoyed()
    {
        skeletonAnimation.state.SetAnimation(0, "Annoyed", false);
        skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_UNHAPPY", true, 0.0f);
    }

    public void Pain()
    {
        SetAnimation("PAIN", true);
    }

    public void LeaveScreenLeft()
    {
        LeaveScene = true;
        // Both leave methods set FlipX to true. The direction of travel comes only from which flag
        // Update sees.
        skeletonAnimation.Skeleton.FlipX = true;
        skeletonAnimation.loop = true;
        SetAnimation("WALKING", true);
    }

    public void LeaveScreenRight()
    {
        LeaveSceneRight = true;
        skeletonAnimation.Skeleton.FlipX = true;
        skeletonAnimation.loop = true;
        SetAnimation("WALKING", true);
    }


    public void EnterRoom()
    {
        // Entrance walks set the clip straight on the state, so currentAnimation is not updated.
        WalkForward = true;
        skeletonAnimation.Skeleton.FlipX = false;

        if (StatManager.TedDrunk == true)
        {
            skeletonAnimation.state.SetAnimation(0, "WALKING_DRUNK", true);
        }
        else
        {
            skeletonAnimation.state.SetAnimation(0, "WALKING", true);
        
        }

        skeletonAnimation.loop = true;
    }

    public void EnterRoomFromRight()
    {
        // Moves left from the right edge, with the skeleton unflipped.
        WalkForwardFromRight = true;
        skeletonAnimation.Skeleton.FlipX = false;
        skeletonAnimation.loop = true;

        if (StatManager.TedDrunk == true)
        {
            skeletonAnimation.state.SetAnimation(0, "WALKING_DRUNK", true);
        }
        else
        {
            skeletonAnimation.state.SetAnimation(0, "WALKING", true);

        }
    }

    public void WalkToBed()
    {
        WalkForward = true;
        // Walks right like EnterRoom, but ignoreStop keeps Stop triggers from ending this walk.
        ignoreStop = true;
        skeletonAnimation.Skeleton.FlipX = false;
        skeletonAnimation.loop = true;

        if (StatManager.TedDrunk == true)
        {
            skeletonAnimation.state.SetAnimation(0, "WALKING_DRUNK", true);
        }
        else
        {
            skeletonAnimation.state.SetAnimation(0, "WALKING", true);

        }
    }

    public void Tie_Adjust()
    {
        skeletonAnimation.state.SetAnimation(0, "TieAdjust", false);

        if (StatManager.TedDrunk == true)
        {
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_DRUNK", true, 0.0f);
        }
        else
        {
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_UNHAPPY", true, 0.0f);

        }

    }

    public void Drink_Beer()
    {
        skeletonAnimation.state.SetAnimation(0, "DRINK_BEER", false);

        if (StatManager.TedDrunk == true)
        {
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_DRUNK", true, 0.0f);
        }
        else
        {
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_UNHAPPY", true, 0.0f);

        }

    }

    public void Tie_AdjustNoTie()
    {
        // With no tie (option 0), the tie-adjust gesture is skipped entirely.
        if (StatManager.tieOption != 0)
        {
            skeletonAnimation.state.SetAnimation(0, "TieAdjust", false);
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_UNHAPPY", true, 0.0f);
        }

    }

    public void Talk()
    {

        // Each call that finds the flag set clears it, so later calls do nothing until it is set
        // again.
        if (AllowTalk == true)
        {
            skeletonAnimation.state.SetAnimation(0, "TALKING", true);
            AllowTalk = false;
        }

    }

    //Event codes
    [SpineEvent]
    public string TieEventName = "TieSwap";


    /// <summary>
    /// Handles Spine events by name: gulp plays the Gulp audio, and TieSwap re-applies the saved
    /// tie at the point keyed in the animation.
    /// </summary>
    private void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {

        if (e.Data.Name == "gulp")
        {
            GameObject.Find("Gulp").GetComponent<AudioSource>().Play();
        }

        // Matches the literal name, not TieEventName, so editing that field does not change which
        // event swaps the tie.
        if (e.Data.Name == "TieSwap")
        {
            if (StatManager.tieOption == 0)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, null);
            }

            if (StatManager.tieOption == 2)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment2);
            }

            if (StatManager.tieOption == 1)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment1);
            }


            if (StatManager.tieOption == 3)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment3);
            }

            if (StatManager.tieOption == 4)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment4);
            }

            if (StatManager.tieOption == 5)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment5);
            }

            if (StatManager.tieOption == 6)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment6);
            }

            if (StatManager.tieOption == 7)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment7);
            }

            if (StatManager.tieOption == 8)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment8);
            }

            if (StatManager.tieOption == 9)
            {
                skeletonAnimation.Skeleton.SetAttachment(tieSlot, tieAttachment9);
            }


            // Plays even when tieOption is outside 0 to 9 and the attachment stays as it was.
            GameObject.Find("TieRuffle").GetComponent<AudioSource>().Play();

        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Ends the entrance walk at a marker tagged Stop, unless WalkToBed set ignoreStop.
        if (other.gameObject.tag == "Stop" && ignoreStop==false)
        {
            WalkForward = false;
            WalkForwardFromRight = false;
            if (StatManager.TedDrunk == true)
            {
                // A single pass of an idle clip is queued ahead of the looping idle. When sober
                // this is IDLE, followed by a loop of IDLE_UNHAPPY.
                skeletonAnimation.state.SetAnimation(0, "IDLE_DRUNK", false);
                skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_DRUNK", true, 0.0f);
            }
            else
            {
                skeletonAnimation.state.SetAnimation(0, "IDLE", false);
                skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_UNHAPPY", true, 0.0f);

            }

           // The marker is destroyed, so the same Stop object cannot halt Ted a second time.
           Destroy(other.gameObject);

        }
    }

    //Avatar Code

   

    [SpineSlot]
    public string tieSlot;

    /// <summary>
    /// Slot that Update fills with cortexTab during the task screen and clears afterwards.
    /// </summary>
    [SpineSlot]
    public string handSlot;

    [SpineAttachment]
    public string cortexTab;

    /// <summary>
    /// Slot whose plaster Awake sets and the 5_TeddysRoom entrance removes.
    /// </summary>
    [SpineSlot]
    public string plasterSlot;

    [SpineAttachment]
    public string plasterAttachment;

    //TIE DATA STARTS HERE
    [SpineAttachment]
    public string tieAttachment1;

    [SpineAttachment]
    public string tieAttachment2;

    [SpineAttachment]
    public string tieAttachment3;

    [SpineAttachment]
    public string tieAttachment4;

    [SpineAttachment]
    public string tieAttachment5;

    [SpineAttachment]
    public string tieAttachment6;

    [SpineAttachment]
    public string tieAttachment7;

    [SpineAttachment]
    public string tieAttachment8;

    [SpineAttachment]
    public string tieAttachment9;

    /// <summary>
    /// Assigned in Start only in 3_Chapter0 and 5_TedsRoom; it stays as set in the Inspector in
    /// other scenes.
    /// </summary>
    public WardrobeManager WARDROBE_MANAGER;


    /// <summary>
    /// The is idle timing and idle timer are used to trigger non-practical animations that spice up the idle time.
    /// </summary>
    bool isIdleTiming = false;
    /// <summary>
    /// Seconds counted while isIdleTiming is true; it is reset by IdleHeadScratch and by Ted_Nod.
    /// </summary>
    float isIdleTimer = 0;
}
