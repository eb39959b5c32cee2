/*
 * Drives an activity screen with two VideoPlayers. The main player shows the clip chosen for the
 * current ActivityManager.ActivityCounter, and the second player is started with a follow-up clip
 * just before the main one ends. Update works as a per-frame state machine over shared flags and
 * timers: it maps activity numbers to clip indices, prepares and plays clips through
 * DoForAllVideos and PlayPrepared, handles the card-pickup handoff and the stress refill window,
 * and runs a five-second countdown that restores the room UI. Static flags outlive the component,
 * so Start and StopLiveView reset the ones used here.
 */
using System.Collections; using System.Collections.Generic; using UnityEngine; using UnityEngine.Video; using UnityEngine.UI; using DrabeLia.Save; public class MovieManager_old : MonoBehaviour { 
	/// <summary>
	/// timer2 is the five-second countdown that StartTimer2 begins; activityTimer counts down from
	/// 30, or from 22 for some activities, while an activity runs.
	/// </summary>
	public StatIncreaseAnimation STAT_INCREASE_ANIMATION; public ActivityManager ACTIVITY_MANAGER; public MemoryScreenManager MEMORY_MANAGER; public TimeManager TIME_MANAGER; public TimeDisplayManager TIME_DISPLAY_MANAGER; public Concentrate_miniGame CONCENTRATE_MANAGER; public GameObject ControlPanel; public GameObject Screen; public GameObject ScreenCover; public GameObject ActivityMenu; public GameObject LiveSign; public GameObject blackOverlay; public GameObject RoomBG; public Button ExitButton; public Text CharacterDialogue; public GameObject ReadingMinigame; public GameObject CrosswordGame; public GameObject DexterityGame; bool ConcentrateFail = false; public VideoClip[] scene1VideoClips; public VideoPlayer videoPlayer; public VideoPlayer videoPlayer2; private int videoClipIndex; private float videoClipLength; private bool clipReady; private bool ReadMovieHasPlayed; private bool ActivityOverTrigger2; public bool playMovie; public bool moviePlaying; public bool ReadMoviePlaying; private bool SkipStatScreen; private bool ReadingStarted; private bool PickedUpDadCard; private bool TheoPickedUpCard; private bool AllowNextClick; private float timer = 30f; private float timer2 = 5f; private bool isTiming = false; private float activityTimer; private bool isActivityTiming = false; private float changeTimer; private bool ischangeTiming = false; private bool activityTimerTrigger; public GameObject ScreenItems; private Animator ScreenItemsAni; private Animator RoomBG_Ani; public static bool stressExceedTrigger = false; public static bool movieTrigger = false; public static bool movieTrigger2 = false; public static bool PlayTrigger = true; 
	/// <summary>
	/// Managers are found by GameObject name, so these objects must exist when Start runs; if one
	/// is missing, Find returns null and the GetComponent call on it throws.
	/// </summary>
	void Start () { GameObject activityResObject = GameObject.Find ("Activity Results Screen"); STAT_INCREASE_ANIMATION = activityResObject.GetComponent<StatIncreaseAnimation> (); GameObject activityObject = GameObject.Find ("ACTIVITIES"); ACTIVITY_MANAGER = activityObject.GetComponent<ActivityManager> (); GameObject timeObject = GameObject.Find ("TimeManager"); TIME_MANAGER = timeObject.GetComponent<TimeManager> (); GameObject timedisplayObject = GameObject.Find ("TIME DISPLAY"); TIME_DISPLAY_MANAGER = timedisplayObject.GetComponent<TimeDisplayManager> (); ScreenItemsAni = ScreenItems.GetComponent<Animator> (); RoomBG_Ani = RoomBG.GetComponent<Animator> (); GetComponent<AudioSource> ().Play ();
		// Activity 17 keeps the clip the player already has; every other activity starts on
		// looping clip 0.
		stressExceedTrigger = false; activityTimer = 30; timer = 30; movieTrigger = false; movieTrigger2 = false; TheoPickedUpCard = false; if (ActivityManager.ActivityCounter != 17){ videoPlayer.clip = scene1VideoClips[0]; videoPlayer.isLooping = true; }
	} 
	public void Update (){
		
		if(ischangeTiming) {	
			changeTimer+=Time.deltaTime; 				
			// 0.1 s after a card clip is assigned, the pickup flag moves to the follow-up flag
			// that the preload step reads, and movieTrigger is set so the start-activity block
			// stops reassigning the card clip.
			if(changeTimer >= .1f){ 
				if(PickedUpDadCard) { 
					TheoPickedUpCard = true; PickedUpDadCard = false; movieTrigger = true; 
				}
				changeTimer = 0;
				ischangeTiming = false;
			}					
		}

		if(isActivityTiming) {	
			activityTimer-=Time.deltaTime; //Start Timer
			// Example: activities 3 and 13 start this timer at 22, so RefillStress is raised every
			// frame for the first 10 seconds, until the timer drops below 12.
			if(ActivityManager.ActivityCounter == 3 || ActivityManager.ActivityCounter == 13 ){
				if(activityTimer >= 12f) {
					StressManager.RefillStress = true;
				}
			}
		}

		//SetMovieByActivity
		if (ActivityManager.ActivityCounter == 0 || ActivityManager.ActivityCounter == 12 ){
			// This runs every frame, so while the counter is 0 or 12 the main clip stays pinned to
			// looping clip 0.
			videoPlayer.clip = scene1VideoClips[0]; videoClipIndex = 0; videoPlayer.isLooping = true;
		}
		//PlayMovieLogic
		if(playMovie) {
			// playMovie is a one-shot request: the clip for the current activity is chosen and
			// prepared, then the flag is cleared. PlayPrepared turns looping off again when it
			// runs.
			if (ActivityManager.ActivityCounter == 2 ) {videoPlayer.clip = scene1VideoClips[1]; videoClipIndex = 1; videoPlayer.isLooping = true;}
			if (ActivityManager.ActivityCounter == 3 ) {videoPlayer.clip = scene1VideoClips[4]; videoClipIndex = 4;}
			if (ActivityManager.ActivityCounter == 13) {videoPlayer.clip = scene1VideoClips[5]; videoClipIndex = 5;}
			if (ActivityManager.ActivityCounter == 6 ) {videoPlayer.clip = scene1VideoClips[6]; videoClipIndex = 6; videoPlayer.isLooping = true;}
			if (ActivityManager.ActivityCounter == 7 ) {videoPlayer.clip = scene1VideoClips[8]; videoClipIndex = 8; videoPlayer.isLooping = true;}
			if (ActivityManager.ActivityCounter == 8 ) {videoPlayer.clip = scene1VideoClips[9]; videoClipIndex = 9; videoPlayer.isLooping = true;}
			if (ActivityManager.ActivityCounter == 10 ) {videoPlayer.clip = scene1VideoClips[20]; videoClipIndex = 20; videoPlayer.isLooping = true;}
			if (ActivityManager.ActivityCounter == 16 ) {videoPlayer.clip = scene1VideoClips[10]; videoClipIndex = 10; videoPlayer.isLooping = true;}

			//Concentrate Branch
			if (ReadingStarted && !ActivityManager.ActivityInProgress && ActivityManager.ActivityComplete ) { 
				// Once reading has started and the activity has finished, the failure clip (3 or
				// 7) replaces the one chosen above, and ConcentrateFail tells the preload step
				// which follow-up to use.
				if(ActivityManager.ActivityCounter == 2) { videoPlayer.clip = scene1VideoClips[3]; videoClipIndex = 3;}
				if(ActivityManager.ActivityCounter == 6) { videoPlayer.clip = scene1VideoClips[7]; videoClipIndex = 7;}
				ConcentrateFail = true;
			}

			DoForAllVideos ();
			playMovie = false;
		}

		if (videoPlayer.isPlaying) {
			moviePlaying = true;
		}

		//Preload next Video
		if (!clipReady && videoPlayer.time >= videoPlayer.clip.length-.2) 
		{ Debug.Log("vidPlayer2 should be play now!"); 

			// Preload runs once per prepared clip, within 0.2 s of the main clip's end. Example:
			// activity 2 after a failed concentrate gives follow-up 3, and activity 6 gives 6.
			if(ConcentrateFail) 
			{ if(ActivityManager.ActivityCounter == 2) { videoClipIndex = 3;} if(ActivityManager.ActivityCounter == 6) { videoClipIndex = 6;}  ConcentrateFail = false;}
			// movieTrigger2 limits the card follow-up choice to once until Start or StopLiveView
			// clears it; for example, activity 16 maps to 10 and activity 17 to 20.
			if(TheoPickedUpCard && !movieTrigger2) {
				if(ActivityManager.ActivityCounter == 11) {videoClipIndex= 12;}	
				if(ActivityManager.ActivityCounter == 14) {videoClipIndex= 18;}		
				if(ActivityManager.ActivityCounter == 15) {videoClipIndex= 15;}
				if(ActivityManager.ActivityCounter == 16) {videoClipIndex= 10;}
				if(ActivityManager.ActivityCounter == 17) {videoClipIndex = 20;}
				movieTrigger2 = true;
			}
			videoPlayer2.Play(); 		
			videoPlayer2.clip = scene1VideoClips [videoClipIndex];
			videoPlayer2.isLooping = true;
			// Stops the preload from repeating until DoForAllVideos clears the flag for the next
			// clip.
			clipReady = true;
		}
	
		if(isTiming) { timer2-=Time.deltaTime; //Start Timer
			// Five seconds after StartTimer2, the room UI is restored and time is advanced once;
			// ActivityOverTrigger2 stops a repeat until StartTimer2 re-arms it.
			if(timer2 <= 0f && !ActivityOverTrigger2 && !SkipStatScreen ) {
				ACTIVITY_MANAGER.PlayMovie = false;
				isActivityTiming = false;					//Stop timer
				activityTimer = 30;							//Reset timer
				ControlPanel.SetActive (true);
				RoomBG_Ani.SetTrigger("Normal");
				STAT_INCREASE_ANIMATION.playStatMessageAni = false;
				PlayTrigger = true;
				TIME_MANAGER.UpdateTime ();
				TIME_DISPLAY_MANAGER.UpdateTimeDisplay ();
				ActivityOverTrigger2 = true;
				ActivityMenu.SetActive (true);
				if(!TimeManager.Sleeping){ScreenItemsAni.SetTrigger ("Appear");}
				isTiming = false;
			}
		}
		if (AllowNextClick) {
			// Enter or a left click dismisses the overlay and the dialogue text.
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetMouseButtonDown (0)) {
				blackOverlay.SetActive (false);
				CharacterDialogue.text = "";
				AllowNextClick = false;
				timer = 1;
			}
		}
		//Start Activity
		if (ACTIVITY_MANAGER.PlayMovie && PlayTrigger && ActivityManager.ActivityCounter != 10 && ActivityManager.ActivityCounter != 4 ) { 
			isActivityTiming = true;
			if (ActivityManager.ActivityCounter == 2) {ReadingStarted = true;} 
			if (ActivityManager.ActivityCounter == 3 || ActivityManager.ActivityCounter == 13 || ActivityManager.ActivityCounter == 7) { if(!activityTimerTrigger) { activityTimer = 22;  activityTimerTrigger = true;	}}
			// Each card activity assigns its clip and starts the 0.1 s change timer; once that
			// timer sets movieTrigger, these branches stop.
			if (ActivityManager.ActivityCounter == 11 && !movieTrigger) {
				videoPlayer.clip = scene1VideoClips[11]; videoPlayer.isLooping = false; PickedUpDadCard = true; ischangeTiming = true;
			} if (ActivityManager.ActivityCounter == 15 && !movieTrigger) {
				videoPlayer.clip = scene1VideoClips[14]; videoPlayer.isLooping = false; PickedUpDadCard = true; ischangeTiming = true;
			} if (ActivityManager.ActivityCounter == 14 && !movieTrigger) {
				videoPlayer.clip = scene1VideoClips[17]; videoPlayer.isLooping = false; PickedUpDadCard = true; ischangeTiming = true;
			} if (ActivityManager.ActivityCounter == 16 && !movieTrigger) {
				videoPlayer.clip = scene1VideoClips[10]; videoPlayer.isLooping = true; PickedUpDadCard = true; ischangeTiming = true;
			} if (ActivityManager.ActivityCounter == 17 && !movieTrigger) {
				videoPlayer.clip = scene1VideoClips[19]; videoPlayer.isLooping = false; PickedUpDadCard = true; ischangeTiming = true;
			}
		}
		if (ACTIVITY_MANAGER.PlayLiveView && PlayTrigger) {
			// For activity 10 or 0, live view replays the looping main clip every frame, and timer
			// accumulates the elapsed time.
			if(ActivityManager.ActivityCounter == 10 || ActivityManager.ActivityCounter == 0) {
				videoPlayer.isLooping = true;
				videoPlayer.Play();	
				timer += Time.deltaTime; //Start Timer
			}
		}
	}
	
	public void EndActivity() {
		// Performs the same restoration as the countdown in Update, but skips the room animation
		// and also withholds the screen items for time counters 21 to 23.
		isTiming = false; ACTIVITY_MANAGER.PlayMovie = false; isActivityTiming = false; activityTimer = 30; ControlPanel.SetActive (true); STAT_INCREASE_ANIMATION.playStatMessageAni = false; PlayTrigger = true; TIME_MANAGER.UpdateTime (); TIME_DISPLAY_MANAGER.UpdateTimeDisplay (); ActivityOverTrigger2 = true; ActivityMenu.SetActive (true); if(!TimeManager.Sleeping && TimeManager.timeCounter != 21 && TimeManager.timeCounter != 22 && TimeManager.timeCounter != 23){ScreenItemsAni.SetTrigger ("Appear");};
	}
	public void SkipStats() {
		isTiming = false; ACTIVITY_MANAGER.PlayMovie = false; timer = 30f; ControlPanel.SetActive (true); ScreenItemsAni.SetTrigger ("Appear"); STAT_INCREASE_ANIMATION.playStatMessageAni = false; PlayTrigger = true; ActivityOverTrigger2 = true; MEMORY_MANAGER.DisplayMemoryScreen ();
	}
	public void StopLiveView() {
		
		// Returns to the idle clip and counter 0 and clears the card and movie flags, so the card
		// branches can run again.
		videoPlayer.clip = scene1VideoClips [0]; ActivityManager.ActivityCounter = 0; PlayTrigger = false; isTiming = false; timer = 30f; movieTrigger = false; movieTrigger2 = false; TheoPickedUpCard = false; LiveSign.SetActive (false); PlayTrigger = true;
	}
	public void DoForAllVideos (){
		videoPlayer.Prepare ();
		// PlayPrepared runs when preparation completes; clearing clipReady re-arms the preload
		// step for the new clip.
		videoPlayer.prepareCompleted += PlayPrepared;  clipReady = false; 
	}
	public void PlayPrepared(VideoPlayer thisVideoPlayer){
		Debug.Log ("PLAY PREPARED");
		// Stops the follow-up player before the newly prepared main clip starts.
		videoPlayer2.Stop();
		videoPlayer.Play ();
		videoPlayer.isLooping = false;
	}
	public void StartTimer2() {
		 // Starts the five-second countdown in Update and re-arms its once-only flag.
		 isTiming = true; timer2 = 5f; ActivityOverTrigger2 = false;
	}
}
