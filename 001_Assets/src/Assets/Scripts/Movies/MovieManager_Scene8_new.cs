/*
 * Runs a branching full-screen video scene. Awake gives SceneQueue to the shared VideoManager and
 * opens entry 1. The UI calls OptionA, OptionB or OptionC, and Update turns the chosen flag into
 * one branch clip picked by videoClipIndex. When a branch clip finishes, VideoPlayer1_endReached
 * opens the clip at videoClipIndex and may advance DialogueManager_Scene8. That handler is added
 * in Awake and in each PlayPrepared and removed after it runs, so the clip it opens does not call
 * it again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;
using Spine.Unity;
using DrabeLia.Video;
using DrabeLia.Core;
using DrabeLia.Localization;

public class MovieManager_Scene8_new : MonoBehaviour
{    
    private bool pause;

    private bool progressDialogue;

    private bool loop;

    private int questionsAnswered;

    /// <summary>
    /// At index 12 this tells the two picks apart: the first pick plays Queue[13] and sets it to 2,
    /// and the second plays Queue[14] or Queue[15] and resets it to 0.
    /// </summary>
    private int choiceJunction;

    private bool OptionASelected;
    private bool OptionBSelected;
    private bool OptionCSelected;

    private bool DialogueLoopPlaying;
    private bool BranchPlayed;
    
    private bool doOnceTrigger1;
    private bool doOnceTrigger2;
    private bool doOnceTrigger3;
    private bool doOnceTrigger4;
    private bool doOnceTrigger5;
    private bool MultipleChoiceTrigger1;
    private bool MultipleChoiceTrigger2;
    private bool MultipleChoiceTrigger3;

    private bool playMovie1;
    public GameObject LifeScreen;
    public GameObject LifeScreen2;

    /// <summary>
    /// This is the index opened when the current branch clip ends, not the index of the clip now
    /// playing; e.g. a pick at 2 plays Queue[4] and sets 5, so SceneQueue[5] opens after it.
    /// </summary>
    private int videoClipIndex; // Used to dictate what video plays next

    private float videoClipLength; // Length of video
    private bool clipReady;

    public DialogueManager_Scene8 DIAG_MANAGER_SCENE8; // Used to link dialogue <-> video

    [Header("Video Queue")]
    public string[] SceneQueue;


    VideoManager _VideoManager;

    /// <summary>
    /// RefreshLanguage restarts subtitles for this id; only Awake and PlayPrepared set it.
    /// </summary>
    string _CurrentVideo;

    void Awake()
    {
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _VideoManager = VideoManager.Instance;

        // The old queue's entries are cleared before the reference is swapped, and after the swap
        // SceneQueue and _VideoManager.Queue are the same array, so both give the same ids.
        System.Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
        _VideoManager.Queue = SceneQueue;

        pause = false;
        PauseHub.fmvPause = false;
        // 2 is the first choice point that Update tests.
        videoClipIndex = 2; // Branches later

        _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[1], true, false);
        WI_HUD.Instance.StartSubtitles(_VideoManager.Queue[1]);

        _CurrentVideo = _VideoManager.Queue[1];

        progressDialogue = true;
        // This handler runs when the opening clip finishes and opens SceneQueue[2], the first
        // point where the player waits to choose.
        _VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
    }

    public void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
        _VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

    // Update is called once per frame

    void Update()
    {
        // doOnceTrigger1 makes one A pick start at most one clip; OptionA() does not reset it,
        // only VideoPlayer1_endReached does.
        if (OptionASelected && !doOnceTrigger1)
        {


            // Testing 5 before 2 keeps a pick at 2 from running on into the 5 step in the same
            // frame: index 2 becomes 5 and plays Queue[4], and the 5 check has already been
            // passed.
            if (videoClipIndex == 5)
            {
                videoClipIndex = 10;

                DoForAllVideos(_VideoManager.Queue[8]);
                progressDialogue = true;

            }

            if(videoClipIndex == 2)
            {
                videoClipIndex = 5;
                DoForAllVideos(_VideoManager.Queue[4]);
                progressDialogue = true;
            }

        

            // The 16 branch runs first and changes the index, so the second index-12 block cannot
            // also fire for the same pick.
            if (videoClipIndex == 12 && choiceJunction == 2)
            {
                videoClipIndex = 16;
                DoForAllVideos(_VideoManager.Queue[14]);
                progressDialogue = true;

                choiceJunction = 0;

            }

            if (videoClipIndex == 12 && choiceJunction != 2)
            {
                videoClipIndex = 12;
                DoForAllVideos(_VideoManager.Queue[13]);
                progressDialogue = true;

                choiceJunction = 2;

            }
            doOnceTrigger1 = true;

        }

        if (OptionBSelected && !doOnceTrigger2)
        {
            


            if (videoClipIndex == 5)
            {
                videoClipIndex = 9;
                DoForAllVideos(_VideoManager.Queue[7]);
                progressDialogue = true;

            }

            if (videoClipIndex == 2)
            {
                videoClipIndex = 5;
                DoForAllVideos(_VideoManager.Queue[4]);
                progressDialogue = true;
            }

            if (videoClipIndex == 12 && choiceJunction == 2)
            {
                videoClipIndex = 16;
                DoForAllVideos(_VideoManager.Queue[15]);
                progressDialogue = true;

                choiceJunction = 0;

            }

            // Only the index is tested here, but the block above has already moved the index to 16
            // when the junction was 2.
            if (videoClipIndex == 12)
            {
                videoClipIndex = 12;
                DoForAllVideos(_VideoManager.Queue[13]);
                progressDialogue = true;

                choiceJunction = 2;

            }
            doOnceTrigger2 = true;
        }


        if (OptionCSelected && !doOnceTrigger3)
        {
            // The dialogue flag is cleared here, so the story clip starts once each time the flag
            // is set, and it moves the scene to the index-12 junction.
            if (DIAG_MANAGER_SCENE8.playMovie_MansfieldTellsStory)
            {
                DoForAllVideos(_VideoManager.Queue[11]);
                videoClipIndex = 12;
                loop = true;
                progressDialogue = true;
                DIAG_MANAGER_SCENE8.playMovie_MansfieldTellsStory = false;
                
            }

            // Testing 17 before 16 keeps a pick at 16 from also playing Queue[19] in the same
            // frame.
            if(videoClipIndex == 17)
            {
                videoClipIndex = 17;
                DoForAllVideos(_VideoManager.Queue[19]);
                progressDialogue = true;
            }

            if (videoClipIndex == 16)
            {
                videoClipIndex = 17;
                DoForAllVideos(_VideoManager.Queue[18]);
                progressDialogue = true;


            }

            doOnceTrigger3 = true;
        }


    }

    public void RefreshLanguage(string languageId)
    {
        WI_HUD.Instance.StartSubtitles(_CurrentVideo);
    }

    public void DoForAllVideos(string videoid)
    {
        PlayPrepared(videoid);
    }
    public void PlayPrepared(string videoid)
    {
        _VideoManager.FullScreenVideo.Open(videoid, true, false);
        WI_HUD.Instance.StartSubtitles(videoid);
        _CurrentVideo = videoid;
        _VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;

    }

    /// <summary>
    /// This opens the waiting clip and advances the dialogue once per branch. It then clears every
    /// option flag and the doOnceTrigger1 to 3 latches so the next pick is handled. Last it removes
    /// itself, so this waiting clip's finish calls nothing.
    /// </summary>
    public void VideoPlayer1_endReached(VideoSourceComponent thisVideoPlayer4)
    {
        _VideoManager.FullScreenVideo.Open(SceneQueue[videoClipIndex], true, true);
        WI_HUD.Instance.StartSubtitles(SceneQueue[videoClipIndex]);

        if (progressDialogue) // Move fresh from movie or branch to player at end of movie
        {
            DIAG_MANAGER_SCENE8.ProgressDialogue();
            progressDialogue = false;
        }

        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = false;

        doOnceTrigger1 = false;
        doOnceTrigger2 = false;
        doOnceTrigger3 = false;
        doOnceTrigger5 = false;
        _VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;

    }
    /// <summary>
    /// The three option methods make one selection exclusive, and each of them resets only
    /// doOnceTrigger3.
    /// </summary>
    public void OptionA()
    {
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
