/*
 * Plays scene 9's video by swapping the material on this object's renderer as a numeric step
 * counter advances, and keeps the DialogueManager_Scene9 found on the "SCENES" object in step by
 * calling ProgressDialogue and writing its fields. Choices arrive through OptionA, OptionB and
 * OptionC, which set one selection flag. Update then reads that flag together with the current
 * step to pick the next clip. Two flags on the dialogue manager jump the step to 12 or 16. Each
 * jump arms a 0.15-second timer whose expiry sets a once-only latch for the step reached, so a
 * selection or flag that stays set does not replay its clip on later frames.
 */
using UnityEngine;
using UnityEngine.Video;
using Spine.Unity;
using DrabeLia.Video;
using DrabeLia.Input;
using DrabeLia.Core;

/// <summary>
/// Expects a Renderer on the same GameObject, because Update fetches it every frame and assigns
/// materials to it.
/// </summary>
public class MovieManager_Scene9 : MonoBehaviour
{      

    /// <summary>
    /// Step counter tested by every branch of Update: the options act at steps 1, 3, 5, 7, 9 and
    /// 13, and the dialogue-manager flags force it to 12 or 16.
    /// </summary>
    private int MovieNumber;

    /// <summary>
    /// While true, Update skips only the step-advance branches; choice and dialogue-flag handling
    /// still run.
    /// </summary>
    private bool pause;

    private bool movie2isPlaying;
    /// <summary>
    /// Starts true so that, when not paused, step 0 advances to step 1 on the first frame Update
    /// runs.
    /// </summary>
    private bool movieHasPlayed = true;
    private bool movie2HasPlayed;
    private bool movie3HasPlayed;
    private bool movie4HasPlayed;
    private bool movie5HasPlayed;
    private bool movie6HasPlayed;

    private bool Choice1HasPlayed;
    private bool Choice2HasPlayed;
    private bool Choice3HasPlayed;
    private bool Choice4HasPlayed;
    private bool Choice5HasPlayed;

    private bool choice3Trigger;

    private bool OptionASelected;
    private bool OptionBSelected;
    private bool OptionCSelected;

    private bool DialogueLoopPlaying;
    private bool BranchPlayed;
    
    /// <summary>
    /// Once-only latches set when the timer expires. OptionA, OptionB and OptionC clear
    /// doOnceTrigger3 so that each new selection is acted on.
    /// </summary>
    private bool doOnceTrigger1;
    private bool doOnceTrigger2;
    private bool doOnceTrigger3;
    private bool doOnceTrigger4;
    private bool doOnceTrigger5;

    private bool movie1Trigger;
    private bool movie2Trigger;
    private bool movie3Trigger;
    private bool movie4Trigger;
    private bool movie5Trigger;
    private bool movie6Trigger;

    /// <summary>
    /// Per-option latches, so A, B and C can each trigger their response clip only once across
    /// steps 3, 5 and 7.
    /// </summary>
    private bool MultipleChoiceTrigger1;
    private bool MultipleChoiceTrigger2;
    private bool MultipleChoiceTrigger3;

    private bool playMovie1;

    /// <summary>
    /// Seconds since isTiming was armed; reset to zero at expiry.
    /// </summary>
    private float timer;

    private bool isTiming;

    public Material Theo_WalksOver;
    public Material Jack_WindowLoop1;
    public Material Theo_ImSoConfused;
    public Material Theo_ThisWasAllMyFault;
    public Material Theo_YouShouldveToldMe;
    public Material Theo_WhatHappensNext;
    public Material Jack_GoingToHaveToGoSoon;
    public Material Jack_WindowLoop2;
    public Material Jack_WindowLoop3;
    public Material Theo_Stargaze;
    public Material Jack_WindowLoop4;
    public Material Jack_YouNeedToDecide;
    public Material Theo_Forgive;
    public Material Theo_CantForgive;
    public Material Jack_Goodbye;
    public Material Window_Loop_End;

    public DialogueManager_Scene9 DIAG_MANAGER_SCENE9; // Used to link dialogue <-> video

    void Start()
    {
        GameObject SceneManagers = GameObject.Find("SCENES");

        // Replaces any Inspector value with the component on the object named SCENES. If no such
        // object exists, Find returns null and this line throws.
        DIAG_MANAGER_SCENE9 = SceneManagers.GetComponent<DialogueManager_Scene9>();

        timer = 0;
        // Requests the opening clip on the first Update.
        playMovie1 = true;
        MovieNumber = 0;
        pause = false;

    }

    // Update is called once per frame

    void Update()
    {
        Renderer rend = GetComponent<Renderer>();

        // Any of these inputs, or a pause request from PauseHub, flips the pause state. The shared
        // request is cleared so that one request flips it only once.
        if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape) || Input.GetButtonUp("Start") || PauseHub.fmvPause)
        {
            pause = !pause;
            PauseHub.fmvPause = false;
        }

        if (isTiming)
        {
            timer += Time.deltaTime;
        }

        // Expiry after 0.15 s, about nine frames at 60 fps. Which latch is set depends on the step
        // reached. For example, OptionA at step 3 moves to 4, and since 4 is in the list below,
        // doOnceTrigger3 latches and the OptionA branch stops running.
        if (timer >= .15f && isTiming)
        {
            // Set on the first expiry whatever the step, so the opening-clip branch cannot run
            // again.
            if (!doOnceTrigger1)
            {
                doOnceTrigger1 = true;
            }
            if (!doOnceTrigger2 && MovieNumber == 2)
            {
                doOnceTrigger2 = true;
            }
            if (!doOnceTrigger3)
            {
                if (MovieNumber == 2 || MovieNumber == 4 || MovieNumber == 6 || MovieNumber == 8 || MovieNumber == 10 || MovieNumber == 14)
                {
                    doOnceTrigger3 = true;
                }

            }
            if (!doOnceTrigger4 && MovieNumber == 12)
            {
                doOnceTrigger4 = true;
            }
            if (!doOnceTrigger5 && MovieNumber == 16)
            {
                doOnceTrigger5 = true;
            }

            isTiming = false;
            timer = 0;
        }

        // Shows the opening clip at step 0 and arms the timer, whose first expiry latches
        // doOnceTrigger1.
        if (playMovie1 && !doOnceTrigger1)
        {
 
            rend.material = Theo_WalksOver;
            MovieNumber = 0;
            isTiming = true;
            playMovie1 = false;

        }

        if (pause == false)
        {

            // Step 0 to 1: shows the first window loop and advances the dialogue once. The
            // increment keeps this branch from repeating on the next frame.
            if (movieHasPlayed && !movie1Trigger && MovieNumber == 0)
            {
                rend.material = Jack_WindowLoop1;
                DIAG_MANAGER_SCENE9.ProgressDialogue();

                MovieNumber++;

            }

            if (movie2HasPlayed && !movie2Trigger && MovieNumber == 2)
            {

                DIAG_MANAGER_SCENE9.ProgressDialogue();
                rend.material = Jack_WindowLoop1;

                MovieNumber++;
            }

            if (Choice3HasPlayed && !choice3Trigger)
            {

                if (MovieNumber == 4 || MovieNumber == 6 || MovieNumber == 8)
                {
                      
                    if (OptionASelected)
                    {
                      DIAG_MANAGER_SCENE9.scene9Line = 9;
                       if(MovieNumber == 8)
                        {
                           DIAG_MANAGER_SCENE9.allowBranchBack = true; 
                        }
                    }

                    if (OptionBSelected)
                    {
                      DIAG_MANAGER_SCENE9.scene9Line = 16;
                       if(MovieNumber == 8)
                        {
                           DIAG_MANAGER_SCENE9.allowBranchBack = true; 
                        }
                    }

                    if (OptionCSelected)
                    {
                      DIAG_MANAGER_SCENE9.scene9Line = 13;
                       if(MovieNumber == 8)
                        {
                           DIAG_MANAGER_SCENE9.allowBranchBack = true; 
                        }
                    }

                  DIAG_MANAGER_SCENE9.ProgressDialogue ();
                  rend.material = Jack_WindowLoop1;
                  MovieNumber++;

                  OptionASelected = false;
                  OptionBSelected = false;
                  OptionCSelected = false;
                }

            }

            if (movie3HasPlayed && !movie3Trigger && MovieNumber == 10)
            {
               rend.material = Jack_WindowLoop4;
               DIAG_MANAGER_SCENE9.ProgressDialogue ();

               MovieNumber++;
            }

            if (movie4HasPlayed && !movie4Trigger && MovieNumber == 12)
            {
                rend.material = Jack_WindowLoop4;
                DIAG_MANAGER_SCENE9.ProgressDialogue();
                DIAG_MANAGER_SCENE9.playMovie_JackContinues1 = false;
                MovieNumber++;
            }

            if (movie5HasPlayed && !movie5Trigger && MovieNumber == 14)
            {
                rend.material = Jack_WindowLoop4;
                DIAG_MANAGER_SCENE9.ProgressDialogue();

                MovieNumber++;
            }

            if (movie6HasPlayed && !movie6Trigger && MovieNumber == 16)
            {
                DIAG_MANAGER_SCENE9.playMovie_JackGoodbye = false;
                rend.material = Window_Loop_End;
                DIAG_MANAGER_SCENE9.ProgressDialogue();

                MovieNumber++;
            }

        }

        // Runs every frame while A stays selected and doOnceTrigger3 is clear, because the
        // selection flag is not cleared here. Each pass re-arms the timer until an expiry lands on
        // a listed step.
        if (OptionASelected && !doOnceTrigger3)
        {
           if (MovieNumber == 3 || MovieNumber == 5 || MovieNumber == 7)
           {
               if (!MultipleChoiceTrigger1)
               {
                   Choice3HasPlayed = false;
                   MovieNumber++;
                   rend.material = Theo_ThisWasAllMyFault;
                   MultipleChoiceTrigger1 = true;
               }
            }
          // At step 13, choice A shows the forgive clip and jumps to 14. It also latches
          // movie4Trigger so the step-12 advance stays off.
          if(MovieNumber == 13)
          {
             movie4Trigger = true;
             MovieNumber = 14;
             rend.material = Theo_Forgive;
          }
          isTiming = true;
        }

        if (OptionBSelected && !doOnceTrigger3)
        {
            if (MovieNumber == 3 || MovieNumber == 5 || MovieNumber == 7)
            {
                if (!MultipleChoiceTrigger2)
                {
                    Choice3HasPlayed = false;
                    MovieNumber++;
                    rend.material = Theo_YouShouldveToldMe;
                    MultipleChoiceTrigger2 = true;
                }

            }
            // Same as A at step 13, but showing the cannot-forgive clip.
            if (MovieNumber == 13)
            {
                movie4Trigger = true;
                MovieNumber = 14;
                rend.material = Theo_CantForgive;
            }
            isTiming = true;
        }

        if (OptionCSelected && !doOnceTrigger3)
        {
            // Only C acts at step 1, moving to step 2. Step 2 is not 3, so the following check
            // does not chain in the same frame.
            if (MovieNumber == 1)
            {
                movie1Trigger = true;
                MovieNumber++;

                rend.material = Theo_ImSoConfused;
            }

            if (MovieNumber == 3 || MovieNumber == 5 || MovieNumber == 7)
            {
                if (!MultipleChoiceTrigger3)
                {
                    Choice3HasPlayed = false;
                    MovieNumber++;
                    rend.material = Theo_WhatHappensNext;
                    MultipleChoiceTrigger3 = true;
                }

            }
            // Only C acts at step 9, moving to 10 and latching choice3Trigger.
            if (MovieNumber == 9)
            {
                choice3Trigger = true;
                MovieNumber++;
                rend.material = Theo_Stargaze;
            }
            isTiming = true;
            
        }

        // A dialogue-manager flag jumps straight to step 12 from any step. The jump is re-applied
        // each frame until the timer expires at step 12 and latches doOnceTrigger4.
        if (DIAG_MANAGER_SCENE9.playMovie_JackContinues1 && !doOnceTrigger4)
        {
             movie3Trigger = true;
             MovieNumber = 12;
             rend.material = Jack_YouNeedToDecide;
             isTiming = true;

        }

            // Same pattern for the goodbye clip: step 16, latched by doOnceTrigger5. Because it is
            // checked last, it wins over the step-12 jump when both flags are set in one frame.
            if (DIAG_MANAGER_SCENE9.playMovie_JackGoodbye && !doOnceTrigger5)
            {
                movie5Trigger = true;
                MovieNumber = 16;
                rend.material = Jack_Goodbye;
                isTiming = true;


            }


    }

    /// <summary>
    /// Selects A alone and clears doOnceTrigger3, so Update acts on the new selection on its next
    /// frame.
    /// </summary>
    public void OptionA()
    {
        OptionASelected = true;
        OptionBSelected = false;
        OptionCSelected = false;
        doOnceTrigger3 = false;
    }

    /// <summary>
    /// Selects B alone; same latch reset as OptionA.
    /// </summary>
    public void OptionB()
    {
        OptionASelected = false;
        OptionBSelected = true;
        OptionCSelected = false;
        doOnceTrigger3 = false;
    }

    /// <summary>
    /// Selects C alone; same latch reset as OptionA.
    /// </summary>
    public void OptionC()
    {
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = true;
        doOnceTrigger3 = false;
    }
}
