/*
 * Plays a branching full-screen video sequence for scene 6, kept in step with DIAG_MANAGER_SCENE6,
 * using the same pattern as the scene 5 manager. There are four answer options (A–D) instead of
 * three. Each one-shot clip is opened with videoClipIndex naming its follow-up loop clip. When the
 * clip finishes, VideoPlayer1_endReached opens that loop, sets the dialogue line for the chosen
 * answer and advances the dialogue. Update reacts to option presses and to the ChrissyEnters and
 * ChrissyExit flags set by the dialogue manager.
 */
using System;
using UnityEngine;
using System.Collections;
using DrabeLia.Video;
using DrabeLia.Localization;
using DrabeLia.Input;

public class MovieManager_Scene6_new : MonoBehaviour
{
    public GameObject LifeScreen;
    public GameObject LifeScreen2;

    private bool pause;
    private bool progressDialogue;
    private bool loop;
    /// <summary>
    /// Counts answers given; the value 3 marks the fourth answer, which allows branching back.
    /// </summary>
    private int questionsAnswered;
    private int choiceJunction;
    private bool OptionASelected;
    private bool OptionBSelected;
    private bool OptionCSelected;
    private bool OptionDSelected;
    private bool DialogueLoopPlaying;
    private bool BranchPlayed;
    private bool doOnceTrigger1;
    private bool doOnceTrigger2;
    private bool doOnceTrigger3;
    private bool doOnceTrigger4;
    /// <summary>
    /// Guards option D in Update, because doOnceTrigger4 is already used for answer bookkeeping.
    /// </summary>
    private bool doOnceTrigger5;
    private bool MultipleChoiceTrigger1;
    private bool MultipleChoiceTrigger2;
    private bool MultipleChoiceTrigger3;
    /// <summary>
    /// Each of these is set once its answer clip starts and is never cleared, so each answer plays
    /// at most once.
    /// </summary>
    private bool MultipleChoiceTrigger4;


    private float notifyTimer;
    private bool isNotifyTiming;


    public DialogueManager_Scene6 DIAG_MANAGER_SCENE6;

    /// <summary>
    /// Index into SceneQueue of the loop clip that opens when the current one-shot clip finishes.
    /// </summary>
    int videoClipIndex;
    float videoClipLength;
    bool clipReady;

    [Space(10)]
    [Header("Video Queue")]
    public string[] SceneQueue;

    private VideoManager _VideoManager;
    private string _CurrentVideo;

    // Use this for initialization
    void Awake()
    {
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;

        _VideoManager = VideoManager.Instance;
        Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
        // After this assignment, Queue and SceneQueue are the same array, so the indices used in
        // Update and in VideoPlayer1_endReached match.
        _VideoManager.Queue = SceneQueue;

        pause = false;
        PauseHub.fmvPause = false;

        //Prepare the first video clip
        videoClipIndex = 1;
        // Queue[0] plays first and Queue[1] loops after it.
        _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[0], true, false);
        WI_HUD.Instance.StartSubtitles(_VideoManager.Queue[0]);
        _CurrentVideo = _VideoManager.Queue[0];

        progressDialogue = true;

        // The handler removes itself on each finish, and PlayPrepared subscribes it again.
        VideoManager.Instance.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
    }

    public void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
        // Detaches both handlers from the shared singletons.
        _VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

    // Update is called once per frame
    void Update()
    {
        // Answer A is accepted from the question loop (3) or from another answer's loop (7, 14 or
        // 10). It plays Queue[4], and loop 5 follows. doOnceTrigger1 is set even when the index
        // does not match, which blocks A until the next finish.
        if (OptionASelected == true && doOnceTrigger1 == false)
        {
            if (videoClipIndex == 3 || videoClipIndex == 7 || videoClipIndex == 14 || videoClipIndex == 10)
            {
                if (MultipleChoiceTrigger1 == false)
                {
                    videoClipIndex = 5;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[4]);
                    progressDialogue = true;
                    MultipleChoiceTrigger1 = true;
                    
                }

            }


            doOnceTrigger1 = true;
        }

        // Answer B plays Queue[6], and loop 7 follows.
        if (OptionBSelected == true && doOnceTrigger2 == false)
        {
            if (videoClipIndex == 3 || videoClipIndex == 5 || videoClipIndex == 14 || videoClipIndex == 10)
            {
                if (MultipleChoiceTrigger2 == false)
                {
                    videoClipIndex = 7;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[6]);
                    progressDialogue = true;
                    MultipleChoiceTrigger2 = true;
                }

            }


            doOnceTrigger2 = true;
        }
        // Answer C plays Queue[8] but loops index 14, not 9. That is why 14 appears in the other
        // options' index checks and in the bookkeeping check.
        if (OptionCSelected == true && doOnceTrigger3 == false)
        {
            if (videoClipIndex == 3 || videoClipIndex == 5 || videoClipIndex == 7 || videoClipIndex == 10)
            {
                if (MultipleChoiceTrigger3 == false)
                {
                    videoClipIndex = 14;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[8]);
                    progressDialogue = true;
                    MultipleChoiceTrigger3 = true;
                }

            }


            doOnceTrigger3 = true;
        }

        // Answer D plays Queue[9], and loop 10 follows. It uses doOnceTrigger5 as its
        // once-per-press guard.
        if (OptionDSelected == true && doOnceTrigger5 == false)
        {
            if (videoClipIndex == 3 || videoClipIndex == 5 || videoClipIndex == 7 || videoClipIndex == 14)
            {
                if (MultipleChoiceTrigger4 == false)
                {
                    videoClipIndex = 10;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[9]);
                    progressDialogue = true;
                    MultipleChoiceTrigger4 = true;
                }

            }


            doOnceTrigger5 = true;
        }


        // Plays Queue[2], which leads into loop 3, the question loop. The flag is cleared so the
        // clip starts once per request.
        if (DIAG_MANAGER_SCENE6.playMovie_ChrissyEnters)
        {
            DoForAllVideos(_VideoManager.Queue[2]);
            videoClipIndex = 3;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE6.playMovie_ChrissyEnters = false;
        }

        if (DIAG_MANAGER_SCENE6.playMovie_ChrissyExit)
        {
            // The exit clip is Queue[12], and loop 13 follows.
            DoForAllVideos(_VideoManager.Queue[12]);
            videoClipIndex = 13;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE6.playMovie_ChrissyExit = false;
        }


        if (isNotifyTiming == true)
        {
            notifyTimer += Time.deltaTime;
            // Once 24 seconds have accumulated, the timer is zeroed and stops. No other state
            // changes at that point.
            if (notifyTimer >= 24.00f)
            {
                isNotifyTiming = false;
                notifyTimer = 0.00f;
                
            }
        }
    }

    public void RefreshLanguage(string languageId)
    {
        // Re-runs subtitles for the clip last opened by Awake or PlayPrepared, in the newly
        // selected language.
        WI_HUD.Instance.StartSubtitles(_CurrentVideo);
    }

    public void DoForAllVideos(string videoid)
    {

        PlayPrepared(videoid);

        // Lets the next finish of an answer loop record the answer once.
        doOnceTrigger4 = false;
    }

    public void PlayPrepared(string videoid)
    {
        _VideoManager.FullScreenVideo.Open(videoid, true, false);

        WI_HUD.Instance.StartSubtitles(videoid);
        _CurrentVideo = videoid;

        // Subscribes again because the handler removed itself at the previous finish.
        VideoManager.Instance.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
    }


    public void VideoPlayer1_endReached(VideoSourceComponent thisVideoPlayer4)
    {
        //Begin looping to next video clip
        _VideoManager.FullScreenVideo.Open(SceneQueue[videoClipIndex], true, true); //play loop
        WI_HUD.Instance.StartSubtitles(SceneQueue[videoClipIndex]);

        // Runs for the four answer loops. The option flags still hold the press that started the
        // clip. For example, on the fourth answer questionsAnswered is 3, so allowBranchBack is
        // set before the count rises to 4.
        if (videoClipIndex == 5 || videoClipIndex == 7 || videoClipIndex == 14 || videoClipIndex == 10)
        {
            if (doOnceTrigger4 == false)
            {
                if (OptionASelected == true)
                {
                    DIAG_MANAGER_SCENE6.scene6Line = 26;
                    if (questionsAnswered == 3)
                    {
                        DIAG_MANAGER_SCENE6.allowBranchBack = true;
                    }
                }
                if (OptionBSelected == true)
                {
                    DIAG_MANAGER_SCENE6.scene6Line = 32;
                    if (questionsAnswered == 3)
                    {
                        DIAG_MANAGER_SCENE6.allowBranchBack = true;
                    }
                    
                }
                if (OptionCSelected == true)
                {
                    DIAG_MANAGER_SCENE6.scene6Line = 41;
                    if (questionsAnswered == 3)
                    {
                        DIAG_MANAGER_SCENE6.allowBranchBack = true;
                    }
                    
                }
                if (OptionDSelected == true)
                {
                    DIAG_MANAGER_SCENE6.scene6Line = 56;
                    if (questionsAnswered == 3)
                    {
                        DIAG_MANAGER_SCENE6.allowBranchBack = true;
                    }
                    
                }

                doOnceTrigger4 = true;
                questionsAnswered++;
            }
        }

        if (progressDialogue)
        {
            // Advances the dialogue only when the branch that started the finished clip requested
            // it.
            DIAG_MANAGER_SCENE6.ProgressDialogue();

            progressDialogue = false;
        }

        // Clears the selection and the once-per-press guards so new presses are handled again.
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = false;
        OptionDSelected = false;
        doOnceTrigger1 = false;
        doOnceTrigger2 = false;
        doOnceTrigger3 = false;
        doOnceTrigger5 = false;


        VideoManager.Instance.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

    
    public void OptionA()
    {
        OptionASelected = true;
        OptionBSelected = false;
        OptionCSelected = false;
        OptionDSelected = false;

        // Selecting one option clears the other three, so at most one option branch in Update can
        // match.
        doOnceTrigger3 = false;
    }

    public void OptionB()
    {
        OptionASelected = false;
        OptionBSelected = true;
        OptionCSelected = false;
        OptionDSelected = false;

        doOnceTrigger3 = false;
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

        doOnceTrigger3 = false;
    }
}
