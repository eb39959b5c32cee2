/*
 * Drives the full-screen video for a branching scene. OptionA/B/C set an option flag. Each frame,
 * Update combines that flag with videoClipIndex, or with a playMovie flag raised by
 * DialogueManager_Scene2, to pick a branch clip to play now and the queue index to open when it
 * ends. DoForAllVideos starts the clip and attaches VideoPlayer1_endReached to the player's
 * OnFinish. When the clip ends, that handler opens SceneQueue[videoClipIndex], records
 * multiple-choice answers, advances the dialogue if asked, clears the option flags and detaches
 * itself. videoClipIndex therefore acts as the scene's state, and every branch clip has to start
 * through DoForAllVideos so the end handler is attached.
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

public class MovieManager_Scene2_new : MonoBehaviour
{

    public GameObject LifeScreen;
    public GameObject LifeScreen2;

    bool pause;
    bool loop;
    bool progressDialogue;
    bool reachedHalfway;
    bool allowNextVideo;

    /// <summary>
    /// Counts answers recorded by VideoPlayer1_endReached; in this class it starts at 0 in Start
    /// and is only ever incremented.
    /// </summary>
    int questionsAnswered;
    bool multiQuestionReady;

    /// <summary>
    /// At most one of these is true after a button press, and it stays true until the current clip
    /// ends, so VideoPlayer1_endReached can still see which option was chosen.
    /// </summary>
    bool OptionASelected;
    bool OptionBSelected;
    bool OptionCSelected;
    bool DialogueLoopPlaying;
    bool BranchPlayed;

    /// <summary>
    /// doOnceTrigger1 to 3 stop an option block from acting again before the clip ends;
    /// doOnceTrigger4 lets the end handler count one answer per clip started by DoForAllVideos.
    /// </summary>
    bool doOnceTrigger1;
    bool doOnceTrigger2;
    bool doOnceTrigger3;
    bool doOnceTrigger4;
    bool doOnceTrigger5;
    bool doOnceTrigger6;	

    /// <summary>
    /// Set when an answer clip starts and never cleared here, so each multiple-choice answer plays
    /// at most once in the scene.
    /// </summary>
    bool MultipleChoiceTrigger1;
    bool MultipleChoiceTrigger2;
    bool MultipleChoiceTrigger3;

    bool playMovie1;

    private VideoManager _VideoManager;
	
	float timer;
	bool isTiming;

    [Space(10)][Header("Video Queue")]
    public string[] SceneQueue; // video clips assigned through the inspector	
    int videoClipIndex; // index in the scene queue of the clip to open when the current one ends
    float videoClipLength;

    bool clipReady;

    private string _CurrentVideo;
    public DialogueManager_Scene2 DIAG_MANAGER_SCENE2;

    void Awake()
    {
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _VideoManager = VideoManager.Instance;
        // Clears the previous queue array in place, then points the manager at this scene's array,
        // so _VideoManager.Queue[i] in Update and SceneQueue[i] in the end handler name the same
        // clip.
        System.Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
        _VideoManager.Queue = SceneQueue;
    }

    // When the object is destroyed, remove the subscription
    public void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
        // Removing a newly built delegate works because delegates compare equal by target and
        // method, so this detaches the handler added in PlayPrepared if it is still attached.
        _VideoManager.FullScreenVideo.OnFinish -= new System.Action<VideoSourceComponent>(VideoPlayer1_endReached);
    }

    void Start()
    {
        pause = false;
        questionsAnswered = 0;
    }

    void Update()
    {

        //Handling dialogue loops
        if (DIAG_MANAGER_SCENE2.playMovie_JackEntersRoom) 
        {
            // Queue[2] plays at once and index 3 follows it; index 3 is the state the A and B
            // blocks test for the first decision. Lowering the flag keeps the clip from restarting
            // on the next frame.
            loop = false;
            DoForAllVideos(_VideoManager.Queue[2]);
            videoClipIndex = 3;
            progressDialogue = true;

            DIAG_MANAGER_SCENE2.playMovie_JackEntersRoom = false;
        }
        

        if (OptionASelected && !doOnceTrigger1)
        {
            // The first matching branch wins because each one moves videoClipIndex off the values
            // tested after it: at index 12 the multiple-choice test above fails, then the index
            // becomes 14, which that test would have matched had it come later.
            if (videoClipIndex == 3) 
            {
                loop = false;
                DoForAllVideos(_VideoManager.Queue[4]);
                videoClipIndex = 7;

                // Translate uses local space by default, so this shifts the object 0.47 units
                // along its own x axis.
                gameObject.transform.Translate(0.47f, 0.0f, 0.0f);
            }

            // These indices are the follow-ups of the decision at 12 and of earlier answers, so
            // any of them reopens the multiple-choice question; answer A plays Queue[23] and
            // queues index 19.
            if (videoClipIndex == 14 || videoClipIndex == 16 || videoClipIndex == 18 || videoClipIndex == 19 || videoClipIndex == 21) 
            {
                if (!MultipleChoiceTrigger1) 
                {
                    loop = false;
                    videoClipIndex = 19;
                    DoForAllVideos(_VideoManager.Queue[23]);
                    MultipleChoiceTrigger1 = true;
                }
            }

            if (videoClipIndex == 12) 
            {
                loop = false;
                videoClipIndex = 14;
                DoForAllVideos(_VideoManager.Queue[13]);
                doOnceTrigger1 = true;
            } //CLOSE DECISIONS

            // doOnceTrigger1 is set only in the index-12 branch, so this block runs every frame
            // until the clip ends; the changed index and the MultipleChoiceTrigger flag keep it
            // from opening another clip in the meantime.
            progressDialogue = true;


        }

        if (OptionBSelected && !doOnceTrigger2)
        {
            if (videoClipIndex == 3) 
            {
                loop = false;
                DoForAllVideos(_VideoManager.Queue[6]);
                videoClipIndex = 7;

                gameObject.transform.Translate(0.47f, 0.0f, 0.0f);
            }

            if (videoClipIndex == 14 || videoClipIndex == 16 || videoClipIndex == 18 || videoClipIndex == 19 || videoClipIndex == 21)
            {
                if (!MultipleChoiceTrigger2) 
                {
                    // Answer B plays Queue[20], queues index 21 and also moves the object 0.3
                    // units down.
                    videoClipIndex = 21;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[20]);
                    MultipleChoiceTrigger2 = true;
                    gameObject.transform.Translate(0.0f, -0.3f, 0.0f);
                }
            }

            if (videoClipIndex == 12) 
            {
                // The decision at index 12 sends B to Queue[15] with index 16, while A took
                // Queue[13] with index 14.
                videoClipIndex = 16;
                loop = false;
                DoForAllVideos(_VideoManager.Queue[15]);
                doOnceTrigger2 = true;
            }//CLOSE DECISIONS

            progressDialogue = true;


        }

        if (OptionCSelected && !doOnceTrigger3)
        {
            // Answer C plays Queue[17] and queues index 18.
            if (videoClipIndex == 14 || videoClipIndex == 16 || videoClipIndex == 18 || videoClipIndex == 19 || videoClipIndex == 21) 
            {
                if (!MultipleChoiceTrigger3) 
                {
                    videoClipIndex = 18;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[17]);
                    MultipleChoiceTrigger3 = true;
                }
            }

            // The exit request from the dialogue manager is read only while C is selected, so a
            // raised flag waits for a C press; then Queue[24] plays and index 25 follows.
            if (DIAG_MANAGER_SCENE2.playMovie_JackExit && !doOnceTrigger6)
            {
                DoForAllVideos(_VideoManager.Queue[24]);
                videoClipIndex = 25;
                loop = true;
                progressDialogue = true;

                DIAG_MANAGER_SCENE2.playMovie_JackExit = false;
            }

            // Set unconditionally, so C acts once per press until one of the option buttons clears
            // it again.
            doOnceTrigger3 = true;
            progressDialogue = true;
        }

        if (DIAG_MANAGER_SCENE2.playMovie_JackBeenHereEveryOtherDay)
        {
            // These two requests are handled whatever option is selected; each one plays its clip
            // at once, queues the following index and lowers its flag.
            DoForAllVideos(_VideoManager.Queue[9]);
            videoClipIndex = 10;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE2.playMovie_JackBeenHereEveryOtherDay = false;
        }
        if (DIAG_MANAGER_SCENE2.playMovie_JackWhatKeptYouGoing)
        {
            DoForAllVideos(_VideoManager.Queue[11]);
            videoClipIndex = 12;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE2.playMovie_JackWhatKeptYouGoing = false;
        }
    }

    public void RefreshLanguage(string languageId)
    {
        // Restarts subtitles for the clip last started by PlayPrepared; clips opened by the end
        // handler do not change _CurrentVideo.
        WI_HUD.Instance.StartSubtitles(_CurrentVideo);
    }   

    //
    // This takes the video id, and is used by the deciding function to pass all the video files to be played in the correct order
    public void DoForAllVideos(string videoid)
    {
        PlayPrepared(videoid);
        clipReady = false;
        // Resetting this lets the end handler record one answer for each clip started this way.
        doOnceTrigger4 = false;
    }

    public void PlayPrepared(string videoid)
    {
        _VideoManager.FullScreenVideo.Open(videoid, true, false);
        WI_HUD.Instance.StartSubtitles(videoid);
        _CurrentVideo = videoid;
        // Each call adds a subscription, and the end handler removes one when it runs.
        _VideoManager.FullScreenVideo.OnFinish += new System.Action<VideoSourceComponent>(VideoPlayer1_endReached);
    }

    //// VIDEO END TRIGGER
    public void VideoPlayer1_endReached(VideoSourceComponent thisVideoPlayer4)
    {
        // Opens the follow-up chosen in Update, with true as the last argument where PlayPrepared
        // passes false. The handler detaches at the end of this method, so the follow-up's own end
        // does not return here until DoForAllVideos runs again.
        _VideoManager.FullScreenVideo.Open(SceneQueue[videoClipIndex], true, true);
        WI_HUD.Instance.StartSubtitles(SceneQueue[videoClipIndex]);

        // Only the answer clips at 18, 19 and 21 count. questionsAnswered is tested before it is
        // incremented, so allowBranchBack is raised on the third counted answer, when the count
        // reads 2.
        if (videoClipIndex == 18 || videoClipIndex == 19 || videoClipIndex == 21) 
        {
            if (!doOnceTrigger4) 
            {
                if (OptionASelected) 
                {
                    // Moves the dialogue manager to the line for the chosen answer before
                    // ProgressDialogue runs below.
                    DIAG_MANAGER_SCENE2.Scene2_Line = 42;
                    if (questionsAnswered == 2) 
                    {
                        DIAG_MANAGER_SCENE2.allowBranchBack = true;
                    }                         
                }

                if (OptionBSelected) 
                {
                    DIAG_MANAGER_SCENE2.Scene2_Line = 47;
                    if (questionsAnswered == 2) 
                    {
                        DIAG_MANAGER_SCENE2.allowBranchBack = true;
                    }                         
                }

                if (OptionCSelected) 
                {
                    DIAG_MANAGER_SCENE2.Scene2_Line = 55;
                    if (questionsAnswered == 2) 
                    {
                        DIAG_MANAGER_SCENE2.allowBranchBack = true;
                    }                         
                }

                doOnceTrigger4 = true;
                questionsAnswered++;
            }
        }



        if (progressDialogue)
        {
            // Advances the dialogue once for a finished branch clip that requested it, then clears
            // the request.
            DIAG_MANAGER_SCENE2.ProgressDialogue();
            progressDialogue = false;
        }

        // Clearing the options and guards ends the choice; Update will not branch again until a
        // new button press.
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = false;

        doOnceTrigger1 = false;
        doOnceTrigger2 = false;
        doOnceTrigger3 = false;

        _VideoManager.FullScreenVideo.OnFinish -= new System.Action<VideoSourceComponent>(VideoPlayer1_endReached);
    }


    //// CLICK/BUTTONS

    public void OptionA()
    {
        // Selecting one option clears the other two; doOnceTrigger3 is cleared on every press,
        // while doOnceTrigger1 and 2 are cleared only when a clip ends.
        OptionASelected = true;
        OptionBSelected = false;
        OptionCSelected = false;
        doOnceTrigger3 = false;
    }
    public void OptionB()
    {
        OptionASelected = false;
        OptionBSelected = true;
        OptionCSelected = false;
        doOnceTrigger3 = false;
    }
    public void OptionC()
    {
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = true;
        doOnceTrigger3 = false;
    }
}
