/*
 * Shows and hides the on-screen prompt icons (examine, enter, collect task) for one interactable
 * spot, such as a room door, elevator, poster or debris, chosen by this GameObject's tag. When a
 * Player-tagged collider enters the trigger, a long chain of tag checks reads static progress
 * flags from RennovationManager, JobManager, CharacterDialogueManager, TimeManager and others to
 * decide which icon to animate in; EnterRoom also lights the door. The icons go away when the
 * player leaves the trigger or presses submit, W, up or the left mouse button. A shared allowIcon
 * flag on the scene's "Renovation Manager" object is cleared at the end of the enter callback and
 * set again on every exit, so after one collider enters, the main icon chain of every spot is
 * skipped until something leaves a trigger.
 */
using UnityEngine;
using Resources2DDL;

public class EnterRoomIcon : MonoBehaviour
{
    public GameObject EnterIconObj;
    public GameObject ExamineIconObj;
    public GameObject CollectTaskIconObj;
    Animator EnterAni;
    Animator ExamineAni;
    Animator TaskAni;
    Animator DoorLightAni;

    //room checks
    public GameObject DoorLight;
    /// <summary>
    /// These track which icon is showing, so that dismissing and exiting only fire Disappear on
    /// icons that actually appeared.
    /// </summary>
    bool ExamineIcononScreen, EnterIconOnScreen, CollectTaskIconOnScreen;
    bool allowIcon;

    //room/scene stuff
    public RennovationManager RENNOVATION_MANAGER;

    // Start is called before the first frame update
    void Start()
    {
        GameObject RenovationManager = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = RenovationManager.GetComponent<RennovationManager>();
        // allowIcon lives on the shared RennovationManager instance, so every icon script in the
        // scene reads and writes the same flag. Each Start sets it back to true.
        RENNOVATION_MANAGER.allowIcon = true;

        EnterAni = EnterIconObj.GetComponent<Animator>();
        ExamineAni = ExamineIconObj.GetComponent<Animator>();
        // Posters have no door light, so DoorLightAni stays null for them. EnterRoom and the exit
        // handler's LightOff both need it, which is why a poster only ever shows the examine icon.
        if (this.gameObject.tag != "poster") { DoorLightAni = DoorLight.GetComponent<Animator>(); }//get the door light ani

        // These flags are static and shared by every instance; each instance clears them when it
        // starts.
        OverworldDialogue.PreventRoomEntry = false;
        OverworldDialogue.StaffNearTed = false;
    }

    // Update is called once per frame
    void Update()
    {
        //press enter to dismiss ui icons
        if (HS_InputSystem.Submit.WasPressed || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetMouseButtonDown(0))
        {
            // TaskAni is assigned only when a task icon is shown, so it is used here only while
            // the task icon is on screen. Disappear is sent to both the enter and the examine
            // animators, even when only one of them was showing.
            if (ExamineIcononScreen == true || EnterIconOnScreen == true || CollectTaskIconOnScreen == true)
            {
                ExamineIcononScreen = false;
                EnterIconOnScreen = false;
                EnterAni.SetTrigger("Disappear");
                ExamineAni.SetTrigger("Disappear");
                if (CollectTaskIconOnScreen == true)
                {
                    TaskAni.SetTrigger("Disappear");
                    CollectTaskIconOnScreen = false;
                }
            }
        }
    }

    //ui icon functions (shared with prompts)
    //----------------
    void ExamineRoom()
    {
        ExamineAni.SetTrigger("Appear");
        ExamineIcononScreen = true;
    }
    void EnterRoom()
    {
        EnterAni.SetTrigger("Appear");
        EnterIconOnScreen = true;
        // Needs DoorLight to be set. EnterRoomNoLight is the variant for doors whose light should
        // stay dark.
        DoorLightAni.SetTrigger("LightOn");
    }
    void EnterRoomNoLight()
    {
        EnterAni.SetTrigger("Appear");
        EnterIconOnScreen = true;
    }
    void CollectTask()
    {
        TaskAni.SetTrigger("Appear");
        CollectTaskIconOnScreen = true;
    }

    //check for entering trigger
    //--------------------------
    private void OnTriggerEnter2D(Collider2D other)
    {
        //if any staff are triggering the door, don't allow entry
        if (other.gameObject.tag == "Staff" && OverworldDialogue.StaffNearTed == true)
        {
            // Staff block entry only while OverworldDialogue.StaffNearTed is true. The block is
            // lifted again when any Staff collider exits a trigger.
            OverworldDialogue.PreventRoomEntry = true;
        }

        if (other.gameObject.tag == "Player")
        {
            // False while another collider is inside some icon trigger, because the end of this
            // method clears the shared flag.
            if (RENNOVATION_MANAGER.allowIcon == true)
            {
                if (OverworldDialogue.PreventRoomEntry == false)
                {
                    //reverie bar
                    if (this.gameObject.tag == "ReverieBar")
                    {
                        if (RennovationManager.BarReady == false)//examine
                        {
                            ExamineRoom();
                        }

                        else if (RennovationManager.BarReady == true || RennovationManager.ReverieBarFixed == true)//enter
                        {
                            EnterRoom();
                        }
                    }

                    //dream theatre
                    if (this.gameObject.tag == "Dream Theatre")
                    {
                        if (RennovationManager.DreamTheatreFixed == false)//examine
                        {
                            ExamineRoom();
                        }
                        else
                        {
                            EnterRoom();//enter
                        }
                    }

                    //server room
                    if (this.gameObject.tag == "ServerRoom")
                    {
                        if (RennovationManager.MemoryBankFixed == false)//examine
                        {
                            ExamineRoom();
                        }
                        else
                        {
                            EnterRoom();//enter
                        }
                    }

                    //frazethar's room
                    if (this.gameObject.tag == "TheosRoom" && OverworldDialogue.PreventRoomEntry == false)
                    {
                        EnterRoom();//enter
                    }

                    //staff quarters
                    if (this.gameObject.tag == "StaffQuarters")
                    {
                        if (RennovationManager.StaffRoomReady == false)//examine
                        {
                            ExamineRoom();
                        }
                        else
                        {
                            EnterRoom();//enter
                            DoorLightAni.SetTrigger("LightOn");
                        }
                    }

                    //imaginarium
                    if (this.gameObject.tag == "Imaginarium")
                    {
                        if (RennovationManager.ImaginariumReady == false)//examine
                        {
                            ExamineRoom();
                        }
                        else if (RennovationManager.ImaginariumReady == true)
                        {
                            EnterRoom();//enter
                        }
                    }

                    //teddys room
                    if (this.gameObject.tag == "TeddysRoom" && TimeManager.DaysPassedStat != 0)
                    {
                        if ((StatManager.Scene9Played == true) && (CharacterDialogueManager.TeddyFoundAfterScene9 == false))//ted cant be found
                        {
                            return;
                        }
                        else
                        {
                            EnterRoom();//enter
                        }
                    }

                    //broken coffee
                    if (this.gameObject.tag == "CoffeeBroken") { ExamineRoom(); }//examine

                    //human resources
                    if (this.gameObject.tag == "HumanResources")
                    {
                        if (CharacterDialogueManager.Shift1Finished == false)//examine
                        {
                            ExamineRoom();
                        }

                        else//enter
                        {
                            EnterRoom();
                        }
                    }

                    //safety rooom
                    if (this.gameObject.tag == "ControlRoom")
                    {
                        // The control room is closed while timeCounter is 21 to 24 inclusive. For
                        // example, 20 shows enter and 22 shows examine; the two conditions are
                        // complementary, so exactly one of them runs.
                        if (TimeManager.timeCounter != 21 && TimeManager.timeCounter != 22 && TimeManager.timeCounter != 23 && TimeManager.timeCounter != 24)//can enter
                        {
                            EnterRoom();
                        }
                        if (TimeManager.timeCounter == 21 || TimeManager.timeCounter == 22 || TimeManager.timeCounter == 23 || TimeManager.timeCounter == 24)//can't enter
                        {
                            ExamineRoom();
                        }
                    }

                    //elevator icons
                    if (this.gameObject.tag == "RightBottomElevator" || this.gameObject.tag == "RightTopElevator") { EnterRoom(); }

                    //r&d
                    if (this.gameObject.tag == "EnterMainOfficeLeft" || this.gameObject.tag == "EnterMainOfficeRight")
                    {
                        // For R&D, construction shows examine, and not constructing but not fixed
                        // shows enter without lighting the door. Fixed is tested separately and
                        // shows the lit enter, so if construction and fixed are both true, both
                        // examine and enter appear.
                        if (RennovationManager.RandDConstruction == true)//examine
                        {
                            ExamineRoom();
                        }

                        else if (RennovationManager.RandDFixed == false)//broken
                        {
                            EnterRoomNoLight();
                        }

                        if (RennovationManager.RandDFixed == true)//enter
                        {
                            EnterRoom();
                        }
                    }

                    //r&d computer
                    if (this.gameObject.tag == "interactMonitor" && OptionManager.CursorVisible == false && RennovationManager.RandDFixed == true) { ExamineRoom(); }

                    //frazethar's room
                    if (this.gameObject.tag == "TheosRoom") { EnterRoom(); }

                    //toilets right, for cleaning space
                    if (this.gameObject.tag == "ToToiletRight")
                    {
                        if (RennovationManager.RestroomsConstruction == true)//examine
                        {
                            ExamineRoom();
                        }
                        else//enter
                        {
                            EnterRoom();
                        }
                    }

                    //collect tie
                    if (this.gameObject.tag == "CollectTie" && TieManager.tie6_collected == false) { ExamineRoom(); }

                    //no staff in stage 0
                    if (CharacterDialogueManager.GameStage == 0 || JobManager.t012_ClearTheClots_started == true)
                    {
                        if (this.gameObject.tag == "Debris") { ExamineRoom(); }//examine in stage 0
                    }

                    else if (JobManager.t012_ClearTheClots_started == false)//collect the task
                    {
                        if (this.gameObject.tag == "Debris")
                        {
                            // TaskAni is fetched right before CollectTask because CollectTask uses
                            // it and Start never assigns it.
                            TaskAni = CollectTaskIconObj.GetComponent<Animator>();
                            CollectTask();
                        }
                    }
                    else if (JobManager.t012_ClearedButNotComplete == true && JobManager.t012_ClearTheClots_complete == false)//check up if completed, so you can get new task
                    {
                        if (this.gameObject.tag == "Debris")
                        {
                            TaskAni = CollectTaskIconObj.GetComponent<Animator>();
                            CollectTask();
                        }
                    }
                    // The mouse hole task icon shows from stage 1 until pest control starts, or
                    // after the cat is bought until pest control completes. This check is separate
                    // from the debris chain above.
                    if ((CharacterDialogueManager.GameStage >= 1 && JobManager.t006_PestControl_started == false) //collect task
                        || (RennovationManager.CatBought == true && JobManager.t006_PestControl_complete == false))//cat
                    {
                        if (this.gameObject.tag == "MouseHole")
                        {
                            TaskAni = CollectTaskIconObj.GetComponent<Animator>();
                            CollectTask();
                        }
                    }
                }
            }
        }
        // Elevator spots sit outside the allowIcon and PreventRoomEntry checks, and they add
        // nothing while the examine icon is already up.
        if ((this.gameObject.tag == "Elevator_to_HemLeftTop" || this.gameObject.tag == "L_Hem+Top_Elevator") && other.gameObject.tag == "Player")
        {
            if (ExamineIcononScreen == false)
            {
                // The examine icon shows only while the elevator is broken, either in stage 0 or
                // once the lifting job has started.
                if (CharacterDialogueManager.GameStage == 0 || JobManager.t004_YouRaiseMeUp_started == true)//stage 0, or elevator has been examine after start
                {
                    if (RennovationManager.ElevatorFixed == false)
                    {
                        // The active icon objects are swapped so the examine and task icons do not
                        // overlap.
                        CollectTaskIconObj.SetActive(false);
                        ExamineIconObj.SetActive(true);
                        ExamineAni.SetTrigger("Appear");
                        ExamineIcononScreen = true;
                    }
                }

                // && binds before ||, so this reads as (stage 1 or later and job not started) or
                // (elevator fixed and job not complete).
                if (CharacterDialogueManager.GameStage >= 1 && JobManager.t004_YouRaiseMeUp_started == false
                    || (RennovationManager.ElevatorFixed == true && JobManager.t004_YouRaiseMeUp_complete == false))
                {
                    CollectTaskIconObj.SetActive(true);
                    ExamineIconObj.SetActive(false);
                    TaskAni = CollectTaskIconObj.GetComponent<Animator>();
                    TaskAni.SetTrigger("Appear");
                    CollectTaskIconOnScreen = true;
                }

                // This is independent of the two checks above, so the enter icon can appear
                // alongside the examine or task icon.
                if (RennovationManager.AllowElevatorUse == true)
                {
                    EnterRoom();
                }
            }
        }

        //plaque
        if (this.gameObject.tag == "Plaque" && other.gameObject.tag == "Player")
        {
            // The plaque prompt shows only after the t003 job is cleared and staff were spoken to,
            // and before that job completes.
            if (JobManager.t003_ClearedButNotComplete == true && JobManager.t003_StaffSpokenTo == true && JobManager.t003_CorpseCorrection_complete == false)
            {
                ExamineAni.SetTrigger("Appear");
                ExamineIcononScreen = true;
            }
        }

        //poster
        if (this.gameObject.tag == "poster" && other.gameObject.tag == "Player")
        {
            ExamineAni.SetTrigger("Appear");
            ExamineIcononScreen = true;
        }

        //ted's notice board
        if (this.gameObject.tag == "TeddyNoticeBoard" && other.gameObject.tag == "Player" && OverworldStaffSpawner.StaffPairTalking == false)
        {
            ExamineAni.SetTrigger("Appear");
            ExamineIcononScreen = true;
        }
        // Runs for any collider, staff included, unless the Ted's-room branch returned early.
        RENNOVATION_MANAGER.allowIcon = false;
    }

    //check for exit trigger
    //----------------------
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (ExamineIcononScreen == true)
            {
                ExamineAni.SetTrigger("Disappear");
                ExamineIcononScreen = false;
            }
            // The door light is switched off only if the enter icon was still showing when the
            // player left.
            if (EnterIconOnScreen == true)
            {
                EnterAni.SetTrigger("Disappear");
                EnterIconOnScreen = false;
                DoorLightAni.SetTrigger("LightOff");
            }
            if (CollectTaskIconOnScreen == true)
            {
                TaskAni.SetTrigger("Disappear");
                CollectTaskIconOnScreen = false;
            }
        }

        if (other.gameObject.tag == "Staff")
        {
            Debug.Log("STAFF HIT EXIT!");
            // Any Staff exit lifts the room-entry block, even if other staff are still inside a
            // trigger.
            OverworldDialogue.PreventRoomEntry = false;
        }

        // Any collider leaving re-enables the icon chain for every spot that shares the manager.
        RENNOVATION_MANAGER.allowIcon = true;
    }
}
