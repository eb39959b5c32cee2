/*
 * Lets Ted start overworld conversations: trigger contacts with tagged staff or Teddy record who
 * is in range, and a submit, W, Up-arrow or left-click press then starts the talk. Starting it
 * sets that character's static flag on DialogueManagerOverworld, picks a staff number on the male
 * or female manager, and spawns ConvoPrefab beside Ted. Entering a trigger clears every candidate
 * flag first, so the most recently entered character is the one talked to. talkTrigger stays true
 * once a conversation starts and is only cleared in Start here, so the next conversation waits
 * until other code resets it. Update also runs two short timers, one for a line sound and one that
 * gives Ted back his walking.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Spine.Unity;
using Spine;
using InControl;

public class OverworldDialogue : MonoBehaviour
{

    public GameObject Ted;
    public Transform TedTransform;
    public Transform cameraPosition;
    public GameObject ConvoPrefab;
    public TextAsset TeddyOverworldText;

    float timer;

    int DisplayLine;
    public int endAtLine;

    public bool ConvoInProgress;

    /// <summary>
    /// Static, so other scripts read it without a reference. Only entering Roger's trigger sets it
    /// true, but leaving any staff trigger sets it false.
    /// </summary>
    public static bool StopStaffWalk;
    /// <summary>
    /// Set true on entering any staff trigger except Teddy's and false on leaving one. It is a
    /// single flag, so leaving one staff's trigger clears it even if another staff trigger still
    /// overlaps.
    /// </summary>
    public static bool PreventRoomEntry;
    public static bool StaffNearTed;
    public bool MovementLockTrigger;
    bool WaitingForAnswer;
    public bool allowClicking;

    public bool AllowFadeIn;
    bool isDiagFadeTiming;
    float DiagFadeTimer;

    bool isDiagAppearTiming;
    float DiagAppearTimer;

    //SCRIPTS
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public JobWindowDisplay JOB_WINDOW_MANAGER;
    public RennovationManager RENNOVATION_MANAGER;
    public TaskManager TASK_MANAGER;

    //ANIMATORS
    Animator OverworldDialogueLeftAni;
    Animator SpeechIconAni;
    Animator JobIconAni;
    bool JobIconOnScreen;
    public Animator OverlayAni;

    //CONVERSATION BOOLS
    //Staff1
    public bool TalkToRoger;
    public bool InConvoWithRoger;
    public bool Staff1Convo_Active;
    bool Staff1_Convo1_Trigger;
    bool Staff1_Convo2_Trigger;
    public bool Staff1_JobAssigned_Trigger;
    bool Staff1_ReadyForJob;

    //Staff2
    public bool TalkToFrank;
    public bool InConvoWithFrank;
    public bool Staff2Convo_Active;
    bool Staff2_Convo1_Trigger;
    bool Staff2_Convo2_Trigger;
    public bool Staff2_JobAssigned_Trigger;
    bool Staff2_ReadyForJob;

    public bool TalkToDennis;
    public bool InConvoWithDennis;

    public bool TalkToRosie;
    public bool InConvoWithRosie;

    public bool TalkToCharlie;
    public bool InConvoWithCharlie;

    public bool TalkToHugo;
    public bool InConvoWithHugo;

    public bool TalkToHarriet;
    public bool InConvoWithHarriet;

    public bool TalkToDougie;
    public bool InConvoWithDougie;

    public bool TalkToJess;
    public bool InConvoWithJess;

    public bool TalkToFelix;
    public bool InConvoWithFelix;

    public bool TalkToTeddy;
    public bool TeddyLeaveScene;
    bool InConvoWithTeddy;

    bool AssignJob;

    bool endOfLine;

    /// <summary>
    /// Chosen in Update when a conversation starts (male for Roger, Frank, Dennis, Hugo, Dougie and
    /// Felix; female for Rosie, Charlie, Harriet and Jess; both false for Teddy) and cleared by
    /// AllStaffBoolsFalse.
    /// </summary>
    public static bool TalkWithMale;
    public static bool TalkWithFemale;

    /// <summary>
    /// Gate checked in Update before any conversation can start; Start sets it true.
    /// </summary>
    public static bool AllowStaffTalk;
    /// <summary>
    /// Latch that stops a second ConvoPrefab from being spawned while one conversation is already
    /// running.
    /// </summary>
    public static bool talkTrigger;
    public bool AllowTalkingAnimation;

    bool MoveTowardsPosition;
    Transform Staff_convo_position;

    bool TedFacingRight;

    SkeletonAnimation skeletonAnimation;

    /// <summary>
    /// Starts empty, so the first SetAnimation call always reaches the Spine state.
    /// </summary>
    string currentAnimation = "";

    /// <summary>
    /// The static fields outlive a scene load, so they are reset here. The three GameObject.Find
    /// names must match objects in the scene, or GetComponent is called on null and Start throws.
    /// </summary>
    void Start()
    {
        //Grab Script
        GameObject CHAR_DIAG_TO_GRAB = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = CHAR_DIAG_TO_GRAB.GetComponent<CharacterDialogueManager>();

        // SCRIPTS
        GameObject RENNOVATION_MANAGER_TO_GRAB = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = RENNOVATION_MANAGER_TO_GRAB.GetComponent<RennovationManager>();

        GameObject TASK_MANAGER_TO_GRAB = GameObject.Find("NOTIFICATIONS");
        TASK_MANAGER = TASK_MANAGER_TO_GRAB.GetComponent<TaskManager>();

        //Invisible Wall
        PreventRoomEntry = false;

        AllowStaffTalk = true;


        skeletonAnimation = GetComponent<SkeletonAnimation>();



        ConvoInProgress = false;
        talkTrigger = false;
        AllStaffBoolsFalse();



    }

    /// <summary>
    /// Returns early when the name equals the last one set, so calling it every frame with the same
    /// name does not restart track 0 from its first frame.
    /// </summary>
    void SetAnimation(string name, bool loop)
    {
        if (name == currentAnimation)
        {
            return;
        }
        skeletonAnimation.state.SetAnimation(0, name, loop);
        currentAnimation = name;
    }

    void Update()
    {
        //Next Dialogue Line
    if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow)  || Input.GetMouseButtonDown(0))

            {

            // A press does nothing while Ted is in a doorway, the task screen is open, or
            // AllowStaffTalk is false.
            if (!OverworldManager.TedInDoorway && TaskDisplayManager.taskScreenActive == false && AllowStaffTalk == true)
            {
                // Blocks are tested in order, and the first match sets talkTrigger through
                // DoForAllStaff, so later blocks are skipped in the same frame. Because
                // OnTriggerEnter2D clears all TalkTo flags first, normally only one is true
                // anyway. Staff branches leave their TalkTo flag set, so talking again needs only
                // talkTrigger to be cleared.
                if (TalkToRoger == true && talkTrigger == false)
                {
                    Staff_Male_Manager.StaffNumber = 1;
                    DialogueManagerOverworld.talkToRoger = true;

                    TalkWithMale = true;
                    TalkWithFemale = false;

                    DoForAllStaff();
                }
                if (TalkToFrank == true && talkTrigger == false)
                {
                    DialogueManagerOverworld.talkToFrank = true;

                    Staff_Male_Manager.StaffNumber = 2;
                    TalkWithMale = true;
                    TalkWithFemale = false;

                    DoForAllStaff();
                }
                if (TalkToDennis == true && talkTrigger == false)
                {

                    DialogueManagerOverworld.talkToDennis = true;

                    Staff_Male_Manager.StaffNumber = 3;
                    TalkWithMale = true;
                    TalkWithFemale = false;

                    DoForAllStaff();
                }
                if (TalkToRosie == true && talkTrigger == false)
                {

                    DialogueManagerOverworld.talkToRosie = true;
                    Staff_Female_Manager.femaleStaffNumber = 4;
                    TalkWithMale = false;
                    TalkWithFemale = true;

                    DoForAllStaff();
                }
                if (TalkToCharlie == true && talkTrigger == false)
                {

                    DialogueManagerOverworld.talkToCharlie = true;
                    Staff_Female_Manager.femaleStaffNumber = 9;
                    TalkWithMale = false;
                    TalkWithFemale = true;

                    DoForAllStaff();
                }
                if (TalkToHugo == true && talkTrigger == false)
                {

                    DialogueManagerOverworld.talkToHugo = true;
                    Staff_Male_Manager.StaffNumber = 7;
                    TalkWithMale = true;
                    TalkWithFemale = false;

                    DoForAllStaff();
                }
                if (TalkToDougie == true && talkTrigger == false)
                {

                    DialogueManagerOverworld.talkToDougie = true;

                    Staff_Male_Manager.StaffNumber = 10;
                    TalkWithMale = true;
                    TalkWithFemale = false;

                    DoForAllStaff();
                }
                if (TalkToFelix == true && talkTrigger == false)
                {

                    DialogueManagerOverworld.talkToFelix = true;

                    Staff_Male_Manager.StaffNumber = 12;
                    TalkWithMale = true;
                    TalkWithFemale = false;

                    DoForAllStaff();
                }
                if (TalkToHarriet == true && talkTrigger == false)
                {

                    DialogueManagerOverworld.talkToHarriet = true;

                    TalkWithMale = false;
                    TalkWithFemale = true;
                    Staff_Female_Manager.femaleStaffNumber = 11;

                    DoForAllStaff();
                }
                if (TalkToJess == true && talkTrigger == false)
                {

                    DialogueManagerOverworld.talkToJess = true;

                    TalkWithMale = false;
                    TalkWithFemale = true;
                    Staff_Female_Manager.femaleStaffNumber = 13;

                    DoForAllStaff();
                }

                // Does the same spawn as DoForAllStaff inline. It also clears TalkToTeddy, so
                // another press does nothing until Ted re-enters Teddy's trigger, even after
                // talkTrigger is reset.
                if (TalkToTeddy == true && talkTrigger == false)
                {

                    float ted_x = Ted.transform.position.x + 64.184f;
                    Ted.GetComponent<TedWalking>().TedInConvo = true;
                    DialogueManagerOverworld.talkToTeddy = true;
                    Instantiate(ConvoPrefab, new Vector3(ted_x, 0.4f, 0), transform.rotation);
                    TalkWithMale = false;
                    TalkWithFemale = false;
                    talkTrigger = true;
                    TalkToTeddy = false;


                }
            }
            }
        //Dialogue Line appear timer to line up sound effect with text
        if (isDiagAppearTiming == true)
        {
            DiagAppearTimer += Time.deltaTime;
            if (DiagAppearTimer >= 0.6f && isDiagAppearTiming == true)
            {
                GameObject.Find("Next").GetComponent<AudioSource>().Play();
                DiagAppearTimer = 0;
                isDiagAppearTiming = false;
            }
        }

        //Fade in / out timers for dialogue lines
        if (isDiagFadeTiming == true)
        {
            DiagFadeTimer += Time.deltaTime;
            if (DiagFadeTimer >= 0.3f && isDiagFadeTiming == true)
            {

                isDiagFadeTiming = false;
                Ted.GetComponent<TedWalking>().enabled = true;
            }

        }



    }

    /// <summary>
    /// Shared start step for every staff branch. It marks Ted as in a conversation, spawns
    /// ConvoPrefab at Ted's x plus a fixed offset with y 0.4 and z 0 using this object's rotation,
    /// then latches talkTrigger.
    /// </summary>
    void DoForAllStaff()
    {

        float ted_x = Ted.transform.position.x + 64.184f;
        Ted.GetComponent<TedWalking>().TedInConvo = true;

        Instantiate(ConvoPrefab, new Vector3(ted_x, 0.4f, 0), transform.rotation);
        talkTrigger = true;
    }


    /// <summary>
    /// Tags are compared one by one. Every match first calls AllStaffBoolsFalse, so entering a
    /// second trigger replaces the earlier candidate instead of adding to it. For example, entering
    /// Frank while Roger is still overlapped leaves only TalkToFrank true.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Roger")
        {
            AllStaffBoolsFalse();
            TalkToRoger = true;
            PreventRoomEntry = true;
            InConvoWithRoger = true;
            StopStaffWalk = true;


        }
        if (other.gameObject.tag == "Frank")
        {
            AllStaffBoolsFalse();
            TalkToFrank = true;
            InConvoWithFrank = true;
            PreventRoomEntry = true;
        }
        if (other.gameObject.tag == "Dennis")
        {
            AllStaffBoolsFalse();
            TalkToDennis = true;
            InConvoWithDennis = true;
            PreventRoomEntry = true;
        }
        if (other.gameObject.tag == "Rosie")
        {
            AllStaffBoolsFalse();
            TalkToRosie = true;
            InConvoWithRosie = true;
            PreventRoomEntry = true;
        }
        if (other.gameObject.tag == "Charlie")
        {
            AllStaffBoolsFalse();
            TalkToCharlie = true;
            InConvoWithCharlie = true;
            PreventRoomEntry = true;
        }
        if (other.gameObject.tag == "Hugo")
        {
            AllStaffBoolsFalse();
            TalkToHugo = true;
            InConvoWithHugo = true;
            PreventRoomEntry = true;
        }
        if (other.gameObject.tag == "Harriet")
        {
            AllStaffBoolsFalse();
            TalkToHarriet = true;
            InConvoWithHarriet = true;
            PreventRoomEntry = true;
        }
        if (other.gameObject.tag == "Dougie")
        {
            AllStaffBoolsFalse();
            TalkToDougie = true;
            InConvoWithDougie = true;
            PreventRoomEntry = true;
        }
        if (other.gameObject.tag == "Jess")
        {
            AllStaffBoolsFalse();
            TalkToJess = true;
            InConvoWithJess = true;
            PreventRoomEntry = true;
        }
        if (other.gameObject.tag == "Felix")
        {
            AllStaffBoolsFalse();
            TalkToFelix = true;
            InConvoWithFelix = true;
            PreventRoomEntry = true;
        }
        // Unlike the staff cases, Teddy's trigger does not set PreventRoomEntry.
        if (other.gameObject.tag == "Teddy")
        {
            AllStaffBoolsFalse();
            TalkToTeddy = true;
            InConvoWithTeddy = true;
        }

    }

    /// <summary>
    /// Clears only the TalkTo flag of the character left, so a conversation can no longer be
    /// started with them. The InConvoWith flags stay set until the next trigger entry or
    /// AllStaffBoolsFalse call.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Roger")
        {
            TalkToRoger = false;
            PreventRoomEntry = false;
            StopStaffWalk = false;
        }
        if (other.gameObject.tag == "Frank")
        {
            TalkToFrank = false;
            StopStaffWalk = false;

            PreventRoomEntry = false;
        }
        if (other.gameObject.tag == "Dennis")
        {

            TalkToDennis = false;
            StopStaffWalk = false;

            PreventRoomEntry = false;
        }
        if (other.gameObject.tag == "Rosie")
        {

            TalkToRosie = false;
            StopStaffWalk = false;

            PreventRoomEntry = false;
        }
        if (other.gameObject.tag == "Charlie")
        {

            TalkToCharlie = false;
            StopStaffWalk = false;

            PreventRoomEntry = false;
        }
        if (other.gameObject.tag == "Hugo")
        {

            TalkToHugo = false;
            StopStaffWalk = false;

            PreventRoomEntry = false;
        }
        if (other.gameObject.tag == "Harriet")
        {

            TalkToHarriet = false;
            StopStaffWalk = false;

            PreventRoomEntry = false;
        }
        if (other.gameObject.tag == "Dougie")
        {

            TalkToDougie = false;
            StopStaffWalk = false;

            PreventRoomEntry = false;
        }
        if (other.gameObject.tag == "Jess")
        {

            TalkToJess = false;
            StopStaffWalk = false;

            PreventRoomEntry = false;
        }
        if (other.gameObject.tag == "Felix")
        {

            TalkToFelix = false;
            StopStaffWalk = false;

            PreventRoomEntry = false;
        }
        // Leaves PreventRoomEntry and StopStaffWalk untouched, matching the enter case, which
        // never set PreventRoomEntry for Teddy.
        if (other.gameObject.tag == "Teddy")
        {
            TalkToTeddy = false;

        }


    }

    /// <summary>
    /// Resets every TalkTo and InConvoWith pair plus the two gender flags. It does not touch
    /// talkTrigger, PreventRoomEntry or StopStaffWalk.
    /// </summary>
    public void AllStaffBoolsFalse()
    {

        TalkToRoger = false;
        InConvoWithRoger = false;
        TalkToFrank = false;
        InConvoWithFrank = false;
        TalkToDennis = false;
        InConvoWithDennis = false;
        TalkToRosie = false;
        InConvoWithRosie = false;
        TalkToCharlie = false;
        InConvoWithCharlie = false;
        TalkToHugo = false;
        InConvoWithHugo = false;
        TalkToHarriet = false;
        InConvoWithHarriet = false;
        TalkToDougie = false;
        InConvoWithDougie = false;
        TalkToJess = false;
        InConvoWithJess = false;
        TalkToFelix = false;
        InConvoWithFelix = false;
        TalkToTeddy = false;
        InConvoWithTeddy = false;
        TalkWithFemale = false;
        TalkWithMale = false;
    }

    /// <summary>
    /// Ends the conversation state on this side: Ted can walk again, clicking is turned off,
    /// fade-in is allowed and the overlay's "FadeOut" trigger fires. OverlayAni is public and not
    /// fetched in Start, so it must be assigned in the Inspector, or the SetTrigger call throws.
    /// talkTrigger is left as it is.
    /// </summary>
    public void cancel()
    {
        Ted.GetComponent<TedWalking>().enabled = true;
        MovementLockTrigger = true;
        allowClicking = false;
        ConvoInProgress = false;
        AllowFadeIn = true;
        OverlayAni.SetTrigger("FadeOut");

    }

    /// <summary>
    /// Sets timer to 20. Nothing in this class reads timer.
    /// </summary>
    public void startTimer()
    {
        timer = 20;
    }

    public AudioClip[] sounds;
    AudioSource typing;

}
