/*
 * Spawns hired staff characters, and sometimes Teddy, into the overworld scenes when this
 * component starts. It chooses who appears from the active scene name and from static progress
 * flags on StaffManager, TimeManager, RennovationManager, JobManager and StatManager. Start runs
 * the scene-specific story spawns first: first meeting, repair thank-yous, corpse pickup and
 * paired conversations. When one of those should own the screen it sets preventStaffSpawn or
 * StaffPairTalking, which the random walk-by and OffScreenSpawn checks later in the same Start
 * read, so the order of the blocks matters. Before each Instantiate the chosen character's number
 * is usually written to Staff_Male_Manager.StaffNumber or Staff_Female_Manager.femaleStaffNumber,
 * and the static WalkLeft, Stationary, StaffPairTalking and StaffDrinking flags carry spawn state
 * out of this class. Update runs a countdown, armed through the static isRespawnTiming and
 * respawnTimer, that calls OffScreenSpawn once when it expires.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity calls Start once, before this component's first Update, so all scene spawns are decided in
/// that single pass; after that only the timed respawn in Update adds characters, and nothing in
/// this class removes the objects it creates.
/// </summary>
public class OverworldStaffSpawner : MonoBehaviour
{
    //This bit makes all the staff that have been hired appear in their relvant rooms
    public GameObject RogerPrefab, DennisPrefab, FrankPrefab, RosiePrefab, CharliePrefab, HugoPrefab, HarrietPrefab, DougiePrefab, JessPrefab, FelixPrefab, TeddyPrefab, TalkingStaff, TalkingStaff2;  //Prefabs spawned in

    public GameObject StaffFemalePrefab; // This is the female prefab variable found in the StaffWandering scripts

    //The various locations the staff members can appear in
    public Transform staffSpawnLowerLeftHemSpawn, LeftScreenTransform, RightScreenTransform, OffScreenLeftTransform, OffScreenRightTransform, TeddyTransform, MemoryBankTransform;

    /// <summary>
    /// Static and only read in this class, never set here; while it is false, a sleeping day-zero
    /// start in the staff room spawns the staff member stored at index 1 of StaffManager.Staff.
    /// </summary>
    public static bool MetNewStaff;

    //Variables used for deciding which staff member to spawn
    int randomChance;
    /// <summary>
    /// Holds 1 or 2 from Random.Range(1, 3); 2 chooses the off-screen left spawn point and 1 the
    /// off-screen right one.
    /// </summary>
    int leftRightRandom;

    /// <summary>
    /// Static, so these keep their values across scene loads and any script can read them; Start
    /// resets only StaffPairTalking and StaffDrinking, Stationary and WalkLeft are only ever set to
    /// true in Start, and OffScreenSpawn sets WalkLeft both ways.
    /// </summary>
    public static bool WalkLeft, Stationary, StaffPairTalking, StaffDrinking;

    int numberOfStaffSpawned;
    /// <summary>
    /// preventStaffSpawn is raised by the story spawns earlier in Start; it stops the random
    /// walk-by block and the top-left-hemisphere OffScreenSpawn case that run later in the same
    /// Start.
    /// </summary>
    bool preventStaffSpawn, felixAndJessInScene;

    //For the pop in/ out behaviour that the original game did
    public static bool isRespawnTiming;
    public static float respawnTimer;

    /// <summary>
    /// Public, but Start replaces whatever the inspector held with the component found on the
    /// object named LocationManager.
    /// </summary>
    public LocationManager LOCATION_MANAGER;

    //Start function
    void Start()
    {
        // Cleared on every start because these statics outlive the previous scene; the pair checks
        // below set them again only when a conversation is chosen for this visit.
        StaffPairTalking = false; //As staff ususally walk by each other one staff would bisappear then the other showed up a moment later
        StaffDrinking = false; //And the same for the roger frank pair


        //Grab the location manager
        var LocManager = GameObject.Find("LocationManager"); //Get this instance of the location manager
        LOCATION_MANAGER = LocManager.GetComponent<LocationManager>(); //Then grab the script from it



        numberOfStaffSpawned = 0; //How many staff are on the screen

        // Clears any countdown still pending from before this scene, so Update does not fire an
        // OffScreenSpawn here on its first frames.
        isRespawnTiming = false; //For later on in game 

        /*This first if statement is used to spawn staff in the staff room after they wake up (Save 2 Day 1) 
        BASICALLY you see your staff incoming for the first time*/
        if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom")
        {
            // Day-zero arrival in the staff room: it applies only while TimeManager.Sleeping is
            // true, DaysPassedStat is 0 and MetNewStaff is false. The entry at index 1 of
            // StaffManager.Staff decides the prefab. Its sex string is tested first, then its
            // name, which may be either the upper-case name or its Staff_Name token.
            if (TimeManager.Sleeping && TimeManager.DaysPassedStat == 0 && !MetNewStaff)
            {
                // Only Roger, Dennis and Frank are handled under male and only Charlie and Rosie
                // under female; a sex other than these two strings, or any other name, spawns
                // nobody here.
                if (StaffManager.Staff[1].sex == "male")
                {
                    if (StaffManager.Staff[1].Name == "ROGER" || StaffManager.Staff[1].Name == "Staff_Name10")
                    {
                        // The number is written before Instantiate. Instantiate runs the new
                        // object's Awake before it returns, so a script on the prefab that reads
                        // this static during Awake already sees the value.
                        Staff_Male_Manager.StaffNumber = 1;
                        // No position is assigned in this block, so the character appears wherever
                        // the prefab itself is placed.
                        GameObject Roger = Instantiate(RogerPrefab) as GameObject;
                    }
                    if (StaffManager.Staff[1].Name == "DENNIS" || StaffManager.Staff[1].Name == "Staff_Name3")
                    {
                        Staff_Male_Manager.StaffNumber = 3;
                        GameObject Dennis = Instantiate(DennisPrefab) as GameObject;
                    }
                    if (StaffManager.Staff[1].Name == "FRANK" || StaffManager.Staff[1].Name == "Staff_Name6")
                    {
                        Staff_Male_Manager.StaffNumber = 2;
                        GameObject Frank = Instantiate(FrankPrefab) as GameObject;
                    }
                }

                if (StaffManager.Staff[1].sex == "female")
                {
                    if (StaffManager.Staff[1].Name == "CHARLIE" || StaffManager.Staff[1].Name == "Staff_Name2")
                    {
                        Staff_Female_Manager.femaleStaffNumber = 9;
                        GameObject Charlie = Instantiate(CharliePrefab) as GameObject;
                    }
                    if (StaffManager.Staff[1].Name == "ROSIE" || StaffManager.Staff[1].Name == "Staff_Name11")
                    {
                        Staff_Female_Manager.femaleStaffNumber = 4;
                        GameObject Rosie = Instantiate(RosiePrefab) as GameObject;
                    }
                }
            }


            /*This bit makes any two of the spawned male staff inside the Staff Room trigger their special interaction.
            Basically if you spoke to Dennis first, talk to Rosie and then leave the staff room to prompt that phone call between Dennis and Rosie. 
            The actual entering into the anim is in the trigger boxes*/
            if (StaffManager.Dennis_Hired && StaffManager.Rosie_Hired && TimeManager.DaysPassedStat != 4 && TimeManager.DaysPassedStat >= 2 && UnityEngine.Random.Range(0, 4) == 2)
            {
                // This runs only when Dennis and Rosie are both hired, on day 2 or later but not
                // on day 4, and Random.Range(0, 4) returned 2. The upper bound is exclusive, so
                // the draw is 0 to 3 and the pair shows on about one staff-room visit in four.
                // StaffPairTalking records that a pair is on screen.
                TalkingStaff.SetActive(true);
                StaffPairTalking = true;
            }


            //If the staff room has been repaired then the staff member who repaired it spawns in to talk to you
            if (RennovationManager.StaffRoomReady && !JobManager.RepairStaffRoom)
            {
                // Thank-you spawn once the staff room is ready and JobManager.RepairStaffRoom is
                // false. StaffManager.StaffRepairedStaffRoom is compared against all ten staff,
                // each by upper-case name or Staff_Name token, and the match appears at
                // MemoryBankTransform. The names are distinct, so a matching string spawns one
                // character and any other string spawns nobody.
                if (StaffManager.StaffRepairedStaffRoom == "ROGER" || StaffManager.StaffRepairedStaffRoom == "Staff_Name10")
                {
                    Staff_Male_Manager.StaffNumber = 1;
                    GameObject Roger = Instantiate(RogerPrefab) as GameObject;
                    Roger.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedStaffRoom == "DENNIS" || StaffManager.StaffRepairedStaffRoom == "Staff_Name3")
                {
                    Staff_Male_Manager.StaffNumber = 3;
                    GameObject Dennis = Instantiate(DennisPrefab) as GameObject;
                    Dennis.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedStaffRoom == "FRANK" || StaffManager.StaffRepairedStaffRoom == "Staff_Name6")
                {
                    Staff_Male_Manager.StaffNumber = 2;
                    GameObject Frank = Instantiate(FrankPrefab) as GameObject;
                    Frank.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedStaffRoom == "CHARLIE" || StaffManager.StaffRepairedStaffRoom == "Staff_Name2")
                {
                    Staff_Female_Manager.femaleStaffNumber = 9;
                    GameObject Charlie = Instantiate(CharliePrefab) as GameObject;
                    Charlie.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedStaffRoom == "ROSIE" || StaffManager.StaffRepairedStaffRoom == "Staff_Name11")
                {
                    // In Rosie's branches the female number is stored after Instantiate and
                    // positioning, so only code reading femaleStaffNumber after this point sees 4.
                    GameObject Rosie = Instantiate(RosiePrefab) as GameObject;
                    Rosie.transform.localPosition = MemoryBankTransform.position;
                    Staff_Female_Manager.femaleStaffNumber = 4;
                }
                if (StaffManager.StaffRepairedStaffRoom == "HUGO" || StaffManager.StaffRepairedStaffRoom == "Staff_Name8")
                {
                    Staff_Male_Manager.StaffNumber = 7;
                    GameObject Hugo = Instantiate(HugoPrefab) as GameObject;
                    Hugo.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedStaffRoom == "DOUGIE" || StaffManager.StaffRepairedStaffRoom == "Staff_Name4")
                {
                    Staff_Male_Manager.StaffNumber = 10;
                    GameObject Dougie = Instantiate(DougiePrefab) as GameObject;
                    Dougie.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedStaffRoom == "FELIX" || StaffManager.StaffRepairedStaffRoom == "Staff_Name5")
                {
                    Staff_Male_Manager.StaffNumber = 12;
                    GameObject Felix = Instantiate(FelixPrefab) as GameObject;
                    Felix.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedStaffRoom == "HARRIET" || StaffManager.StaffRepairedStaffRoom == "Staff_Name7")
                {
                    Staff_Female_Manager.femaleStaffNumber = 11;
                    GameObject Harriet = Instantiate(HarrietPrefab) as GameObject;
                    Harriet.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedStaffRoom == "JESS" || StaffManager.StaffRepairedStaffRoom == "Staff_Name9")
                {
                    Staff_Female_Manager.femaleStaffNumber = 13;
                    GameObject Jess = Instantiate(JessPrefab) as GameObject;
                    Jess.transform.localPosition = MemoryBankTransform.position;
                }
            }


            //if you have completed the hunted thezius level you will walk by with Teddy and share a story
            if (StatManager.Scene4Played && StatManager.Memory4 && CharacterDialogueManager.TeddyConvoProgress < 3)
            {
                // The check needs TeddyConvoProgress below 3, and this block then sets it to 2, so
                // the walk recurs on every staff-room load until the progress reaches 3 or more.
                // Example: progress 1 becomes 2, and on the next load 2 is still below 3. No
                // position is set, so Teddy starts at the prefab's own position.
                GameObject Teddy = Instantiate(TeddyPrefab) as GameObject;
                CharacterDialogueManager.TeddyConvoProgress = 2;
            }
        }



        //This bit prompts the felix and jess interaction when at the top left hem and the cortex fixed
        if (SceneManager.GetActiveScene().name == "6_LeftHemisphereTop")
        {
            // This needs Felix and Jess both hired and the top of the left hemisphere fixed. There
            // is no random draw, so the pair shows on every visit. Setting StaffPairTalking here
            // also blocks the top-left-hemisphere OffScreenSpawn case at the end of Start.
            if (StaffManager.Felix_Hired && StaffManager.Jess_Hired && RennovationManager.LeftHemTopFixed)
            {
                TalkingStaff.SetActive(true);
                felixAndJessInScene = true;
                StaffPairTalking = true;
            }
        }


        if (SceneManager.GetActiveScene().name == "6_RightHemisphereBottom")
        {
            if (TimeManager.DaysPassedStat == 0 && StatManager.Scene1Played)
            {
                // Teddy's first walk happens on day 0 after scene 1 has played. He is placed at
                // RightScreenTransform and TeddyConvoProgress is set to 1.
                GameObject Teddy = Instantiate(TeddyPrefab) as GameObject;
                Teddy.transform.localPosition = RightScreenTransform.position;
                CharacterDialogueManager.TeddyConvoProgress = 1;
            }
            if (StaffManager.Roger_Hired && StaffManager.CHARLIE_Hired && TimeManager.DaysPassedStat >= 2 && UnityEngine.Random.Range(0, 4) == 2)
            {
                // Roger and Charlie pair: both must be hired, on day 2 or later, and the same
                // one-in-four Random.Range(0, 4) == 2 draw used in the staff room must succeed.
                TalkingStaff.SetActive(true);
                StaffPairTalking = true;
            }
        }

        if (SceneManager.GetActiveScene().name == "6_Atrium")
        {
            //Teddy spawns in while you are waiting for the crew to assemble outside the Dream theatre
            if (!JobManager.RepairDreamTheatreComplete && RennovationManager.DreamTheatreFixed && StatManager.SceneNumber != 9 && !StatManager.Scene9Played)
            {
                // Teddy waits at TeddyTransform while the Dream theatre is fixed but its repair
                // job is not complete. He does not appear when scene 9 is the current scene or has
                // already been played.
                GameObject Teddy = Instantiate(TeddyPrefab) as GameObject;
                Teddy.transform.localPosition = TeddyTransform.position;
            }
            //Staff you spoke to about picking up the bodies pick your up after you clear the bodies
            if (!JobManager.t003_CorpseCorrection_complete && JobManager.t003_ClearedButNotComplete && !JobManager.t003_StaffSpokenTo)
            {
                // Corpse pickup: the staff member named in StaffManager.StaffClearedCorpses
                // appears at staffSpawnLowerLeftHemSpawn. Only the upper-case names are compared
                // in this block, not the Staff_Name tokens that the repair blocks also accept.
                if (StaffManager.StaffClearedCorpses == "ROGER")
                {
                    Staff_Male_Manager.StaffNumber = 1;
                    GameObject Roger = Instantiate(RogerPrefab) as GameObject;
                    Roger.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                }
                if (StaffManager.StaffClearedCorpses == "DENNIS")
                {
                    Staff_Male_Manager.StaffNumber = 3;
                    GameObject Dennis = Instantiate(DennisPrefab) as GameObject;
                    Dennis.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                }
                if (StaffManager.StaffClearedCorpses == "FRANK")
                {
                    Staff_Male_Manager.StaffNumber = 2;
                    GameObject Frank = Instantiate(FrankPrefab) as GameObject;
                    Frank.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                }
                if (StaffManager.StaffClearedCorpses == "CHARLIE")
                {
                    Staff_Female_Manager.femaleStaffNumber = 9;
                    GameObject Charlie = Instantiate(CharliePrefab) as GameObject;
                    Charlie.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                }
                if (StaffManager.StaffClearedCorpses == "ROSIE")
                {
                    GameObject Rosie = Instantiate(RosiePrefab) as GameObject;
                    Rosie.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    Staff_Female_Manager.femaleStaffNumber = 4;
                }
                if (StaffManager.StaffClearedCorpses == "HUGO")
                {
                    Staff_Male_Manager.StaffNumber = 7;
                    GameObject Hugo = Instantiate(HugoPrefab) as GameObject;
                    Hugo.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                }
                if (StaffManager.StaffClearedCorpses == "DOUGIE")
                {
                    Staff_Male_Manager.StaffNumber = 10;
                    GameObject Dougie = Instantiate(DougiePrefab) as GameObject;
                    Dougie.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                }
                if (StaffManager.StaffClearedCorpses == "FELIX")
                {
                    Staff_Male_Manager.StaffNumber = 12;
                    GameObject Felix = Instantiate(FelixPrefab) as GameObject;
                    Felix.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                }
                if (StaffManager.StaffClearedCorpses == "HARRIET")
                {
                    Staff_Female_Manager.femaleStaffNumber = 11;
                    GameObject Harriet = Instantiate(HarrietPrefab) as GameObject;
                    Harriet.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                }
                if (StaffManager.StaffClearedCorpses == "JESS")
                {
                    Staff_Female_Manager.femaleStaffNumber = 13;
                    GameObject Jess = Instantiate(JessPrefab) as GameObject;
                    Jess.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                }
                // Set inside the job-state check whether or not a name matched, so once this job
                // state holds, the random Atrium walk-by below is skipped for the visit.
                preventStaffSpawn = true;
            }

            //If the reverie bar has been repaired then the staff member who repaired it spawns in to talk to you
            if (RennovationManager.ReverieBarFixed && !JobManager.RepairReverieBar)
            {
                // Same pattern as the staff-room thank-you: keyed by
                // StaffManager.StaffRepairedReverieBar, matched on either name form, and placed at
                // MemoryBankTransform.
                if (StaffManager.StaffRepairedReverieBar == "ROGER" || StaffManager.StaffRepairedReverieBar == "Staff_Name10")
                {
                    Staff_Male_Manager.StaffNumber = 1;
                    GameObject Roger = Instantiate(RogerPrefab) as GameObject;
                    Roger.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedReverieBar == "DENNIS" || StaffManager.StaffRepairedReverieBar == "Staff_Name3")
                {
                    Staff_Male_Manager.StaffNumber = 3;
                    GameObject Dennis = Instantiate(DennisPrefab) as GameObject;
                    Dennis.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedReverieBar == "FRANK" || StaffManager.StaffRepairedReverieBar == "Staff_Name6")
                {
                    Staff_Male_Manager.StaffNumber = 2;
                    GameObject Frank = Instantiate(FrankPrefab) as GameObject;
                    Frank.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedReverieBar == "CHARLIE" || StaffManager.StaffRepairedReverieBar == "Staff_Name2")
                {
                    Staff_Female_Manager.femaleStaffNumber = 9;
                    GameObject Charlie = Instantiate(CharliePrefab) as GameObject;
                    Charlie.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedReverieBar == "ROSIE" || StaffManager.StaffRepairedReverieBar == "Staff_Name11")
                {
                    GameObject Rosie = Instantiate(RosiePrefab) as GameObject;
                    Rosie.transform.localPosition = MemoryBankTransform.position;
                    Staff_Female_Manager.femaleStaffNumber = 4;
                }
                if (StaffManager.StaffRepairedReverieBar == "HUGO" || StaffManager.StaffRepairedReverieBar == "Staff_Name8")
                {
                    Staff_Male_Manager.StaffNumber = 7;
                    GameObject Hugo = Instantiate(HugoPrefab) as GameObject;
                    Hugo.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedReverieBar == "DOUGIE" || StaffManager.StaffRepairedReverieBar == "Staff_Name4")
                {
                    Staff_Male_Manager.StaffNumber = 10;
                    GameObject Dougie = Instantiate(DougiePrefab) as GameObject;
                    Dougie.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedReverieBar == "FELIX" || StaffManager.StaffRepairedReverieBar == "Staff_Name5")
                {
                    Staff_Male_Manager.StaffNumber = 12;
                    GameObject Felix = Instantiate(FelixPrefab) as GameObject;
                    Felix.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedReverieBar == "HARRIET" || StaffManager.StaffRepairedReverieBar == "Staff_Name7")
                {
                    Staff_Female_Manager.femaleStaffNumber = 11;
                    GameObject Harriet = Instantiate(HarrietPrefab) as GameObject;
                    Harriet.transform.localPosition = MemoryBankTransform.position;
                }
                if (StaffManager.StaffRepairedReverieBar == "JESS" || StaffManager.StaffRepairedReverieBar == "Staff_Name9")
                {
                    Staff_Female_Manager.femaleStaffNumber = 13;
                    GameObject Jess = Instantiate(JessPrefab) as GameObject;
                    Jess.transform.localPosition = MemoryBankTransform.position;
                }
                // As with the corpse block, this suppresses the walk-by for the rest of this Start
                // whether or not a name matched.
                preventStaffSpawn = true;
            }


            //This if statement gives a UnityEngine.Random.Range spawn chance of two staff members meeting up on thursday, friday and saturday
            if (RennovationManager.ReverieBarFixed)
            {
                // These are exact ordinal string comparisons, so TimeManager.DayOfTheWeek must
                // hold these spaced upper-case forms character for character, trailing spaces
                // included; any other day skips the drinking pairs.
                if (TimeManager.DayOfTheWeek == "T H U R S D A Y" || TimeManager.DayOfTheWeek == "F R I D A Y " || TimeManager.DayOfTheWeek == "S A T U R D A Y ")
                {
                    int standardRandomNumber, compareRandomNumber;
                    // These are two independent draws of 0 or 1, because the upper bound is
                    // exclusive. standardRandomNumber decides whether a pair is considered at all,
                    // one chance in two. compareRandomNumber picks Frank and Harriet when it is 1
                    // and both are hired. Example: draws of 1 and 0 with Dougie and Felix hired
                    // show TalkingStaff2. Draws of 1 and 1 with Harriet not hired fall through to
                    // the Dougie and Felix test.
                    standardRandomNumber = UnityEngine.Random.Range(0, 2);
                    compareRandomNumber = UnityEngine.Random.Range(0, 2);
                    if (standardRandomNumber == 1)
                    {
                        if (compareRandomNumber == 1 && StaffManager.Frank_Hired && StaffManager.Harriet_Hired)
                        {
                            TalkingStaff.SetActive(true);
                        }
                        else if (StaffManager.Dougie_Hired && StaffManager.Felix_Hired)
                        {
                            TalkingStaff2.SetActive(true);
                        }
                        // Both flags are set on every pass through this branch, whichever pair, if
                        // any, was switched on.
                        StaffPairTalking = true;
                        StaffDrinking = true; //Tells the staff they are drinking
                    }
                }
            }
        }

        //Spawns in the memory bank talk once the memory bank is fixed
        if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop") //If the Active scene is the Right Hem Top
        {

            //The memory bank has been fixed then the first hired staff member spawns in the room to talk to you
            if (RennovationManager.ServerRoomReady && !JobManager.MemoryBankVisited)
            {
                // Memory bank visit: once the server room is ready and
                // JobManager.MemoryBankVisited is false, the staff member at index 1 of
                // StaffManager.Staff appears at MemoryBankTransform. The prefab is chosen by sex
                // and then by name, with the same five names as the day-zero arrival.
                if (StaffManager.Staff[1].sex == "male")
                {
                    if (StaffManager.Staff[1].Name == "ROGER" || StaffManager.Staff[1].Name == "Staff_Name10")
                    {
                        Staff_Male_Manager.StaffNumber = 1;
                        GameObject Roger = Instantiate(RogerPrefab) as GameObject;
                        Roger.transform.localPosition = MemoryBankTransform.position;
                    }
                    if (StaffManager.Staff[1].Name == "DENNIS" || StaffManager.Staff[1].Name == "Staff_Name3")
                    {
                        Staff_Male_Manager.StaffNumber = 3;
                        GameObject Dennis = Instantiate(DennisPrefab) as GameObject;
                        Dennis.transform.localPosition = MemoryBankTransform.position;
                    }
                    if (StaffManager.Staff[1].Name == "FRANK" || StaffManager.Staff[1].Name == "Staff_Name6")
                    {
                        Staff_Male_Manager.StaffNumber = 2;
                        GameObject Frank = Instantiate(FrankPrefab) as GameObject;
                        Frank.transform.localPosition = MemoryBankTransform.position;
                    }
                }

                if (StaffManager.Staff[1].sex == "female")
                {
                    if (StaffManager.Staff[1].Name == "CHARLIE" || StaffManager.Staff[1].Name == "Staff_Name2")
                    {
                        Staff_Female_Manager.femaleStaffNumber = 9;
                        GameObject Charlie = Instantiate(CharliePrefab) as GameObject;
                        Charlie.transform.localPosition = MemoryBankTransform.position;
                    }
                    if (StaffManager.Staff[1].Name == "ROSIE" || StaffManager.Staff[1].Name == "Staff_Name11")
                    {
                        GameObject Rosie = Instantiate(RosiePrefab) as GameObject;
                        Rosie.transform.localPosition = MemoryBankTransform.position;
                        Staff_Female_Manager.femaleStaffNumber = 4;
                    }
                }
            }


            //If the R and D dept Lievel has been fixed
            if (RennovationManager.RandDFixed && !JobManager.RepairRandDComplete)
            {
                // R and D thank-you, keyed by StaffManager.StaffRepairedRnD. The spawn point
                // depends on TedWalking.FacingRight. When it is true the position is negated,
                // which mirrors it through the world origin on every axis; for example (8, -2, 0)
                // becomes (-8, 2, 0). Otherwise staffSpawnLowerLeftHemSpawn is used unchanged.
                if (StaffManager.StaffRepairedRnD == "ROGER" || StaffManager.StaffRepairedRnD == "Staff_Name10")
                {
                    Staff_Male_Manager.StaffNumber = 1;
                    GameObject Roger;
                    Roger = Instantiate(RogerPrefab) as GameObject;
                    if (TedWalking.FacingRight){
                        Roger.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Roger.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                if (StaffManager.StaffRepairedRnD == "DENNIS" || StaffManager.StaffRepairedRnD == "Staff_Name3")
                {
                    Staff_Male_Manager.StaffNumber = 3;
                    GameObject Dennis;
                    Dennis = Instantiate(DennisPrefab) as GameObject;
                    if (TedWalking.FacingRight){
                        Dennis.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Dennis.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                if (StaffManager.StaffRepairedRnD == "FRANK" || StaffManager.StaffRepairedRnD == "Staff_Name6")
                {
                    Staff_Male_Manager.StaffNumber = 2;
                    GameObject Frank;
                    Frank = Instantiate(FrankPrefab) as GameObject;
                    if (TedWalking.FacingRight){
                        Frank.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Frank.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                if (StaffManager.StaffRepairedRnD == "CHARLIE" || StaffManager.StaffRepairedRnD == "Staff_Name2")
                {
                    Staff_Female_Manager.femaleStaffNumber = 9;
                    GameObject Charlie;
                    Charlie = Instantiate(CharliePrefab) as GameObject;
                    if (TedWalking.FacingRight){
                        Charlie.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Charlie.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                if (StaffManager.StaffRepairedRnD == "ROSIE" || StaffManager.StaffRepairedRnD == "Staff_Name11")
                {
                    GameObject Rosie;
                    Rosie = Instantiate(RosiePrefab) as GameObject;
                    Rosie.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    if (TedWalking.FacingRight){
                        Rosie.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Rosie.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                if (StaffManager.StaffRepairedRnD == "HUGO" || StaffManager.StaffRepairedRnD == "Staff_Name8")
                {
                    Staff_Male_Manager.StaffNumber = 7;
                    GameObject Hugo;
                    Hugo = Instantiate(HugoPrefab) as GameObject;
                    if (TedWalking.FacingRight){
                        Hugo.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Hugo.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                if (StaffManager.StaffRepairedRnD == "DOUGIE" || StaffManager.StaffRepairedRnD == "Staff_Name4")
                {
                    Staff_Male_Manager.StaffNumber = 10;
                    GameObject Dougie;
                    Dougie = Instantiate(DougiePrefab) as GameObject;
                    if (TedWalking.FacingRight){
                        Dougie.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Dougie.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                if (StaffManager.StaffRepairedRnD == "FELIX" || StaffManager.StaffRepairedRnD == "Staff_Name5")
                {
                    Staff_Male_Manager.StaffNumber = 12;
                    GameObject Felix;
                    Felix = Instantiate(FelixPrefab) as GameObject;
                    if (TedWalking.FacingRight){
                        Felix.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Felix.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                if (StaffManager.StaffRepairedRnD == "HARRIET" || StaffManager.StaffRepairedRnD == "Staff_Name7")
                {
                    Staff_Female_Manager.femaleStaffNumber = 11;
                    GameObject Harriet;
                    Harriet = Instantiate(HarrietPrefab) as GameObject;
                    if (TedWalking.FacingRight){
                        Harriet.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Harriet.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                if (StaffManager.StaffRepairedRnD == "JESS" || StaffManager.StaffRepairedRnD == "Staff_Name9")
                {
                    Staff_Female_Manager.femaleStaffNumber = 13;
                    GameObject Jess;
                    Jess = Instantiate(JessPrefab) as GameObject;
                    if (TedWalking.FacingRight){
                        Jess.transform.localPosition = -staffSpawnLowerLeftHemSpawn.position;
                    }else{
                        Jess.transform.localPosition = staffSpawnLowerLeftHemSpawn.position;
                    }
                }
                // Set unconditionally once the R and D branch is entered, so the
                // right-hemisphere-top walk-by below is skipped for this visit even if no name
                // matched.
                preventStaffSpawn = true;
            }
        }


        //This prepares the spawn in for the normal staff walk bys, based on which direction Ted is walking i.e. staff walk
        //towards him when he goes left to right, and the opposite for right to left
        
        if ((SceneManager.GetActiveScene().name == "6_Atrium" || SceneManager.GetActiveScene().name == "6_Bridge") || (SceneManager.GetActiveScene().name == "6_RightHemisphereTop" && TimeManager.DaysPassedStat >= 2 && TedWalking.FacingRight))
        {
            // Walk-bys start on day 1. In the top of the right hemisphere the outer test already
            // demands day 2 or later with Ted facing right, and every branch there spawns at
            // RightScreenTransform with WalkLeft set to true.
            if (TimeManager.DaysPassedStat >= 1)
            {
                if (!preventStaffSpawn)
                {
                    if (RennovationManager.StaffRoomFixed) //When the staff room is fixed there are now 11 staff that spawn in
                    {
                        // Random.Range excludes its upper bound, giving 1 to 10 with the staff
                        // room fixed and 1 to 5 otherwise. Only 1 to 5 have a branch below, so
                        // each of those five staff has one chance in five before the repair and
                        // one in ten after it. Any other draw, or a draw whose staff member is not
                        // hired, spawns nobody.
                        randomChance = UnityEngine.Random.Range(1, 11);
                    }
                    else
                    {
                        randomChance = UnityEngine.Random.Range(1, 6);
                    }
                    // Entering from the right side (InLowerAtriumFromRight or
                    // InAtriumFromRightHem) places the walker at LeftScreenTransform. Entering
                    // from the left, or being in the top of the right hemisphere, places it at
                    // RightScreenTransform with WalkLeft true.
                    if (StaffManager.Roger_Hired && randomChance == 1) //Roger
                    {
                        // StaffNumber is assigned as soon as Roger is drawn and hired, before the
                        // location tests, so it changes even if neither location case matches.
                        Staff_Male_Manager.StaffNumber = 1;
                        // The bridge uses these same atrium location flags; if none of them is
                        // true there, the drawn staff member does not appear.
                        if (LOCATION_MANAGER.InLowerAtriumFromRight || LOCATION_MANAGER.InAtriumFromRightHem)
                        {
                            GameObject Roger = Instantiate(RogerPrefab) as GameObject;
                            Roger.transform.localPosition = LeftScreenTransform.position;
                        }
                        if (LOCATION_MANAGER.InLowerAtriumFromLeft || LOCATION_MANAGER.InAtriumFromLeftHem || SceneManager.GetActiveScene().name == "6_RightHemisphereTop") //AND APPRAOCHES LEFT SIDE WALKING LEFT TOWARDS YOU
                        {
                            GameObject Roger = Instantiate(RogerPrefab) as GameObject;
                            Roger.transform.localPosition = RightScreenTransform.position;
                            WalkLeft = true;
                        }
                    }

                    //Frank
                    if (StaffManager.Frank_Hired && randomChance == 2)
                    {
                        Staff_Male_Manager.StaffNumber = 2;
                        if (LOCATION_MANAGER.InAtriumFromRightHem || LOCATION_MANAGER.InLowerAtriumFromRight)
                        {
                            GameObject Frank = Instantiate(FrankPrefab) as GameObject;
                            Frank.transform.localPosition = LeftScreenTransform.position;
                        }
                        if (LOCATION_MANAGER.InAtriumFromLeftHem || LOCATION_MANAGER.InLowerAtriumFromLeft || SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
                        {
                            GameObject Frank = Instantiate(FrankPrefab) as GameObject;
                            Frank.transform.localPosition = RightScreenTransform.position;
                            WalkLeft = true;
                        }
                    }

                    //Dennis
                    if (StaffManager.Dennis_Hired && randomChance == 3)
                    {
                        Staff_Male_Manager.StaffNumber = 3;
                        if (LOCATION_MANAGER.InAtriumFromRightHem || LOCATION_MANAGER.InLowerAtriumFromRight)
                        {
                            Staff_Male_Manager.StaffNumber = 3;
                            GameObject Dennis = Instantiate(DennisPrefab) as GameObject;
                            Dennis.transform.localPosition = LeftScreenTransform.position;
                        }
                        if (LOCATION_MANAGER.InAtriumFromLeftHem || LOCATION_MANAGER.InLowerAtriumFromLeft || SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
                        {
                            Staff_Male_Manager.StaffNumber = 3;
                            GameObject Dennis = Instantiate(DennisPrefab) as GameObject;
                            Dennis.transform.localPosition = RightScreenTransform.position;
                            WalkLeft = true;
                        }
                    }

                    //Rosie
                    if (StaffManager.Rosie_Hired && randomChance == 4)
                    {
                        // Female walkers write femaleStaffNumber rather than StaffNumber;
                        // otherwise the location rules match the male branches.
                        Staff_Female_Manager.femaleStaffNumber = 4;
                        if (LOCATION_MANAGER.InLowerAtriumFromRight || LOCATION_MANAGER.InAtriumFromRightHem)
                        {
                            GameObject Rosie = Instantiate(RosiePrefab) as GameObject;
                            Rosie.transform.localPosition = LeftScreenTransform.position;
                        }
                        if (LOCATION_MANAGER.InLowerAtriumFromLeft || LOCATION_MANAGER.InAtriumFromLeftHem || SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
                        {
                            GameObject Rosie = Instantiate(RosiePrefab) as GameObject;
                            Rosie.transform.localPosition = RightScreenTransform.position;
                            WalkLeft = true;
                        }
                    }

                    //Charlie
                    if (StaffManager.CHARLIE_Hired && randomChance == 5)
                    {
                        Staff_Female_Manager.femaleStaffNumber = 9;
                        if (LOCATION_MANAGER.InLowerAtriumFromRight || LOCATION_MANAGER.InAtriumFromRightHem)
                        {
                            GameObject Charlie = Instantiate(CharliePrefab) as GameObject;
                            Charlie.transform.localPosition = LeftScreenTransform.position;
                        }
                        if (LOCATION_MANAGER.InLowerAtriumFromLeft || LOCATION_MANAGER.InAtriumFromLeftHem || SceneManager.GetActiveScene().name == "6_RightHemisphereTop")
                        {
                            GameObject Charlie = Instantiate(CharliePrefab) as GameObject;
                            Charlie.transform.localPosition = RightScreenTransform.position;
                            WalkLeft = true;
                        }
                    }
                }
            }
        }



        //This is for the R and D T008 label area
        if (SceneManager.GetActiveScene().name == "5_RandD")
        {
            if (TimeManager.DaysPassedStat > 1 && !JobManager.t008_Concentrate_started)
            {
                // R and D label task: from day 2 (DaysPassedStat above 1) until
                // JobManager.t008_Concentrate_started is set, the staff member at index 1 of
                // StaffManager.Staff stands at RightScreenTransform. Stationary is raised for this
                // spawn.
                Stationary = true;
                preventStaffSpawn = true; //So that the staff don't spawn in and block the view of you concentrating on the staff
                // The prefab is chosen by sex and then by name, with the same five names accepted
                // as in the other index-1 spawns.
                if (StaffManager.Staff[1].sex == "male")
                {
                    if (StaffManager.Staff[1].Name == "ROGER" || StaffManager.Staff[1].Name == "Staff_Name10")
                    {
                        Staff_Male_Manager.StaffNumber = 1;
                        GameObject Roger = Instantiate(RogerPrefab) as GameObject;
                        Roger.transform.localPosition = RightScreenTransform.position;
                    }
                    if (StaffManager.Staff[1].Name == "DENNIS" || StaffManager.Staff[1].Name == "Staff_Name3")
                    {
                        Staff_Male_Manager.StaffNumber = 3;
                        GameObject Dennis = Instantiate(DennisPrefab) as GameObject;
                        Dennis.transform.localPosition = RightScreenTransform.position;
                    }
                    if (StaffManager.Staff[1].Name == "FRANK" || StaffManager.Staff[1].Name == "Staff_Name6")
                    {
                        Staff_Male_Manager.StaffNumber = 2;
                        GameObject Frank = Instantiate(FrankPrefab) as GameObject;
                        Frank.transform.localPosition = RightScreenTransform.position;
                    }
                }

                if (StaffManager.Staff[1].sex == "female")
                {
                    if (StaffManager.Staff[1].Name == "CHARLIE" || StaffManager.Staff[1].Name == "Staff_Name2")
                    {
                        Staff_Female_Manager.femaleStaffNumber = 9;
                        GameObject Charlie = Instantiate(CharliePrefab) as GameObject;
                        Charlie.transform.localPosition = RightScreenTransform.position;
                    }
                    if (StaffManager.Staff[1].Name == "ROSIE" || StaffManager.Staff[1].Name == "Staff_Name11")
                    {
                        GameObject Rosie = Instantiate(RosiePrefab) as GameObject;
                        Rosie.transform.localPosition = RightScreenTransform.position;
                        Staff_Female_Manager.femaleStaffNumber = 4;
                    }
                }
            }
        }

        //This is is for spawning staff in in the paranoia level after you get off the lift on the atrium side
        if ((SceneManager.GetActiveScene().name == "6_Bridge" && ((LOCATION_MANAGER.InUpperCortex || LocationManager.FastTravelControlRoom) && JobManager.t012_ClearTheClots_complete)) || (SceneManager.GetActiveScene().name == "5_RandD" && RennovationManager.RandDFixed) || (SceneManager.GetActiveScene().name == "6_LeftHemisphereTop" && !StaffPairTalking && (JobManager.t012_ClearedButNotComplete || JobManager.t012_ClearTheClots_complete) && !preventStaffSpawn))
        {
            // Three scene cases call OffScreenSpawn. The first is the bridge when reached from the
            // upper cortex or the fast-travel control room after the clot job is complete. The
            // second is the R and D room once it is fixed. The third is the top of the left
            // hemisphere after the clots are cleared or the job is complete, provided no pair is
            // talking and no story spawn set preventStaffSpawn; it relies on the Felix and Jess
            // check having already run earlier in Start.
            OffScreenSpawn();
        }


    }

    /// <summary>
    /// Spawns at most one random hired staff member just off screen and sets WalkLeft to match the
    /// side it starts on. It is called at the end of Start in some scenes and by Update when the
    /// respawn countdown runs out. Each branch needs a different randomChance value, so no call
    /// creates more than one character.
    /// </summary>
    public void OffScreenSpawn()
    {
        // With the staff room fixed the draw is 1 to 11, otherwise 1 to 5, because the upper bound
        // is exclusive. Numbers map to Roger 1, Frank 2, Dennis 3, Rosie 4, Charlie 5, Hugo 6,
        // Dougie 7, Felix 9, Harriet 10 and Jess 11. A number with no branch, or one whose staff
        // member is not hired, spawns nobody. Example: staff room fixed, a draw of 6 and Hugo
        // hired gives Hugo; the same draw without Hugo gives no one.
        if (RennovationManager.StaffRoomFixed)
        {
            randomChance = UnityEngine.Random.Range(1, 12);
        }
        else
        {
            randomChance = UnityEngine.Random.Range(1, 6);
        }
        

        if (StaffManager.Roger_Hired && randomChance == 1) //Roger
        {
            GameObject Roger = Instantiate(RogerPrefab) as GameObject;
            // This is an even split between the sides: 2 starts the walker at
            // OffScreenLeftTransform with WalkLeft false, and 1 starts it at
            // OffScreenRightTransform with WalkLeft true.
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Roger.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Roger.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }

        //Frank
        if (StaffManager.Frank_Hired && randomChance == 2)
        {
            GameObject Frank = Instantiate(FrankPrefab) as GameObject;
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Frank.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Frank.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }

        //Dennis
        if (StaffManager.Dennis_Hired && randomChance == 3)
        {
            GameObject Dennis = Instantiate(DennisPrefab) as GameObject;
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Dennis.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Dennis.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }

        //Rosie
        if (StaffManager.Rosie_Hired && randomChance == 4)
        {
            Staff_Female_Manager.femaleStaffNumber = 4;
            GameObject Rosie = Instantiate(RosiePrefab) as GameObject;
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Rosie.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Rosie.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }

        //Charlie
        if (StaffManager.CHARLIE_Hired && randomChance == 5)
        {
            Staff_Female_Manager.femaleStaffNumber = 9;
            GameObject Charlie = Instantiate(CharliePrefab) as GameObject;
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Charlie.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Charlie.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }
        //Hugo
        if (StaffManager.Hugo_Hired && randomChance == 6)
        {
            // Staff numbered 6 to 11 can only be drawn once the staff room is fixed, because
            // before that the draw stops at 5.
            Staff_Male_Manager.StaffNumber = 7;
            GameObject Hugo = Instantiate(HugoPrefab) as GameObject;
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Hugo.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Hugo.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }

        //Dougie
        if (StaffManager.Dougie_Hired && randomChance == 7)
        {
            Staff_Male_Manager.StaffNumber = 10;
            GameObject Dougie = Instantiate(DougiePrefab) as GameObject;
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Dougie.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Dougie.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }

        //Felix
        if (StaffManager.Felix_Hired && randomChance == 9)
        {
            Staff_Male_Manager.StaffNumber = 12;
            GameObject Felix = Instantiate(FelixPrefab) as GameObject;
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Felix.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Felix.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }
        //Harriet
        if (StaffManager.Harriet_Hired && randomChance == 10)
        {
            Staff_Female_Manager.femaleStaffNumber = 11;
            GameObject Harriet = Instantiate(HarrietPrefab) as GameObject;
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Harriet.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Harriet.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }
        //Jess
        if (StaffManager.Jess_Hired && randomChance == 11)
        {
            Staff_Female_Manager.femaleStaffNumber = 13;
            GameObject Jess = Instantiate(JessPrefab) as GameObject;
            leftRightRandom = UnityEngine.Random.Range(1, 3);
            if (leftRightRandom == 2)
            {
                Jess.transform.localPosition = OffScreenLeftTransform.position;
                WalkLeft = false;
            }
            else
            {
                Jess.transform.localPosition = OffScreenRightTransform.position;
                WalkLeft = true;
            }
        }


    }

    /// <summary>
    /// Per-frame countdown for the delayed respawn. While isRespawnTiming is true, respawnTimer
    /// loses the frame's elapsed seconds. Example: 1.5 seconds at 60 frames per second fires after
    /// about 90 frames.
    /// </summary>
    private void Update()
    {
        if (isRespawnTiming)
        {
            respawnTimer -= Time.deltaTime;
            // On expiry OffScreenSpawn runs once and the flag is cleared. respawnTimer is left at
            // its final value, so re-arming must set it again. A timer already at or below zero
            // fires on the first frame after arming.
            if (respawnTimer <= 0f)
            {
                OffScreenSpawn();
                isRespawnTiming = false;
            }
        }
    }
}
