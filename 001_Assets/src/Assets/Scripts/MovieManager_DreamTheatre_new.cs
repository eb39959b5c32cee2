/*
 * Runs the dream theatre's full-screen video. On an unplayed scene 9 visit it plays a branching
 * conversation whose clips follow the player's A, B and C choices and requests from the scene 9
 * dialogue manager; otherwise it plays one of three random dream clips. OptionA, OptionB and
 * OptionC record a choice, Update turns it into the next clip by queue index and sets
 * videoClipIndex one past it, and VideoPlayer1_endReached opens that follow-on clip. The end
 * handler also updates the dialogue manager's line and branch state, advances the dialogue and
 * clears the choice. Subtitles restart with each clip and again when the language changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Resources2DDL;
using UnityEngine;
using DrabeLia.Localization;
using DrabeLia.Input;
using DrabeLia.Video;

public class MovieManager_DreamTheatre_new : MonoBehaviour
{ 
    bool pause;
    bool progressDialogue;
    bool loop;

    /// <summary>
    /// Counts finished answer clips (indices 5, 7 and 9); once it reaches 3, Option C leads to
    /// Queue[13].
    /// </summary>
    int questionsAnswered;
    int choiceJunction;

	public GameObject ScreenCover; //Included to cover up Live Memory background until in position

	bool scene9;

    bool OptionASelected;
    bool OptionBSelected;
    bool OptionCSelected;

	bool DialogueLoopPlaying;
    bool BranchPlayed;

    /// <summary>
    /// doOnceTrigger1 to 3 stop each option from being handled twice per choice, and the end
    /// handler resets them; doOnceTrigger4 limits the answer bookkeeping to once per DoForAllVideos
    /// call.
    /// </summary>
    bool doOnceTrigger1;
    bool doOnceTrigger2;
    bool doOnceTrigger3;
    bool doOnceTrigger4;

    bool doOnceTrigger5;
    /// <summary>
    /// Each is set once its answer branch has played, so every answer clip is offered at most once
    /// per scene.
    /// </summary>
    bool MultipleChoiceTrigger1;
    bool MultipleChoiceTrigger2;
    bool MultipleChoiceTrigger3;

    /// <summary>
    /// Index into SceneQueue of the clip the end handler opens next; Update sets it one past the
    /// clip it plays.
    /// </summary>
    int videoClipIndex;
    float videoClipLength;
		bool clipReady;

    int randomDream;

    public GameObject DreamTheatreDialogueManager;
    public DialogueManager_Scene9_DreamTheatre DIAG_MANAGER_SCENE9;
    public DialogueManager_DreamTheatre DREAM_DIAG;

    [Space(10)]
    [Header("Video Queue")]
    public string[] SceneQueue;

    VideoManager _VideoManager;

    private string _CurrentVideo;
    void Awake()
    {
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        _VideoManager = VideoManager.Instance;
        Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
        _VideoManager.Queue = SceneQueue;
        
        // Only an unplayed scene 9 visit takes the branching path; DIAG_MANAGER_SCENE9 is looked
        // up here from the object named SCENES.
        if (StatManager.SceneNumber == 9 && !StatManager.Scene9Played)
        {
            Debug.Log("[MovieManager9] Starting Scene 9");

            GameObject Scenesmanager = GameObject.Find("SCENES");
            DIAG_MANAGER_SCENE9 = Scenesmanager.GetComponent<DialogueManager_Scene9_DreamTheatre>();

            pause = false;
            PauseHub.fmvPause = false;
            
            // Index 1 makes Queue[1] follow the opening clip; choosing Option C from there starts
            // Queue[2].
            videoClipIndex = 1;
            _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[0], true);
            WI_HUD.Instance.StartSubtitles(_VideoManager.Queue[0]);
            _CurrentVideo = _VideoManager.Queue[0];

            _VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
            ScreenCover.SetActive(false);

            scene9 = true;

            progressDialogue = true;
        }
        else
        {
            Debug.Log("[MovieManager9] Don't start scene 9");

            // The integer range excludes 4, so this picks one of three dream clips, Queue[23] to
            // Queue[25].
            randomDream = UnityEngine.Random.Range(1, 4);

            if (randomDream == 1)
            {
                _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[23], true, true);
            }
            if (randomDream == 2)
            {
                _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[24], true, true);
            }
            if (randomDream == 3)
            {
                _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[25], true, true);
            }

            ScreenCover.SetActive(false);
            loop = true;

            scene9 = false;
        }
    }

    public void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
        _VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

    void Update()
    {

        // Update runs every frame, so doOnceTrigger1 stops a held choice from replaying; the
        // choice itself stays set until the clip ends, so the end handler can still read it.
        if (OptionASelected == true && doOnceTrigger1 == false) //Option A
        {
            //Dating ends relationship branch
            if (videoClipIndex == 3 || videoClipIndex == 7 || videoClipIndex == 9)
            {
                if (MultipleChoiceTrigger1 == false)
                {
                    videoClipIndex = 5;
                    DoForAllVideos(_VideoManager.Queue [4]);

                    progressDialogue = true;

                    MultipleChoiceTrigger1 = true;
                }
            }

            //Meeting girl at 4AM continues
            if (videoClipIndex == 17)
            {
                // Index 17 comes from the JackContinues1 request below, so at that point A picks
                // Queue[18] and B picks Queue[19].
                videoClipIndex = 20;
                DoForAllVideos(_VideoManager.Queue [18]);

                progressDialogue = true;

            }

            doOnceTrigger1 = true;
        }

        if (OptionBSelected == true && doOnceTrigger2 == false) //Option B
        {
            //Relationship ends
            if (videoClipIndex == 3 || videoClipIndex == 5 || videoClipIndex == 9)
            {
                if (MultipleChoiceTrigger2 == false)
                {
                    videoClipIndex = 7;
                    DoForAllVideos(_VideoManager.Queue [6]);
                    progressDialogue = true;
                    MultipleChoiceTrigger2 = true;
                }
            }

            //Run into girl continues
            if (videoClipIndex == 17)
            {
                videoClipIndex = 20;
                DoForAllVideos(_VideoManager.Queue [19]);

                progressDialogue = true;
            }

            doOnceTrigger2 = true;
        }

        if (OptionCSelected == true && doOnceTrigger3 == false) //Option C
        {
            //Dating
            if (videoClipIndex == 3 || videoClipIndex == 7 || videoClipIndex == 5)
            {
                if (MultipleChoiceTrigger3 == false)
                {
                    videoClipIndex = 9;
                    DoForAllVideos(_VideoManager.Queue [8]);
                    progressDialogue = true;
                    MultipleChoiceTrigger3 = true;
                }
            }

            if (videoClipIndex == 1)
            {
                videoClipIndex = 3;
                DoForAllVideos(_VideoManager.Queue [2]);
                progressDialogue = true;
            }

            // These checks run in order on the updated index. From index 7 with
            // MultipleChoiceTrigger3 unset, the first check plays Queue[8] and sets 9; if
            // questionsAnswered is already 3, this check then replaces it with Queue[13] and index
            // 14 in the same frame.
            if (videoClipIndex == 7 || videoClipIndex == 5 || videoClipIndex == 9)
            {
                if (questionsAnswered == 3)
                {
                    videoClipIndex = 14;
                    DoForAllVideos(_VideoManager.Queue [13]);
                    progressDialogue = true;
                }
            }

            doOnceTrigger3 = true;
        }

        if (scene9)
        {
            // Requests raised by the dialogue manager are acted on and cleared here, so each one
            // plays its clip once.
            if (DIAG_MANAGER_SCENE9.playMovie_JackContinues1 == true)
            {
                DoForAllVideos(_VideoManager.Queue [16]);
                videoClipIndex = 17;
						loop = true;
                progressDialogue = true;

                DIAG_MANAGER_SCENE9.playMovie_JackContinues1 = false;
            }

            if (DIAG_MANAGER_SCENE9.playMovie_JackGoodbye == true)
            {
                DoForAllVideos(_VideoManager.Queue[21]);
                videoClipIndex = 22;
                loop = true;
                progressDialogue = true;

                DIAG_MANAGER_SCENE9.playMovie_JackGoodbye = false;
            }
        }
    }

    public void RefreshLanguage(string languageId)
    {
        WI_HUD.Instance.StartSubtitles(_CurrentVideo);
    }

    //To bring old content into line
    public void DoForAllVideos(string videoid)
    {
        PlayPrepared(videoid);

        // Rearms the answer bookkeeping in the end handler for this clip.
        doOnceTrigger4 = false;
    }

	//Call a preloaded video and distribute again
	//To bring old content into line
	public void PlayPrepared(string videoid)
	{
		_VideoManager.FullScreenVideo.Open(videoid, true);
        WI_HUD.Instance.StartSubtitles(videoid);
        _CurrentVideo = videoid;

        _VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
	}

    public void VideoPlayer1_endReached(VideoSourceComponent thisVideoPlayer4)
    {
			_VideoManager.FullScreenVideo.Open (SceneQueue [videoClipIndex], true, true);
        WI_HUD.Instance.StartSubtitles(SceneQueue[videoClipIndex]);

        if (videoClipIndex == 5 || videoClipIndex == 7 || videoClipIndex == 9)
        {
			if (!doOnceTrigger4)
            {
                if (OptionASelected)
                {
							DIAG_MANAGER_SCENE9.scene9Line = 9; //Next section after Date minigame

                if (questionsAnswered == 2)
                    DIAG_MANAGER_SCENE9.allowBranchBack = true; //Branch back at 3rd question (3)
                }
						
                    if (OptionBSelected)
                    {
							DIAG_MANAGER_SCENE9.scene9Line = 16; //Next section after Fling minigame

						if (questionsAnswered == 2)
							DIAG_MANAGER_SCENE9.allowBranchBack = true; //Branch back at 3rd question (3)
                    }
						
                    if (OptionCSelected)
                    {
							DIAG_MANAGER_SCENE9.scene9Line = 13; //Next section after Relationship minigame

						if (questionsAnswered == 2)
							DIAG_MANAGER_SCENE9.allowBranchBack = true; //Branch back at 3rd question (3)
                    }

                doOnceTrigger4 = true;
                questionsAnswered++;
            }
        }

        if (progressDialogue)
        {
            DIAG_MANAGER_SCENE9.ProgressDialogue();
            progressDialogue = false;
        }

        // Clears the choice and the per-choice guards so the next option call is handled afresh;
        // doOnceTrigger4 stays set until DoForAllVideos runs.
        OptionASelected = false;
        OptionBSelected = false;
        OptionCSelected = false;

        doOnceTrigger1 = false;
        doOnceTrigger2 = false;
        doOnceTrigger3 = false;
        doOnceTrigger5 = false;

			_VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

    public void OptionA()
    { 
        OptionASelected = true;
        OptionBSelected = false;
        OptionCSelected = false;

        // Only doOnceTrigger3 is cleared here; the A and B guards are cleared by the end handler.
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

    public void LeaveDreamTheatre()
    {
        // Outside scene 9, the dream dialogue manager is fetched from DreamTheatreDialogueManager
        // at the moment of leaving.
        if (!scene9)
        {
            DREAM_DIAG = DreamTheatreDialogueManager.GetComponent<DialogueManager_DreamTheatre>();
            DREAM_DIAG.LeaveTheatre();
        }
        else
        {
            DIAG_MANAGER_SCENE9.ExitRoom();
        }
    }
}
