/*
 * Drives a branching sequence of full-screen video clips in step with DIAG_MANAGER_SCENE5. Each
 * one-shot clip is opened together with a videoClipIndex that names the loop clip to follow it.
 * When the clip finishes, VideoPlayer1_endReached opens that loop clip, records which answer was
 * given and advances the dialogue. Update turns option presses (OptionA–OptionC) and play flags
 * raised by the dialogue manager into new one-shot clips. Flags cleared at each finish let the
 * next press through.
 */
using System;
using UnityEngine;
using System.Collections;
using DrabeLia.Video;
using DrabeLia.Input;
using DrabeLia.Localization;
using Object = UnityEngine.Object;

public class MovieManager_Scene5_new : MonoBehaviour
{
    public GameObject LifeScreen;
    public GameObject LifeScreen2;

    private bool pause;
    private bool progressDialogue;
    private bool loop;
    /// <summary>
    /// Counts the answer loops reached; it is compared with 2 so that the third answer allows
    /// branching back.
    /// </summary>
    private int questionsAnswered;
    private bool OptionASelected;
    private bool OptionBSelected;
    private bool OptionCSelected;
    private bool DialogueLoopPlaying;
    private bool BranchPlayed;
    /// <summary>
    /// doOnceTrigger1–3 let each option branch in Update run once per press; only
    /// VideoPlayer1_endReached clears them. doOnceTrigger4 limits answer bookkeeping to one finish
    /// per clip started.
    /// </summary>
    private bool doOnceTrigger1;
    private bool doOnceTrigger2;
    private bool doOnceTrigger3;
    private bool doOnceTrigger4;
    /// <summary>
    /// Set when an answer clip is started and never cleared here, so each answer clip plays at most
    /// once while this component exists.
    /// </summary>
    private bool MultipleChoiceTrigger1;
    private bool MultipleChoiceTrigger2;
    private bool MultipleChoiceTrigger3;
    private bool playMovie1;
    private float timer;
    private bool isTiming;

    private float notifyTimer;
    private bool isNotifyTiming;

    public DialogueManager_Scene5 DIAG_MANAGER_SCENE5;

    /// <summary>
    /// Index into SceneQueue of the loop clip that VideoPlayer1_endReached opens when the current
    /// one-shot clip finishes.
    /// </summary>
    int videoClipIndex;
    float videoClipLength;
    bool clipReady;

    [Header("Video Queue")]
    public string[] SceneQueue;

    private VideoManager _VideoManager;
    private string _CurrentVideo;

    // Use this for initialization
    void Awake()
    {
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;

        _VideoManager = VideoManager.Instance;
        // Nulls the entries of the array the manager held before. Queue is then pointed at
        // SceneQueue, so Queue[n] and SceneQueue[n] refer to the same element from here on.
        Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
        _VideoManager.Queue = SceneQueue;

        pause = false;
        PauseHub.fmvPause = false;

        //Prepare the first video clip
        videoClipIndex = 1;
        // Queue[0] plays first and Queue[1] loops after it.
        _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[0], true, false);
        WI_HUD.Instance.StartSubtitles(_VideoManager.Queue[0]);
        _CurrentVideo = _VideoManager.Queue[0];

        // Makes the first finish advance the dialogue.
        progressDialogue = true;

        // The handler removes itself on each finish, and PlayPrepared adds it back for every later
        // clip.
        VideoManager.Instance.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
    }

    public void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
        // Detaches both handlers so the shared singletons stop calling into a destroyed object.
        _VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

    void Start()
    {
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {

        //Unlock Sudoku after 12 seconds
        if (isNotifyTiming == true)
        {
            notifyTimer += Time.deltaTime;
            // The count starts when the ChrissyEntersRoom clip is triggered. For example, at 60
            // frames per second the unlock happens after about 720 frames.
            if (notifyTimer >= 12.00f)
            {
                isNotifyTiming = false;
                CharacterDialogueManager.SudokuActivityUnlocked = true;
                StatManager.Sudoku_unlocked = true;
                Debug.Log("sudoku should unlock ");
            }
        }

        // Answer A is accepted only while the question loop (4) or another answer's loop (8 or 10)
        // is playing. It plays Queue[5], and loop 6 follows. doOnceTrigger1 is set even when the
        // index does not match, so further A presses are ignored until the next clip finishes.
        if (OptionASelected == true && doOnceTrigger1 == false)
        {
            if (videoClipIndex == 4 || videoClipIndex == 8 || videoClipIndex == 10)
            {
                if (MultipleChoiceTrigger1 == false)
                {
                    videoClipIndex = 6;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[5]);
                    progressDialogue = true;
                    MultipleChoiceTrigger1 = true;

                }

            }


            doOnceTrigger1 = true;
        }

        // Answer B plays Queue[9], and loop 10 follows. It is accepted from the question loop or
        // from the loops of answers A and C.
        if (OptionBSelected == true && doOnceTrigger2 == false)
        {
            if (videoClipIndex == 4 || videoClipIndex == 6 || videoClipIndex == 8)
            {
                if (MultipleChoiceTrigger2 == false)
                {
                    videoClipIndex = 10;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[9]);
                    progressDialogue = true;
                    MultipleChoiceTrigger2 = true;
                }

            }


            doOnceTrigger2 = true;
        }
        // Answer C plays Queue[7], and loop 8 follows. It is accepted from the question loop or
        // from the loops of answers A and B.
        if (OptionCSelected == true && doOnceTrigger3 == false)
        {
            if (videoClipIndex == 4 || videoClipIndex == 6 || videoClipIndex == 10)
            {
                if (MultipleChoiceTrigger3 == false)
                {
                    videoClipIndex = 8;
                    loop = false;
                    DoForAllVideos(_VideoManager.Queue[7]);
                    progressDialogue = true;
                    MultipleChoiceTrigger3 = true;
                }

            }


            doOnceTrigger3 = true;
        }




        // Plays Queue[3], which leads into loop 4, the question loop. Clearing the flag makes this
        // run once per request, and the Sudoku timer starts here.
        if(DIAG_MANAGER_SCENE5.playMovie_ChrissyEntersRoom)
        {
            DoForAllVideos(_VideoManager.Queue[3]);
            videoClipIndex = 4;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE5.playMovie_ChrissyEntersRoom = false;
            isNotifyTiming = true;
        }


        if (DIAG_MANAGER_SCENE5.playMovie_ChrissyExit)
        {
            // The exit clip is Queue[15], after which playback returns to loop 2.
            DoForAllVideos(_VideoManager.Queue[15]);
            videoClipIndex = 2;
            loop = true;
            progressDialogue = true;

            DIAG_MANAGER_SCENE5.playMovie_ChrissyExit = false;
        }
    }

    public void RefreshLanguage(string languageId)
    {
        // Restarts subtitles for the clip last opened by Awake or PlayPrepared.
        // VideoPlayer1_endReached does not update _CurrentVideo.
        WI_HUD.Instance.StartSubtitles(_CurrentVideo);
    }

    public void DoForAllVideos(string videoid)
    {

        PlayPrepared(videoid);

        // Re-arms answer bookkeeping so the next finish of an answer loop is counted once.
        doOnceTrigger4 = false;
    }

    public void PlayPrepared(string videoid)
    {
        _VideoManager.FullScreenVideo.Open(videoid, true, false);

        WI_HUD.Instance.StartSubtitles(videoid);
        _CurrentVideo = videoid;

        // Subscribes again for this clip, because the handler unsubscribed itself at the previous
        // finish.
        VideoManager.Instance.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
    }


    public void VideoPlayer1_endReached(VideoSourceComponent thisVideoPlayer4)
    {
        //Begin looping to next video clip
        _VideoManager.FullScreenVideo.Open(SceneQueue[videoClipIndex], true, true); //play loop
        WI_HUD.Instance.StartSubtitles(SceneQueue[videoClipIndex]);

        // The option flags still hold the press that started this clip, because they are cleared
        // only at the end of this method. For example, on the third answer questionsAnswered is 2,
        // so allowBranchBack is set and the count then becomes 3.
        if (videoClipIndex == 6 || videoClipIndex == 8 || videoClipIndex == 10)
        {
            if (doOnceTrigger4 == false)
            {
                if (OptionASelected == true)
                {
                    DIAG_MANAGER_SCENE5.Scene5_Line = 16;
                    if (questionsAnswered == 2)
                    {
                        DIAG_MANAGER_SCENE5.allowBranchBack = true;
                    }
                    
                }
                if (OptionBSelected == true)
                {
                    DIAG_MANAGER_SCENE5.Scene5_Line = 29;
                    if (questionsAnswered == 2)
                    {
                        DIAG_MANAGER_SCENE5.allowBranchBack = true;
                    }
                    
                }
                if (OptionCSelected == true)
                {
                    DIAG_MANAGER_SCENE5.Scene5_Line = 22;
                    if (questionsAnswered == 2)
                    {
                        DIAG_MANAGER_SCENE5.allowBranchBack = true;
                    }
                    
                }

                doOnceTrigger4 = true;
                questionsAnswered++;
            }
        }

        if (progressDialogue)
        {
            // Advances the dialogue only if the branch that started the finished clip asked for
            // it.
            DIAG_MANAGER_SCENE5.ProgressDialogue();

            progressDialogue = false;
        }

        // Clearing these lets the next press be handled again in Update.
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = false;

        doOnceTrigger1 = false;
        doOnceTrigger2 = false;
        doOnceTrigger3 = false;

        VideoManager.Instance.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

    
    public void OptionA()
    {
        OptionASelected = true;
        OptionBSelected = false;
        OptionCSelected = false;

        // Selecting one option clears the other two, so only one option branch in Update can
        // match.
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
