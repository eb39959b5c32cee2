/*
 * Runs a longer branching full-screen video scene with four answers, several later decisions and
 * clips requested by the dialogue. Awake installs SceneQueue, plays Queue[2] and queues index 3.
 * Update reads the selected option together with videoClipIndex and choiceJunction, which marks
 * which later decision is open, then plays a branch clip and queues the index to open after it.
 * Most clips requested through DialogueManager_Scene4 flags are consumed only under Option C.
 * VideoPlayer1_endReached opens the follow-up, counts answers, sets both line counters on the
 * dialogue manager, advances it, clears the option flags and detaches itself.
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

public class MovieManager_Scene4_new : MonoBehaviour
{
    public GameObject LifeScreen;
    public GameObject LifeScreen2;

    bool pause;
    bool progressDialogue;
    bool loop;
    
    int questionsAnswered;

    /// <summary>
    /// In this class 9 marks index 4 as answer A's follow-up, 2 opens the decision after the
    /// JackSuperAverageJoe clip, 4 the one after JackLetTheIdeaSit, 1 is set with the new-character
    /// clip, and 0 is set once the decision at 2 is answered.
    /// </summary>
    int choiceJunction;

    bool OptionASelected;
    bool OptionBSelected;
    bool OptionCSelected;
    bool OptionDSelected;

    bool DialogueLoopPlaying;
    bool BranchPlayed;

    /// <summary>
    /// doOnceTrigger1, 2, 3 and 5 limit Options A, B, C and D to one pass per press; doOnceTrigger4
    /// is the end handler's once-per-clip answer guard, which is why Option D uses 5.
    /// </summary>
    bool doOnceTrigger1;
    bool doOnceTrigger2;
    bool doOnceTrigger3;
    bool doOnceTrigger4;
    bool doOnceTrigger5;

    bool MultipleChoiceTrigger1;
    bool MultipleChoiceTrigger2;
    bool MultipleChoiceTrigger3;
    bool MultipleChoiceTrigger4;
    bool playMovie1;

    int videoClipIndex;
    float videoClipLength;  
    bool clipReady;

    [Header("Video Queue")]
    public string[] SceneQueue; // video clips assigned through the inspector
    public DialogueManager_Scene4 DIAG_MANAGER_SCENE4;

    
    private VideoManager _VideoManager;
    private string _CurrentVideo;
    
	void Awake()
    {
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _VideoManager = VideoManager.Instance;
        
        // Empties the previous queue array in place, then shares this scene's array with the
        // manager, so Queue[i] and SceneQueue[i] are the same entry.
        System.Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
        _VideoManager.Queue = SceneQueue;

        pause = false;
        PauseHub.fmvPause = false;

        // Index 3 follows the opening clip and is where A and B make the first decision;
        // progressDialogue makes the opening clip's end advance the dialogue.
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

        // Handling dialogue loops
        if (OptionASelected && !doOnceTrigger1)
        {

            // A is offered from the opening follow-ups 7 and 9 and from the answer follow-ups 12,
            // 15 and 35. It queues index 4 and sets choiceJunction to 9, because index 4 alone
            // does not mark an answer; the end handler and the other options check both.
            if (videoClipIndex == 7 || videoClipIndex == 9 || videoClipIndex == 12 || videoClipIndex == 15 || videoClipIndex == 35) 
            {
                if (!MultipleChoiceTrigger1) 
                {
                    videoClipIndex = 4;
                    choiceJunction = 9;
                    loop = false;
                    DoForAllVideos (_VideoManager.Queue[13]);
                    progressDialogue = true;
                    MultipleChoiceTrigger1 = true;
                }
            } 

            // First decision on the opening clip: A plays Queue[6] and queues 7, while B plays
            // Queue[8] and queues 9.
            if (videoClipIndex == 3) 
            {
                videoClipIndex = 7;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[6]);
                progressDialogue = true;
            }
            if (videoClipIndex == 22) 
            {
                // After the new-character clip, A and B both queue index 38 but play different
                // clips, Queue[19] and Queue[21].
                videoClipIndex = 38;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[19]);
                progressDialogue = true;
            }

            // The decision left open by the JackSuperAverageJoe clip: A plays Queue[25] and queues
            // 40, B plays Queue[24] and queues 39, and both reset the junction to 0 so it is
            // answered once.
            if (choiceJunction == 2) 
            {
                videoClipIndex = 40;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[25]);
                progressDialogue = true;
                choiceJunction = 0;
            }
            // Index 27 follows the stargazing clip; A continues with Queue[28] and index 41, B
            // with Queue[29] and index 30.
            if (videoClipIndex == 27) 
            {
                videoClipIndex = 41;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[28]);
                progressDialogue = true;
            }
            doOnceTrigger1 = true;
        }

		

        if (OptionBSelected && !doOnceTrigger2)
        {
            // Index 4 counts as A's follow-up only when choiceJunction is 9; B, C and D accept it
            // on that condition.
            if (videoClipIndex == 7 || videoClipIndex == 9 || (videoClipIndex == 4 && choiceJunction == 9) || videoClipIndex == 12 || videoClipIndex == 35) 
            {
                if (!MultipleChoiceTrigger2) 
                {
                    videoClipIndex = 15;
                    loop = false;
                    DoForAllVideos (_VideoManager.Queue[14]);
                    progressDialogue = true;
                    MultipleChoiceTrigger2 = true;
                }
            }
            
            if (videoClipIndex == 3) 
            {
                videoClipIndex = 9;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[8]);
                progressDialogue = true;
            }
            if (videoClipIndex == 22) 
            {
                videoClipIndex = 38;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[21]);
                progressDialogue = true;
            }
            if (choiceJunction == 2) 
            {
                videoClipIndex = 39;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[24]);
                progressDialogue = true;
                choiceJunction = 0;
            }
            if (videoClipIndex == 27) 
            {
                videoClipIndex = 30;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[29]);
                progressDialogue = true;
            }

            doOnceTrigger2 = true;
        }

        if (OptionCSelected && !doOnceTrigger3)
        {
            
            if (videoClipIndex == 7 || videoClipIndex == 9 || (videoClipIndex == 4 && choiceJunction == 9) || videoClipIndex == 12 || videoClipIndex == 15 || videoClipIndex == 35) 
            {
                if (!MultipleChoiceTrigger3) 
                {
                    // Answer C plays Queue[11] and queues index 12.
                    videoClipIndex = 12;
                    loop = false;
                    DoForAllVideos (_VideoManager.Queue[11]);
                    progressDialogue = true;
                    MultipleChoiceTrigger3 = true;
                }
            }
            // This test comes before the request that sets choiceJunction to 4, so the press that
            // plays the JackLetTheIdeaSit clip does not also play Queue[32]; a later C press does,
            // and queues index 33.
            if (choiceJunction == 4) 
            {
                videoClipIndex = 33;
                loop = false;
                DoForAllVideos (_VideoManager.Queue[32]);
                progressDialogue = true;
            }
            
            if (DIAG_MANAGER_SCENE4.playMovie_JackSuperAverageJoe) 
            {
                // These dialogue requests are read only inside the Option C block, so a raised
                // flag waits until C is pressed; the clip then plays at once, queues its follow-up
                // index and lowers the flag.
                DoForAllVideos (_VideoManager.Queue[23]);
                videoClipIndex = 36; 
                loop = true;
                progressDialogue = true; 

                DIAG_MANAGER_SCENE4.playMovie_JackSuperAverageJoe = false;
                choiceJunction = 2;
            }

            if (DIAG_MANAGER_SCENE4.playMovie_JackSoAnywayListen) 
            {
                DoForAllVideos (_VideoManager.Queue[16]);
                videoClipIndex = 18; 
                loop = true;
                progressDialogue = true; 

                DIAG_MANAGER_SCENE4.playMovie_JackSoAnywayListen = false;
            }
            if (DIAG_MANAGER_SCENE4.playMovie_JackLetTheIdeaSit) 
            {
                DoForAllVideos (_VideoManager.Queue[31]);
                videoClipIndex = 37; 
                choiceJunction = 4;
                loop = true;
                progressDialogue = true; 

                DIAG_MANAGER_SCENE4.playMovie_JackLetTheIdeaSit = false;
            }
            if (DIAG_MANAGER_SCENE4.playMovie_JackStargaze) 
            {
                DoForAllVideos (_VideoManager.Queue[26]);
                videoClipIndex = 27; 
                loop = true;
                progressDialogue = true; 

                DIAG_MANAGER_SCENE4.playMovie_JackStargaze = false;
            }
            doOnceTrigger3 = true;
        }

        if (OptionDSelected && !doOnceTrigger5) 
        {
            // Option D uses doOnceTrigger5 as its per-press guard, since DoForAllVideos resets
            // doOnceTrigger4.
            if (videoClipIndex == 7 || videoClipIndex == 9 || (videoClipIndex == 4 && choiceJunction == 9) || videoClipIndex == 12 || videoClipIndex == 15) 
            {
                if (!MultipleChoiceTrigger4) 
                {
                    // Answer D plays Queue[10] and queues 35, one of the follow-ups the other
                    // answers accept.
                    videoClipIndex = 35;
                    loop = false;
                    DoForAllVideos (_VideoManager.Queue[10]);
                    progressDialogue = true;
                    MultipleChoiceTrigger4 = true;
                }
            } 

            doOnceTrigger5 = true;
        }

        if (DIAG_MANAGER_SCENE4.playMovie_JackNewCharacter) 
        {
            // Handled whatever option is selected: plays Queue[17], queues index 22 for the A/B
            // decision above and sets choiceJunction to 1.
            DoForAllVideos(_VideoManager.Queue[17]);
            videoClipIndex = 22;
            loop = true;
            progressDialogue = true;
            DIAG_MANAGER_SCENE4.playMovie_JackNewCharacter = false;

            choiceJunction = 1;
        }
        if (DIAG_MANAGER_SCENE4.playMovie_JackExit) 
        {
            // The exit clip queues index 1 and also lowers the JackLetTheIdeaSit request, so that
            // clip is not started by a later C press.
            DoForAllVideos(_VideoManager.Queue[34]);
            videoClipIndex = 1;
            loop = true;
            progressDialogue = true;
            DIAG_MANAGER_SCENE4.playMovie_JackExit = false;
            DIAG_MANAGER_SCENE4.playMovie_JackLetTheIdeaSit = false; //resets the choice
        }
    }

    public void RefreshLanguage(string languageId)
    {
        // Restarts subtitles in the new language for the clip last started by PlayPrepared.
        WI_HUD.Instance.StartSubtitles(_CurrentVideo);
    }   

    //
    // This takes the video id, and is used by the deciding function to pass all the video files to be played in the correct order
    public void DoForAllVideos(string videoid)
    {
        PlayPrepared(videoid);
        clipReady = false;
        // Resetting the answer guard lets the end handler count one answer for each clip started
        // here.
        doOnceTrigger4 = false;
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
        // Opens the queued follow-up; the handler detaches at the end of this method, so the
        // follow-up's end does not return here until DoForAllVideos runs again.
        _VideoManager.FullScreenVideo.Open(SceneQueue[videoClipIndex], true, true);
        WI_HUD.Instance.StartSubtitles(SceneQueue[videoClipIndex]);

        // The ternary counts index 4 only when choiceJunction is 9, that is, when A's answer clip
        // led there; any other index counts only if it is 12, 15 or 35. Example: ending at 4 with
        // the junction at 9 counts, while ending at 7 does not.
        if (videoClipIndex == 4?choiceJunction == 9:(videoClipIndex == 12 || videoClipIndex == 15 || videoClipIndex == 35)) 
        {
            if (!doOnceTrigger4) 
            {
                if (OptionASelected) 
                {
                    // Both Scene4_Line and currentLine get the line for the chosen answer before
                    // ProgressDialogue runs below.
                    DIAG_MANAGER_SCENE4.Scene4_Line = 15;
                    DIAG_MANAGER_SCENE4.currentLine = 15;
                    // Tested before the increment below, so allowBranchBack is raised by the
                    // fourth counted answer.
                    if (questionsAnswered == 3) 
                    {
                        DIAG_MANAGER_SCENE4.allowBranchBack = true;
                    }                         
                }

                if (OptionBSelected) 
                {
                    DIAG_MANAGER_SCENE4.Scene4_Line = 25;
                    DIAG_MANAGER_SCENE4.currentLine = 25;
                    if (questionsAnswered == 3) 
                    {
                        DIAG_MANAGER_SCENE4.allowBranchBack = true;
                    }                         
                }

                if (OptionCSelected) 
                {
                    DIAG_MANAGER_SCENE4.Scene4_Line = 31;
                    DIAG_MANAGER_SCENE4.currentLine = 31;
                    if (questionsAnswered == 3) 
                    {
                        DIAG_MANAGER_SCENE4.allowBranchBack = true;
                    }                         
                }

                if (OptionDSelected) 
                {
                    DIAG_MANAGER_SCENE4.Scene4_Line = 68;
                    DIAG_MANAGER_SCENE4.currentLine = 68;
                    if (questionsAnswered == 3) 
                    {
                        DIAG_MANAGER_SCENE4.allowBranchBack = true;
                    }                         
                }
                doOnceTrigger4 = true;
                questionsAnswered++;
            }
        }

        if (progressDialogue)
        {
            // Advances the dialogue once for a finished clip that requested it, then clears the
            // request.
            DIAG_MANAGER_SCENE4.ProgressDialogue();
            progressDialogue = false;
        }

        // Clearing the options and the per-press guards 1, 2, 3 and 5 ends the choice;
        // doOnceTrigger4 is left for DoForAllVideos to reset.
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = false;
        OptionDSelected = false;

        doOnceTrigger1 = false;
        doOnceTrigger2 = false;
        doOnceTrigger3 = false;
        doOnceTrigger5 = false;

        _VideoManager.FullScreenVideo.OnFinish -= new System.Action<VideoSourceComponent>(VideoPlayer1_endReached);
    }


    //// CLICK/BUTTONS

    public void OptionA()
    {
        OptionASelected = true;
        OptionBSelected = false;
        OptionCSelected = false;
        OptionDSelected = false;
        // Each button clears the other options and only its own guard, so pressing it again before
        // the clip ends lets its block run again.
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
        doOnceTrigger5 = false;
    }
}
