/*
 * Runs the first scene's full-screen video sequence, choosing clips from flags that the dialogue
 * manager raises and from the three option buttons. Update polls those flags every frame, opens
 * the matching queue entry through DoForAllVideos and stores in videoClipIndex the entry that
 * should follow it. When a clip ends, the finish handler opens SceneQueue[videoClipIndex],
 * restarts subtitles, advances the dialogue once if asked and removes its own subscription. After
 * Awake, SceneQueue and the manager's Queue refer to the same array, so an index means the same in
 * both.
 */
using UnityEngine;
using UnityEngine.Video;
using DrabeLia;
using DrabeLia.Localization;
using DrabeLia.UI;
using DrabeLia.Video;

public class MovieManager_Scene1_new : MonoBehaviour {
    int MovieNumber; public GameObject LifeScreen; public GameObject LifeScreen2; bool pause; bool loop; bool doOnceTrigger0; bool doOnceTrigger1; bool doOnceTrigger2; bool doOnceTrigger3; bool doOnceTrigger4; bool doOnceTrigger5; bool doOnceTrigger6; bool progressDialogue; bool reachedHalfway; bool allowNextVideo; public static bool publicUnpause; bool Choice1HasPlayed; bool choice1Trigger; bool OptionASelected; bool OptionBSelected; bool OptionCSelected; bool DialogueisLoopingPlaying; bool BranchPlayed;
    private float timer; private bool isTiming = false; private int videoClipIndex; private float videoClipLength; private bool clipReady; private VideoManager _VideoManager;
	public DialogueManager_Scene1 DIAG_MANAGER_ALT;
	[Space(10)] [Header("Video Queue")] public string[] SceneQueue;
	private string _CurrentVideo;
	
	
    void Awake () { 
        LocalizationSystem.OnLanguageChanged += RefreshLanguage;
        
        _VideoManager = VideoManager.Instance;
        _VideoManager.ClearQueue(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
        _VideoManager.Queue = SceneQueue;

        // The first clip and the finish hook are set up only when the stat manager reports scene
        // 1; otherwise nothing plays until a dialogue flag arrives in Update.
        if(StatManager.SceneNumber == 1) {
            pause = false; PauseHub.fmvPause = false; videoClipIndex = 1; 
            _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[0], true);
	        WI_HUD.Instance.StartSubtitles(_VideoManager.Queue[0]);
	        _CurrentVideo = _VideoManager.Queue[0];
	        
	        progressDialogue = true; 
	        _VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
        } 
    } 

    public void OnDestroy()
    {
        LocalizationSystem.OnLanguageChanged -= RefreshLanguage;
        _VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

    void Update 

() {
        if(!clipReady){clipReady = true;}

        // Each dialogue flag is cleared after use, so its clip starts once. Here Queue[3] plays,
        // and index 4 makes Queue[4] its follow-up; 4 is also the state that options A and B test
        // for.
        if(DIAG_MANAGER_ALT.playMovie_ChrissySmallMiracle) {DoForAllVideos(_VideoManager.Queue[3]); videoClipIndex = 4; loop = true; progressDialogue = true; DIAG_MANAGER_ALT.playMovie_ChrissySmallMiracle = false;} 
        
        // Example: after the flag above the index is 4, so option A plays Queue[11] and sets 18,
        // making SceneQueue[18] play when it ends; doOnceTrigger3 then blocks this block until an
        // option button re-arms it.
        if(OptionASelected && !doOnceTrigger3) {
             if(videoClipIndex == 4) {videoClipIndex = 18; DoForAllVideos(_VideoManager.Queue[11]);}
            if(videoClipIndex == 6) {videoClipIndex = 17; DoForAllVideos(_VideoManager.Queue[16]);}
            progressDialogue = true; doOnceTrigger3 = true;
        }
        if(OptionBSelected && !doOnceTrigger3) {
             if(videoClipIndex == 4) {videoClipIndex = 10; loop = true; DoForAllVideos(_VideoManager.Queue[12]);} 
            if(videoClipIndex == 6) {videoClipIndex = 17; loop = true; DoForAllVideos(_VideoManager.Queue[16]);}
            progressDialogue = true; doOnceTrigger3 = true;
        }
        // Option C acts only if one of these dialogue flags is already set; the press is consumed
        // either way, because doOnceTrigger3 is set at the end.
        if(OptionCSelected && !doOnceTrigger3) {
			if(DIAG_MANAGER_ALT.playMovie_ChrissyEntersRoom)  {DoForAllVideos(_VideoManager.Queue[2]); videoClipIndex = 7; loop = true; progressDialogue = true; DIAG_MANAGER_ALT.playMovie_ChrissyEntersRoom = false;}
            
            if(DIAG_MANAGER_ALT.playMovie_ChrissyBruntOfImpact)  {DoForAllVideos(_VideoManager.Queue[13]); videoClipIndex = 9; loop = true; progressDialogue = true; DIAG_MANAGER_ALT.playMovie_ChrissyBruntOfImpact = false;}
            
            progressDialogue = true; doOnceTrigger3 = true;
        } 
            
        if(DIAG_MANAGER_ALT.playMovie_ChrissyHeadachesConfusion)    {DoForAllVideos(_VideoManager.Queue[14]);  videoClipIndex = 8; loop = true; progressDialogue = true; DIAG_MANAGER_ALT.playMovie_ChrissyHeadachesConfusion = false;}
        // Index 6 is the state in which options A and B switch to Queue[16].
        if(DIAG_MANAGER_ALT.playMovie_December19)                   {DoForAllVideos(_VideoManager.Queue[15]);  videoClipIndex = 6; loop = true; progressDialogue = true; DIAG_MANAGER_ALT.playMovie_December19 = false;}
    }
    
    public void RefreshLanguage(string languageId)
    {
	    WI_HUD.Instance.StartSubtitles(_CurrentVideo);
    }

    public void DoForAllVideos(string videoid) {
        PlayPrepared(videoid);
        clipReady = false;
        doOnceTrigger4 = false;
    }
    
    public void PlayPrepared(string videoId){
	    _VideoManager.FullScreenVideo.Open(videoId, true);
	    WI_HUD.Instance.StartSubtitles(videoId);
	    _CurrentVideo = videoId;
	    // Every PlayPrepared call adds one finish subscription, and each run of the finish handler
	    // removes one.
	    _VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
    }

    public void VideoPlayer1_endReached(VideoSourceComponent thisVideoPlayer4) {
        Debug.LogFormat("End Frame of video reached, starting next video");
        _VideoManager.FullScreenVideo.Open(SceneQueue[videoClipIndex], true, true);
        WI_HUD.Instance.StartSubtitles(SceneQueue[videoClipIndex]);
        // Option C's flag is left set; doOnceTrigger3 keeps its block from rerunning until OptionC
        // is called again.
        OptionASelected = false; OptionBSelected = false;
        if(progressDialogue) {DIAG_MANAGER_ALT.ProgressDialogue(); progressDialogue = false;}
	    _VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
    }

	public void OptionA () { OptionASelected = true; doOnceTrigger3 = false;} public void OptionB () { OptionBSelected = true; doOnceTrigger3 = false;} public void OptionC () { OptionCSelected = true; doOnceTrigger3 = false;}
}
