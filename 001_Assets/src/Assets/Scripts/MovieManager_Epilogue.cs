/*
 * Plays the epilogue video. Awake installs SceneQueue as the shared VideoManager queue and opens
 * Queue[0] with subtitles. When that clip finishes, VideoPlayer1_endReached opens the follow-on
 * clip, restarts its subtitles, advances the epilogue dialogue if requested and unsubscribes
 * itself. PlayPrepared can start another clip with the same single follow-on. RefreshLanguage
 * restarts subtitles for the last id passed through Awake or PlayPrepared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Resources2DDL;
using UnityEngine;
using DrabeLia.Localization;
using DrabeLia.Input;
using DrabeLia.Video;

public class MovieManager_Epilogue : MonoBehaviour
{
	public GameObject LifeScreen;
	public GameObject LifeScreen2;
	
    bool pause;
    bool progressDialogue;

    bool DialogueLoopPlaying;

    bool doOnceTrigger1;
    bool movie1Trigger;

    int videoClipIndex;
    float videoClipLength;
		bool clipReady;
    
    public DialogueManager_Epilogue DIAG_MANAGER_EPILOGUE;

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

        pause = false;
        PauseHub.fmvPause = false;

        // Nothing here changes videoClipIndex, so the follow-on clip is always Queue[1].
        videoClipIndex = 1;
			_VideoManager.FullScreenVideo.Open (_VideoManager.Queue [0], true);
        WI_HUD.Instance.StartSubtitles(_VideoManager.Queue[0]);
        _CurrentVideo = _VideoManager.Queue[0];

			// The first end handler call consumes this flag, so the dialogue advances only once.
			progressDialogue = true;

			_VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
    }

    public void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
        _VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

    public void RefreshLanguage(string languageId)
    {
        WI_HUD.Instance.StartSubtitles(_CurrentVideo);
    }

    public void DoForAllVideos(string videoid)
    {
			PlayPrepared (videoid);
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

    public void VideoPlayer1_endReached(VideoSourceComponent thisVideoPlayer2)
    {
			_VideoManager.FullScreenVideo.Open(SceneQueue[videoClipIndex], true, true);
        WI_HUD.Instance.StartSubtitles(SceneQueue[videoClipIndex]);
            
        if (progressDialogue)
        {
            DIAG_MANAGER_EPILOGUE.ProgressDialogue();
            progressDialogue = false;
        }

			_VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }
}
