/*
 * Runs a branching full-screen video scene with four answer buttons, a branch-back path and timed
 * activity unlocks. Awake installs this scene's clip list, starts Queue[2] and queues index 3.
 * Update turns the selected option, videoClipIndex, or a playMovie flag from
 * DialogueManager_Scene3 into a clip to play now and an index to open when it ends.
 * VideoPlayer1_endReached opens that follow-up, counts answers, may set branchedBack and
 * Scene3_Line, advances the dialogue, then clears the option flags and detaches itself. A notify
 * timer in Update sets static unlock flags on CharacterDialogueManager and StatManager a fixed
 * number of seconds after certain clips start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using Spine;
using DrabeLia;
using DrabeLia.Localization;
using Resources2DDL;
using UnityEngine.Video;
using DrabeLia.Video;
using System;

public class MovieManager_Scene3_new : MonoBehaviour
{
    public GameObject LifeScreen;
    public GameObject LifeScreen2;

    private int MovieNumber;

    bool pause;
    bool progressDialogue;
    bool loop;
    
    /// <summary>
    /// Answers counted by the end handler; the fourth counted answer sets branchedBack.
    /// </summary>
    int questionsAnswered;
    /// <summary>
    /// Set when the fourth answer is counted and cleared when the branch-back follow-up at index 10
    /// ends; while it is set, Option C skips the multiple-choice tests and plays Queue[9].
    /// </summary>
    bool branchedBack;
    bool choice1Trigger;
    bool choice2Trigger;
    bool choice3Trigger;

    bool OptionASelected;
    bool OptionBSelected;
    bool OptionCSelected;
    bool OptionDSelected;

    bool DialogueLoopPlaying;
    bool BranchPlayed;
    /// <summary>
    /// doOnceTrigger1 to 4 make each option block act once per press; doOnceTrigger5 lets the end
    /// handler count one answer per clip started by DoForAllVideos.
    /// </summary>
    bool doOnceTrigger1;
    bool doOnceTrigger2;
    bool doOnceTrigger3;
    bool doOnceTrigger4;
    bool doOnceTrigger5;
    bool movie1Trigger;
    bool movie2Trigger;
    bool movie3Trigger;
    bool movie4Trigger;

    /// <summary>
    /// Set when an answer clip starts and never cleared here, so each answer plays at most once.
    /// </summary>
    bool MultipleChoiceTrigger1;
    bool MultipleChoiceTrigger2;
    bool MultipleChoiceTrigger3;
    bool MultipleChoiceTrigger4;
    bool playMovie1;
    float timer;
    bool isTiming;
    /// <summary>
    /// Seconds since answer B or the weights clip started the timer; Update compares it with 22 and
    /// 24.
    /// </summary>
    float notifyTimer;
    bool isNotifyTiming;

    int videoClipIndex;
    float videoClipLength;  
    bool clipReady;

    [Space(10)][Header("Video Queue")]
    public string[] SceneQueue; // video clips assigned through the inspector
    public DialogueManager_Scene3 DIAG_MANAGER_SCENE3;

    private VideoManager _VideoManager;
    private string _CurrentVideo;
    
    void Awake()
    {
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _VideoManager = VideoManager.Instance;
        // The old queue array is emptied in place before this scene's array replaces it, so Queue
        // and SceneQueue refer to one array from here on.
        System.Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
        _VideoManager.Queue = SceneQueue;

        pause = false;
        PauseHub.fmvPause = false;

        // Index 3 follows the opening clip Queue[2] and is the state the Option C block tests for
        // the first branch; progressDialogue makes the end of Queue[2] advance the dialogue.
        videoClipIndex = 3;
        _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[2], true, false);
        
        WI_HUD.Instance.StartSubtitles(_VideoManager.Queue[2]);
        _CurrentVideo = _VideoManager.Queue[2];
        progressDialogue = true;
        _VideoManager.FullScreenVideo.OnFinish += new System.Action<VideoSourceComponent>(VideoPlayer1_endReached);
    }

    // When the object is destroyed, remove the subscription
    public void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
        _VideoManager.FullScreenVideo.OnFinish -= new System.Action<VideoSourceComponent>(VideoPlayer1_endReached);
    }

    void Update()
    {

        if (isNotifyTiming) 
        {
            // Example: answer B starts the timer at index 15, so the 22-second test fails because
            // the index is not 17, and at 24 seconds the crossword unlock fires and stops the
            // timer. After the weights clip the index is 17, so the weight unlock fires at 22
            // seconds and resets the timer, and the 24-second test is not reached in that run.
            notifyTimer += Time.deltaTime;

            if (notifyTimer >= 22f && videoClipIndex == 17)
            {
                isNotifyTiming = false;
                notifyTimer = 0f;
                CharacterDialogueManager.WeightActivityUnlocked = true;
                StatManager.Weight_unlocked = true;
            }    

            if (notifyTimer >= 24f && MovieNumber <= 13) 
            {
                isNotifyTiming = false;
                notifyTimer = 0f;
                CharacterDialogueManager.CrosswordActivityUnlocked = true;
                StatManager.Crossword_unlocked = true;
            }       	
        }
        // Handling dialogue loops
        if (OptionASelected && !doOnceTrigger1)
        {
            // A is accepted from 5, 13 or 15, the follow-ups of C, D and B; like B and D, it
            // leaves out its own follow-up index, which is 8 for A.
            if (videoClipIndex == 5 || videoClipIndex == 13 || videoClipIndex == 15) 
            {
                if (!MultipleChoiceTrigger1) 
                {
                    videoClipIndex = 8;
                    loop = false;
                    DoForAllVideos (_VideoManager.Queue[7]);
                    MultipleChoiceTrigger1 = true;
                    progressDialogue = true;
                }
            } 
            // Set whether or not a branch was taken, so the block runs once per press; OptionA and
            // the end handler clear it.
            doOnceTrigger1 = true;
        }

        if (OptionBSelected && !doOnceTrigger2)
        {
            if (videoClipIndex == 5 || videoClipIndex == 8 || videoClipIndex == 13) 
            {
                if (!MultipleChoiceTrigger2) 
                {
                    videoClipIndex = 15;
                    loop = false;
                    DoForAllVideos (_VideoManager.Queue[14]);
                    MultipleChoiceTrigger2 = true;
                    progressDialogue = true;
                    // Answer B also starts the notify timer, which unlocks the crossword activity
                    // 24 seconds later.
                    isNotifyTiming = true;
                }
            }
            doOnceTrigger2 = true;
        }

        if (OptionCSelected && !doOnceTrigger3) 
        {
            // The multiple-choice branch is tested before the opening branch at index 3. The
            // opening branch sets index 5, which this test would otherwise match in the same pass
            // and replace with Queue[11].
            if (!branchedBack && (videoClipIndex == 5 || videoClipIndex == 8 || videoClipIndex == 13 || videoClipIndex == 15)) 
            {
                if (!MultipleChoiceTrigger3) 
                {
                    // Answer C queues index 5, the same follow-up as the opening C branch, which
                    // is why the end handler also checks MultipleChoiceTrigger3 before counting a
                    // C answer.
                    videoClipIndex = 5;
                    loop = false;
                    DoForAllVideos (_VideoManager.Queue[11]);
                    MultipleChoiceTrigger3 = true;
                    progressDialogue = true;
                }
            }

            if (videoClipIndex == 3 && !branchedBack) 
            {
                videoClipIndex = 5;
                progressDialogue = true;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[4]);
            }

            if (branchedBack) 
            {
                // After the fourth answer, branchedBack takes over Option C: the two tests above
                // are skipped, and Queue[9] plays with index 10 to follow.
                videoClipIndex = 10;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[9]);
                progressDialogue = true;
            }
            doOnceTrigger3 = true;
        }

        if (OptionDSelected && !doOnceTrigger4) 
        {
            if (videoClipIndex == 5 || videoClipIndex == 8 || videoClipIndex == 15) 
            {
                if (!MultipleChoiceTrigger4) 
                {
                    videoClipIndex = 13;
                    loop = false;
                    DoForAllVideos (_VideoManager.Queue[12]);
                    MultipleChoiceTrigger4 = true;
                    progressDialogue = true;
                }
            } 

            doOnceTrigger4 = true;
        }

        if (DIAG_MANAGER_SCENE3.playMovie_ChrissyGivesWeights) 
        {
            // Plays the weights clip, queues index 17 and starts the notify timer used for the
            // weight unlock at 22 seconds.
            DoForAllVideos(_VideoManager.Queue[16]);
            videoClipIndex = 17;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE3.playMovie_ChrissyGivesWeights = false;
            isNotifyTiming = true;
        }

        if (DIAG_MANAGER_SCENE3.playMovie_ChrissyLeavesRoom) 
        {
            DoForAllVideos(_VideoManager.Queue[18]);
            // Index 1 after this clip makes the end handler set Scene3_Line to 39 before
            // advancing.
            videoClipIndex = 1;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE3.playMovie_ChrissyLeavesRoom = false;
        }
    }

    public void RefreshLanguage(string languageId)
    {
        // Restarts subtitles for the last clip started through PlayPrepared in the new language.
        WI_HUD.Instance.StartSubtitles(_CurrentVideo);
    }   

    //
    // This takes the video id, and is used by the deciding function to pass all the video files to be played in the correct order
    public void DoForAllVideos(string videoid)
    {
        PlayPrepared(videoid);
        
        // Reset for each new clip so the end handler can count one answer for it.
        doOnceTrigger5 = false;
    }

    public void PlayPrepared(string videoid)
    {
        _VideoManager.FullScreenVideo.Open(videoid, true, false);
        WI_HUD.Instance.StartSubtitles(videoid);
        _CurrentVideo = videoid;
        _VideoManager.FullScreenVideo.OnFinish += new System.Action<VideoSourceComponent>(VideoPlayer1_endReached);
    }

    //// VIDEO END TRIGGER
    public void VideoPlayer1_endReached(VideoSourceComponent thisVideoPlayer4)
    {
        // Opens the queued follow-up; because the handler detaches at the end of this method, the
        // follow-up's end does not come back here unless DoForAllVideos runs again.
        _VideoManager.FullScreenVideo.Open(SceneQueue[videoClipIndex], true, true);
        WI_HUD.Instance.StartSubtitles(SceneQueue[videoClipIndex]);

        // 5, 8, 13 and 15 are the follow-ups of the four answers; 5 is also the follow-up of the
        // opening C branch.
        if (videoClipIndex == 5 || videoClipIndex == 8 || videoClipIndex == 13 || videoClipIndex == 15) 
        {
            if (!doOnceTrigger5) 
            {
                if (OptionASelected) 
                {
                    DIAG_MANAGER_SCENE3.Scene3_Line = 46;

                    // Tested before the increment, so the fourth counted answer, seen while the
                    // count is still 3, raises allowBranchBack and branchedBack.
                    if (questionsAnswered == 3) 
                    {
                        DIAG_MANAGER_SCENE3.allowBranchBack = true;
                        branchedBack = true;
                    }

                    questionsAnswered++;
                }

                if (OptionBSelected) 
                {
                    DIAG_MANAGER_SCENE3.Scene3_Line = 63;

                    if (questionsAnswered == 3) 
                    {
                        DIAG_MANAGER_SCENE3.allowBranchBack = true;
                        branchedBack = true;
                    }

                    questionsAnswered++;
                }

                // The MultipleChoiceTrigger3 test keeps the opening C branch from counting.
                // Pressing C on the first clip plays Queue[4] and ends at index 5 with C still
                // selected, but MultipleChoiceTrigger3 is still false.
                if (OptionCSelected && MultipleChoiceTrigger3) 
                {
                    DIAG_MANAGER_SCENE3.Scene3_Line = 53;

                    if (questionsAnswered == 3) 
                    {
                        DIAG_MANAGER_SCENE3.allowBranchBack = true;
                        branchedBack = true;
                    }

                    questionsAnswered++;
                }

                if (OptionDSelected) 
                {
                    DIAG_MANAGER_SCENE3.Scene3_Line = 66;

                    if (questionsAnswered == 3) 
                    {
                        DIAG_MANAGER_SCENE3.allowBranchBack = true;
                        branchedBack = true;
                    }
                    questionsAnswered++;
                }
                doOnceTrigger5 = true;
            }
        }

        if (progressDialogue)
        {
            // Scene3_Line is set for the branch-back, weights and leave follow-ups before
            // ProgressDialogue runs; the branch-back case also clears branchedBack so Option C
            // returns to its normal tests.
            if (videoClipIndex == 10 && branchedBack) 
            {
                DIAG_MANAGER_SCENE3.Scene3_Line = 25;
                branchedBack = false;
            }

            if (videoClipIndex == 17) 
            {
                DIAG_MANAGER_SCENE3.Scene3_Line = 36;
            }

            if (videoClipIndex == 1) 
            {
                DIAG_MANAGER_SCENE3.Scene3_Line = 39;
            }

            DIAG_MANAGER_SCENE3.ProgressDialogue();
            progressDialogue = false;
        }

        // Clearing the options and per-press guards ends the choice; doOnceTrigger5 is left for
        // DoForAllVideos to reset.
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = false;
        OptionDSelected = false;

        doOnceTrigger1 = false;
        doOnceTrigger2 = false;
        doOnceTrigger3 = false;
        doOnceTrigger4 = false;

        _VideoManager.FullScreenVideo.OnFinish -= new System.Action<VideoSourceComponent>(VideoPlayer1_endReached);
    }

    private bool movieHasPlayed = true;


    //// CLICK/BUTTONS
    public void OptionA()
    {
        // Each press clears only its own block's guard, so pressing the same option again lets
        // that block act again before the clip ends.
        OptionASelected = true;
        OptionBSelected = false;
        OptionCSelected = false;
        OptionDSelected = false;
        doOnceTrigger1 = false;
    }
    public void OptionB()
    {
        OptionASelected = false;
        OptionBSelected = true;
        OptionCSelected = false;
        OptionDSelected = false;
        doOnceTrigger2 = false;
    }
    public void OptionC()
    {
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = true;
        OptionDSelected = false;
        doOnceTrigger3 = false;
    }
    public void OptionD()
    {
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = false;
        OptionDSelected = true;
        doOnceTrigger4 = false;
    }
}
