/*
 * Drives one staff member in the overworld. Start picks an idle animation and uses the scene name
 * and global progress flags to decide whether it walks and in which direction. Update moves it,
 * and the 2D trigger callbacks turn it around, destroy it, or show and hide the speech icon.
 * Heading lives in staffWalkDirection, and DestroyBuffer counts how many TurnAround triggers may
 * still reverse it.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Spine.Unity;
using TMPro;
using InControl;

public class InteractStaff : MonoBehaviour
{
	private SkeletonAnimation skeletonAnimation;
	public GameObject BlackOverlay;
	public GameObject Ted;
	public GameObject SpeechIcon;
	public GameObject TaskIcon;
	public OverworldDialogue OVER_DIAG_MANAGER;
	public CharacterDialogueManager CHAR_DIAG_MANAGER;

	public bool staffWalk;
	public bool staffWalkLeft;
	public bool staffWalkDirection;
	private bool JobIconOnScreen;
	private bool SpeechIconOnScreen;
	private bool TalkToStaff;
	private bool Convo1Trigger;
	public static bool StaffOnJob;
	private string currentAnimation = "";
	private int DestroyBuffer;
	private bool preventWalking;
	private float walkTimer;
	public static bool isWalktiming;

	private Animator MouseAni;
	private Animator SpeechIconAni;

	void Start()
	{
		GameObject overworldTed = GameObject.Find("Ted_Spine");
		OVER_DIAG_MANAGER = overworldTed.GetComponent<OverworldDialogue>();
		GameObject diagManager = GameObject.Find("Character Dialogue Manager");
		CHAR_DIAG_MANAGER = diagManager.GetComponent<CharacterDialogueManager>();

		skeletonAnimation = GetComponent<SkeletonAnimation>();
		// AddAnimation queues the looping idle on track 0 after whatever that track is already
		// playing; the spawner's shared flag chooses the drinking variant.
		if (OverworldStaffSpawner.StaffDrinking == false)
		{
			skeletonAnimation.AnimationState.AddAnimation(0, "IDLE", true, 0f);
		}
		else
		{
			skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_DRINKING", true, 0f);
		}

		SpeechIconAni = SpeechIcon.GetComponent<Animator>();

		preventWalking = false;

		//prevent staff from walking if not enough staff exist
		if (RennovationManager.RandDFixed == true && JobManager.RepairRandDCompleteTrigger == false)
		{
			if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
			{
				preventWalking = true;
			}
		}

		//prevent staff from walking if not enough staff exist (doing tripple duty)
		if (SceneManager.GetActiveScene().name == "6_Atrium")
		{
			if ((JobManager.t003_CorpseCorrection_complete == false && JobManager.t003_ClearedButNotComplete == true) || (RennovationManager.BarReady == true && JobManager.RepairReverieBar == false))
			{
				preventWalking = true;
			}
		}




		// Walks are only set up once TimeManager.DaysPassedStat is non-zero, so on day 0 Start
		// leaves staff idle.
		if (TimeManager.DaysPassedStat != 0)
		{
			//spawn offscreen left
			if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
			{
				if (JobManager.MemoryBankVisited == true && preventWalking == false)
				{
					// A DestroyBuffer of 0 means no TurnAround trigger can reverse this walker, so
					// it keeps heading left.
					this.WalkOffScreenLeft();
					DestroyBuffer = 0;
					staffWalkDirection = false;
				}
			}


			// && binds tighter than ||, so each line is its own case: 5_RandD unless staff are
			// Stationary, 6_Atrium and 6_LeftHemisphereTop unless a staff pair is talking, and
			// 6_Bridge always.
			if (SceneManager.GetActiveScene().name == "5_RandD" && OverworldStaffSpawner.Stationary == false || 
				(SceneManager.GetActiveScene().name == "6_Atrium" && OverworldStaffSpawner.StaffPairTalking == false) ||
				(SceneManager.GetActiveScene().name == "6_Bridge") || 
				(SceneManager.GetActiveScene().name == "6_LeftHemisphereTop" && OverworldStaffSpawner.StaffPairTalking == false))
			{

				// Seated (StaffSat) and held staff do not walk. Walkers get a DestroyBuffer of 1,
				// so the first TurnAround reverses them and later TurnAround triggers are ignored.
				if (this.gameObject.tag != "StaffSat" && preventWalking == false)
				{
					DestroyBuffer = 1;

					if (OverworldStaffSpawner.WalkLeft == true)
					{
						this.WalkOffScreenLeft();
						staffWalkDirection = false;
					}

					else if (OverworldStaffSpawner.WalkLeft == false)
					{
						this.WalkOffScreenRight();
						staffWalkDirection = true;
					}

				}
			}
		}




		if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom")
		{
			staffWalkDirection = true;
		}

	}

	void Update()
    {
		// isWalktiming is static and shared, but walkTimer belongs to each instance. The first
		// instance in frame order to reach 3 seconds walks and clears the flag, and the others
		// stop counting and keep their partial time.
		if(isWalktiming)
		{
			walkTimer += Time.deltaTime;
			if(walkTimer >= 3f)
			{
				WalkOffScreenLeft();
				isWalktiming = false;
				walkTimer = 0f;
			}
		}
		// Moves at 5 units per second along local x, independent of frame rate. FlipX is reapplied
		// every frame from staffWalkDirection.
		if (staffWalk == true)
            {
            if (staffWalkDirection == true)
            {
                transform.Translate(5f * Time.deltaTime, 0f, 0f);
                skeletonAnimation.Skeleton.FlipX = false;

            }

            else if (staffWalkDirection == false)
            {

                transform.Translate(-5f * Time.deltaTime, 0f, 0f);
                skeletonAnimation.Skeleton.FlipX = true;

            }

            }

        if (SpeechIconOnScreen == true)
        {
            // Return, W, Up arrow, left mouse or the HS_InputSystem submit action close the prompt
            // and stop a walker, but only while OverworldManager.TedInDoorway is false.
            if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown("w") || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetMouseButtonDown(0) || HS_InputSystem.Submit.WasPressed)
            {

                if (OverworldManager.TedInDoorway == false)
                {
                    SpeechIconAni.SetTrigger("Disappear");
                    SpeechIconOnScreen = false;

                    if (staffWalk == true)
                    {
                        this.StopWalk();
                    }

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





    public void WalkOffScreenRight()
    {
        staffWalk = true;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "WALKING";


    }

    public void WalkOffScreenLeft()
    {
        // Sets FlipX but not staffWalkDirection; Update overwrites FlipX on the next frame, so the
        // actual heading still follows staffWalkDirection, which callers must set.
        staffWalk = true;
        skeletonAnimation.Skeleton.FlipX = true;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "WALKING";
    
    }

    public void StopWalk()
    {
        // Switches to plain IDLE even for staff that Start gave IDLE_DRINKING.
        staffWalk = false;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "IDLE";


    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "TurnAround")
        {
            if (DestroyBuffer >= 1)
            {
                staffWalkDirection = !staffWalkDirection;
                DestroyBuffer -= 1;
            }

        }

        if (other.gameObject.tag == "DestroyStaff")
        {
            if (SceneManager.GetActiveScene().name == "5_RandD" || SceneManager.GetActiveScene().name == "6_Atrium" || SceneManager.GetActiveScene().name == "6_Bridge")
            {

                // Integer Random.Range excludes its maximum, so the respawn timer is 8 to 21. In
                // other scenes the walker is removed without scheduling a respawn.
                OverworldStaffSpawner.respawnTimer = UnityEngine.Random.Range(8, 22);
                OverworldStaffSpawner.isRespawnTiming = true;

            }

            Destroy(this.gameObject);

        }


        if (other.gameObject.tag == "Player")
        {
            if(SpeechIconOnScreen == false)
            {
                if (OverworldManager.TedInDoorway == false && OverworldDialogue.AllowStaffTalk == true)
                {
                    SpeechIconAni.SetTrigger("Appear");
                    SpeechIconOnScreen = true;
                }
            }
            OverworldDialogue.StaffNearTed = true;
            
        }

        if (other.gameObject.tag == "PreventTalk")
        {
            if (SpeechIconOnScreen == true)
            {
                SpeechIconAni.SetTrigger("Disappear");
                SpeechIconOnScreen = false;
            }

        }

	}

	void OnTriggerExit2D(Collider2D other)
    {

        if (other.gameObject.tag == "Player")
        {
            // StaffNearTed is one static flag for all staff, so leaving any staff member's trigger
            // clears it even if the player still overlaps another.
            OverworldDialogue.StaffNearTed = false;

            if (SpeechIconOnScreen == true)
            {
                SpeechIconAni.SetTrigger("Disappear");
                SpeechIconOnScreen = false;
            }


        }
    }



}
