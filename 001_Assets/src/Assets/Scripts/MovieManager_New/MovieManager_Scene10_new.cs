/*
 * Plays this scene's full-screen video queue and hands control to the dialogue manager when a clip
 * ends. Awake installs SceneQueue on the shared VideoManager, opens entry 0 with subtitles and
 * hooks the finish event. After OptionC, Update switches once to entry 2. The finish handler
 * advances the dialogue only on its first run and unhooks itself, and _CurrentVideo lets subtitles
 * restart when the language changes.
 */
using System;
using UnityEngine;
using UnityEngine.Video;
using DrabeLia;
using DrabeLia.Localization;
using DrabeLia.Video;

public class MovieManager_Scene10_new : MonoBehaviour { 
	public GameObject LifeScreen; public GameObject LifeScreen2; bool pause; bool loop; bool progressDialogue; bool reachedHalfway; bool allowNextVideo;
	bool OptionCSelected; bool DialogueLoopPlaying; bool BranchPlayed;
	private bool playMovie1;
	private int videoClipIndex; 
	private float videoClipLength; 
	private bool clipReady;
    public DialogueManager_Scene10 DIAG_MANAGER_SCENE10;
	[Space(10)] [Header("Video Queue")] public string[] SceneQueue;
	private VideoManager _VideoManager;
	private string _CurrentVideo;

	void Awake () { 
		LocalizationSystem.OnLanguageChanged += RefreshLanguage;

		_VideoManager = VideoManager.Instance;
		// Empties the entries of whatever array the manager held before this scene's array
		// replaces the reference.
		System.Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
		_VideoManager.Queue = SceneQueue;
		
		pause = false; PauseHub.fmvPause = false; videoClipIndex = 1; 
		_VideoManager.FullScreenVideo.Open(_VideoManager.Queue[0], true);
		WI_HUD.Instance.StartSubtitles(_VideoManager.Queue[0]);
		_CurrentVideo = _VideoManager.Queue[0];
		
		progressDialogue = true; 
		_VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
	}
	
	public void OnDestroy () {
		LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
		_VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
	}
	
	void Update () {
		// videoClipIndex starts at 1, so a selected option C plays Queue[2] once; setting it to 3
		// stops a repeat on later frames.
		if(OptionCSelected && videoClipIndex == 1 ) {if(videoClipIndex == 1) {
					videoClipIndex = 3; DoForAllVideos(_VideoManager.Queue[2]);}}
	}

	public void RefreshLanguage(string languageId)
	{
		WI_HUD.Instance.StartSubtitles(_CurrentVideo);
	}
	
	public void DoForAllVideos(string videoid) { PlayPrepared(videoid);}

	public void PlayPrepared(string videoid){
		_VideoManager.FullScreenVideo.Open(videoid, true);
		WI_HUD.Instance.StartSubtitles(videoid);
		_CurrentVideo = videoid;
		_VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
	}
	
	public void VideoPlayer1_endReached(VideoSourceComponent thisVideoPlayer4) {
		// progressDialogue is set only in Awake, so only the first finished clip advances the
		// dialogue.
		OptionCSelected = false; if(progressDialogue) {DIAG_MANAGER_SCENE10.ProgressDialogue(); progressDialogue = false;}
		_VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
	}
	
	public void OptionC () { OptionCSelected = true; }
}
