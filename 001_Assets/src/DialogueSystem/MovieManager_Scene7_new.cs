/*
 * Runs the branching full-screen video sequence for scene 7, kept in step with
 * DIAG_MANAGER_SCENE7. Each one-shot clip is started with videoClipIndex naming the loop clip that
 * follows it. VideoPlayer1_endReached opens that loop, records answers, sets fixed dialogue lines
 * for some loops, and advances the dialogue. Update maps option presses to clips according to
 * which loop is currently playing: an opening choice, a follow-up at loop 4, a four-way question
 * at loops 13 and 22–25, and a two-way choice at loop 19. It also starts clips requested by the
 * dialogue manager.
 */
using System;
using UnityEngine;
using System.Collections;
using DrabeLia.Video;
using DrabeLia.Localization;
using DrabeLia.Input;


public class MovieManager_Scene7_new : MonoBehaviour
{
    public GameObject LifeScreen;
    public GameObject LifeScreen2;

    private bool pause;
    private bool progressDialogue;
    private bool loop;
    /// <summary>
    /// Counts answers at the four-way question; the value 3 marks the fourth answer, which allows
    /// branching back.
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
    private bool doOnceTrigger5;
    private bool doOnceTrigger6;
    private bool doOnceTrigger7;
    private bool MultipleChoiceTrigger1;
    private bool MultipleChoiceTrigger2;
    private bool MultipleChoiceTrigger3;
    /// <summary>
    /// Each is set when its answer clip at the four-way question starts and is never cleared, so
    /// each answer plays once.
    /// </summary>
    private bool MultipleChoiceTrigger4;

    public DialogueManager_Scene7 DIAG_MANAGER_SCENE7;

    /// <summary>
    /// Index into SceneQueue of the loop clip that opens after the current one-shot clip ends.
    /// </summary>
    int videoClipIndex;
    float videoClipLength;
    bool clipReady;

    [Space(10)]
    [Header("Video Queue")]
    public string[] SceneQueue;

    private VideoManager _VideoManager;
    private string _CurrentVideo;
    private AudioSource movAudio;


    // Use this for initialization
    void Awake()
    {
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;

        _VideoManager = VideoManager.Instance;
        Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
        // From here on, Queue and SceneQueue are the same array, so indices into either match.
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

        // The handler removes itself on each finish, and PlayPrepared adds it back.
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
        if (OptionASelected == true && doOnceTrigger1 == false)
        {
            if (videoClipIndex == 1)
            {
                videoClipIndex = 4;
                loop = false;
                DoForAllVideos(_VideoManager.Queue[2]);
                progressDialogue = true;
            }

            // Four-way question: A plays Queue[14], and loop 22 follows. It is accepted from loop
            // 13 or from the other answers' loops.
            if ((videoClipIndex == 13 || videoClipIndex == 23 || videoClipIndex == 24 || videoClipIndex == 25))
            {
                if (MultipleChoiceTrigger1 == false)
                {
                    videoClipIndex = 22;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[14]);
                    progressDialogue = true;
                    MultipleChoiceTrigger1 = true;
                   
                }

            }

            // At loop 19, A plays Queue[20] and B plays Queue[21]. Both go to loop 26, and neither
            // is limited to one play.
            if (videoClipIndex == 19)
            {
                videoClipIndex = 26;
                loop = false;
                DoForAllVideos(_VideoManager.Queue[20]);
                progressDialogue = true;
            }


            // Set even when no index matched, so A presses are ignored until the next clip
            // finishes.
            doOnceTrigger1 = true;
        }

        if (OptionBSelected == true && doOnceTrigger2 == false)
        {
            if (videoClipIndex == 1)
            {
                videoClipIndex = 4;
                loop = false;
                DoForAllVideos(_VideoManager.Queue[3]);
                progressDialogue = true;
            }

            // B plays Queue[15], and loop 23 follows.
            if ((videoClipIndex == 13 || videoClipIndex == 22 || videoClipIndex == 24 || videoClipIndex == 25))
            {
                if (MultipleChoiceTrigger2 == false)
                {
                    videoClipIndex = 23;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[15]);
                    progressDialogue = true;
                    MultipleChoiceTrigger2 = true;
                }

            }

            if (videoClipIndex == 19)
            {
                videoClipIndex = 26;
                loop = false;
                DoForAllVideos(_VideoManager.Queue[21]);
                progressDialogue = true;
            }


            doOnceTrigger2 = true;
        }

        if (OptionCSelected == true && doOnceTrigger3 == false)
        {
            // At loop 4 only option C is handled. It plays Queue[5], and loop 27 follows.
            if (videoClipIndex == 4)
            {
                videoClipIndex = 27;
                loop = false;
                DoForAllVideos(_VideoManager.Queue[5]);
                progressDialogue = true;
            }

            // C plays Queue[16] and loops 25. The loops for answers C and D (25 and 24) are in the
            // reverse order of their clips (Queue[16] and Queue[17]).
            if ((videoClipIndex == 13 || videoClipIndex == 23 || videoClipIndex == 24 || videoClipIndex == 22))
            {
                if (MultipleChoiceTrigger3 == false)
                {
                    videoClipIndex = 25;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[16]);
                    progressDialogue = true;
                    MultipleChoiceTrigger3 = true;
                }

            }


            // These two dialogue-manager flags are checked only inside the C branch, so their
            // clips start only in a frame where a C press is being handled. They run after the
            // index checks above, so they overwrite any clip and index chosen earlier in the same
            // frame.
            if (DIAG_MANAGER_SCENE7.playMovie_JackThenAboutAYearAgo)
            {
                DoForAllVideos(_VideoManager.Queue[6]);
                videoClipIndex = 7;
                loop = true;
                progressDialogue = true;

                DIAG_MANAGER_SCENE7.playMovie_JackThenAboutAYearAgo = false;
            }

            if (DIAG_MANAGER_SCENE7.playMovie_JackYouHadNoRight)
            {
                DoForAllVideos(_VideoManager.Queue[12]);
                videoClipIndex = 13;
                loop = true;
                progressDialogue = true;

                DIAG_MANAGER_SCENE7.playMovie_JackYouHadNoRight = false;
            }



            doOnceTrigger3 = true;
        }

        if (OptionDSelected == true && doOnceTrigger5 == false)
        {

            // D plays Queue[17], and loop 24 follows. It uses doOnceTrigger5 because
            // doOnceTrigger4 is used for answer bookkeeping.
            if ((videoClipIndex == 13 || videoClipIndex == 23 || videoClipIndex == 22 || videoClipIndex == 25))
            {
                if (MultipleChoiceTrigger4 == false)
                {
                    videoClipIndex = 24;
                    
                    DoForAllVideos(_VideoManager.Queue[17]);
                    progressDialogue = true;
                    MultipleChoiceTrigger4 = true;
                }

            }


            doOnceTrigger5 = true;
        }



        // These flags are checked every frame regardless of option presses. Each clip leads into
        // the loop at the next index: 8 to 9, 10 to 11, and 18 to 19. Each flag is cleared so its
        // clip starts once.
        if (DIAG_MANAGER_SCENE7.playMovie_JackAndIwasHurt)
        {
            DoForAllVideos(_VideoManager.Queue[8]);
            videoClipIndex = 9;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE7.playMovie_JackAndIwasHurt = false;
        }

        if (DIAG_MANAGER_SCENE7.playMovie_JackFiveWeeksAgo)
        {
            DoForAllVideos(_VideoManager.Queue[10]);
            videoClipIndex = 11;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE7.playMovie_JackFiveWeeksAgo = false;
        }

        if (DIAG_MANAGER_SCENE7.playMovie_JackSorryTheo)
        {
            DoForAllVideos(_VideoManager.Queue[18]);
            videoClipIndex = 19;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE7.playMovie_JackSorryTheo = false;
        }

    }

    public void RefreshLanguage(string languageId)
    {
        // Restarts subtitles for the clip last opened by Awake or PlayPrepared, in the new
        // language.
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


        // Runs only for the four-way answer loops. The option flags still hold the press that
        // started the clip. For example, on the fourth answer questionsAnswered is 3, so
        // allowBranchBack is set before the count rises to 4.
        if (videoClipIndex == 22 || videoClipIndex == 23 || videoClipIndex == 24 || videoClipIndex == 25)
        {
            if (doOnceTrigger4 == false)
            {
                if (OptionASelected == true)
                {
                    DIAG_MANAGER_SCENE7.scene7Line = 50;
                    if (questionsAnswered == 3)
                    {
                        DIAG_MANAGER_SCENE7.allowBranchBack = true;
                    }
                }
                if (OptionBSelected == true)
                {
                    DIAG_MANAGER_SCENE7.scene7Line = 54;
                    if (questionsAnswered == 3)
                    {
                        DIAG_MANAGER_SCENE7.allowBranchBack = true;
                    }
                    
                }
                if (OptionCSelected == true)
                {
                    DIAG_MANAGER_SCENE7.scene7Line = 61;
                    if (questionsAnswered == 3)
                    {
                        DIAG_MANAGER_SCENE7.allowBranchBack = true;
                    }
                    
                }
                if (OptionDSelected == true)
                {
                    DIAG_MANAGER_SCENE7.scene7Line = 58;
                    if (questionsAnswered == 3)
                    {
                        DIAG_MANAGER_SCENE7.allowBranchBack = true;
                    }
                    
                }

                doOnceTrigger4 = true;
                questionsAnswered++;
            }
        }

        if (progressDialogue)
        {
            if (videoClipIndex == 4)
            {
                DIAG_MANAGER_SCENE7.scene7Line = 12;
            }

            if (videoClipIndex == 19)
            {
                DIAG_MANAGER_SCENE7.scene7Line = 40;
            }
            DIAG_MANAGER_SCENE7.ProgressDialogue();
            
            progressDialogue = false;
        }

        // Clears the selection and the once-per-press guards so the next press is handled.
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
        // Selecting one option clears the other three, so at most one option branch in Update
        // matches.
        OptionASelected = true;
        OptionBSelected = false;
        OptionCSelected = false;
        OptionDSelected = false;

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
