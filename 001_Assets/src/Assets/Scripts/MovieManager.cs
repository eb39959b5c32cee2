/*
 * Drives the full-screen video for the main room scene. Awake installs this scene's SceneQueue as
 * the shared VideoManager queue, and clips are then picked from it by index, based on
 * ActivityManager.ActivityCounter and the Prepare, Launch and Play methods. Clip chaining rests on
 * videoClipIndex and VideoPlayer1_endReached: PlayPrepared opens a clip and subscribes the
 * handler, and when that clip finishes the handler opens Queue[videoClipIndex] and unsubscribes
 * itself. A Prepare call that only sets the index therefore decides what follows the current clip.
 * Update runs the per-frame timers and input, and StopLiveView picks a random idle clip once an
 * activity ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Resources2DDL;
using UnityEngine;

using InControl;

using DrabeLia.Input;
using DrabeLia.Video;

public class MovieManager : MonoBehaviour
{
    public GameObject LifeScreen;
    public GameObject LifeScreen2;
    public GameObject LifeScreen3;

    public ActivityManager ACTIVITY_MANAGER;
    public MemoryScreenManager MEMORY_MANAGER;
    public TimeManager TIME_MANAGER;
    public TimeDisplayManager TIME_DISPLAY_MANAGER;

    public Concentrate_miniGame CONCENTRATE_MANAGER;

        public GameObject ControlPanel;
        public GameObject Screen;
        public GameObject ScreenCover; //Included to cover up Live Memory background until in position
        public GameObject ActivityMenu;
        public GameObject blackOverlay;
        public GameObject RoomBG;
        public Button ExitButton;
        public Text CharacterDialogue;
        public GameObject ReadingMinigame;
        public GameObject CrosswordGame;
        public GameObject DexterityGame;
        bool ConcentrateFail;

		/// <summary>
		/// Static, so it is shared by every MovieManager and readable from other classes; Start
		/// resets it to false.
		/// </summary>
		public static bool stressExceedTrigger = false;
        float timer = 30f;
        float timer2 = 5f;
    /// <summary>
    /// Index into the shared queue of the clip VideoPlayer1_endReached opens when the current clip
    /// finishes; the Prepare and Play methods set it ahead of time.
    /// </summary>
    public int videoClipIndex;
    float videoClipLength;
    bool clipReady;
    bool allowVideo;
    bool ReadMovieHasPlayed;
    /// <summary>
    /// Set on the non-looped play path and by several Prepare methods; while it is true, Update
    /// keeps clipReady raised.
    /// </summary>
    bool nonLooped;
    bool ActivityOverTrigger2;
    public bool playMovie;
    public bool moviePlaying;
    public bool ReadMoviePlaying;
    bool SkipStatScreen;

    bool ReadingStarted;

    bool PickedUpDadCard;
    bool TheoPickedUpCard;

    bool AllowNextClick;


    //Trigger priorities
    public static bool movieTrigger = false;
    /// <summary>
    /// movieTrigger above and this flag are static and are reset to false in Start and
    /// StopLiveView; PlayActivity skips its counter 14, 16 and 17 clips while movieTrigger is true.
    /// </summary>
    public static bool movieTrigger2 = false;
    public static bool PlayTrigger = true;

    bool isTiming;

    bool screenAdjust;
    public bool foodLoop;

    /// <summary>
    /// Seconds left in the activity countdown; it is reset to 30 when an activity ends and set to
    /// 22 by PlayActivity for counters 3, 7 and 13.
    /// </summary>
    float activityTimer;
    bool isActivityTiming;


    /// <summary>
    /// Short 0.2 second timer that Update runs after a Prepare method raises ischangeTiming.
    /// </summary>
    float changeTimer;
    bool ischangeTiming;

    public int random;
    public int randomLive;

    /// <summary>
    /// Guards the 22 second start in PlayActivity; nothing in this class clears it, so it takes
    /// effect once per object.
    /// </summary>
    bool activityTimerTrigger;

    public GameObject ScreenItems;
    private Animator ScreenItemsAni;

    private Animator RoomBG_Ani;

		/// <summary>
		/// Clip ids for this scene, installed into VideoManager in Awake; every Queue[n] lookup
		/// below reads this array, so its order must match the indices used in the methods.
		/// </summary>
		[Header("Video Queue")]
		public string[] SceneQueue;

		VideoManager _VideoManager;

		/// <summary>
		/// Only Awake clears this, so the counter 14 food clip plays at most once per scene load.
		/// </summary>
		bool _ChrissyBroughFood;

		private void Awake ()
		{
		    TIME_MANAGER = TimeManager.Instance;
		    _VideoManager = VideoManager.Instance;
		    // Wipes the entries of whatever array VideoManager held before, then points it at
		    // SceneQueue; this must happen before Start, which opens Queue[0].
		    Array.Clear(_VideoManager.Queue, 0, _VideoManager.Queue.Length);
		    _VideoManager.Queue = SceneQueue;

            _ChrissyBroughFood = false;
        }

        public void OnDestroy()
        {
            // Removes the end handler so the shared VideoManager stops calling back into this
            // destroyed object.
            _VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
        }

        void Start ()
    {
        ScreenItemsAni = ScreenItems.GetComponent<Animator>();
			
        RoomBG_Ani = RoomBG.GetComponent<Animator>();

        GetComponent<AudioSource>().Play();

        stressExceedTrigger = false;

			activityTimer = 30f;
			timer = 30f;
        movieTrigger = false;
        movieTrigger2 = false;

        TheoPickedUpCard = false;

        foodLoop = false;

        playMovie = true;

        // Counter 17 skips the opening clip here; PlayActivity opens Queue[19] for that counter
        // instead.
        if (ActivityManager.ActivityCounter != 17)
        {
            _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[0], true, true);
            //We attach a delegate to flesh out logic
            _VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
        }
			
    }
		
        public void Update()
    {
		    if (isActivityTiming)
		    {
		        activityTimer -= Time.deltaTime;
		        // For counters 3 and 13, a stress refill is requested while at least 12 seconds
		        // remain; from PlayActivity's 22 second start that covers about the first 10
		        // seconds, and from the default 30 about the first 18.
		        if (ActivityManager.ActivityCounter == 3 || ActivityManager.ActivityCounter == 13)
		        {
		            if (activityTimer >= 12f)
		            {
		                StressManager.RefillStress = true;
		            }

		        }
		    }

		    // Raises clipReady whenever a non-looped clip has been started; DoForAllVideos and
		    // DoForAllVideos_NonLooped clear it again.
		    if (!clipReady && nonLooped)
            {
                clipReady = true;
            }

            if (ischangeTiming)
            {
                changeTimer += Time.deltaTime;

                // After 0.2 seconds the flag is cleared and the timer zeroed, ready for the next
                // Prepare call.
                if (changeTimer >= 0.2f)
                {
                    ischangeTiming = false;
                    changeTimer = 0f;
                }
            }

            //Timer that fades to main interface after video has finished
            if (isTiming)
			    {
				    timer2 -= Time.deltaTime;

				    // When timer2 reaches zero, this restores the control panel, room background,
				    // activity menu and clock; ActivityOverTrigger2 is set inside, so the block
				    // runs at most once while that flag stays true.
				    if (timer2 <= 0f && !ActivityOverTrigger2 && !SkipStatScreen) //Assuming this isn't a reading video
				    {
						ACTIVITY_MANAGER.PlayMovie = false;
						isActivityTiming = false;
					    activityTimer = 30f;
                      ControlPanel.SetActive(true);
                      RoomBG_Ani.SetTrigger("Normal");
						PlayTrigger = true;
					    TIME_MANAGER.UpdateTime();
					    TIME_DISPLAY_MANAGER.UpdateTimeDisplay();
                    ActivityOverTrigger2 = true;

                    ActivityMenu.SetActive(true);

                        //Don't appear if asleep
                        if (!TimeManager.Sleeping)
                            ScreenItemsAni.SetTrigger("Appear");

					    isTiming = false;
				    }

			    }

				if (AllowNextClick)
				{
					// Return, a left click or the Submit input each dismiss the overlay and the
					// dialogue; AllowNextClick is cleared so one press counts only once.
					if (UnityEngine.Input.GetKeyDown (KeyCode.Return) || UnityEngine.Input.GetMouseButtonDown (0) || HS_InputSystem.Submit.WasPressed) 
					{
						blackOverlay.SetActive (false);
						CharacterDialogue.text = "";
						AllowNextClick = false;
						timer = 1f;
					}
				}
        }

    /// <summary>
    /// Chooses the clip from ActivityManager.ActivityCounter. For the simple activities
    /// videoClipIndex equals the queue index being played, so VideoPlayer1_endReached reopens the
    /// same clip when it ends: counter 6 plays Queue[6], then reopens Queue[6].
    /// </summary>
    public void PlayActivity() //Works whether interruption or not
    {
            isActivityTiming = true;

		    //Playing reading
		    if (ActivityManager.ActivityCounter == 2)
            {
			    videoClipIndex = 1;
			    DoForAllVideos(_VideoManager.Queue [1]);
			    ReadingStarted = true;
            }

            //Playing crossword
            if (ActivityManager.ActivityCounter == 6)
            {
                videoClipIndex = 6;
                DoForAllVideos(_VideoManager.Queue[6]);
            }

            //Playing exercise
            if (ActivityManager.ActivityCounter == 7)
            {
                videoClipIndex = 8;
                DoForAllVideos(_VideoManager.Queue[8]);
            }


            //Playing Sudoku
            if (ActivityManager.ActivityCounter == 8)
            {
                videoClipIndex = 9;
                DoForAllVideos(_VideoManager.Queue[9]);
            }

            //Playing painting
            if (ActivityManager.ActivityCounter == 10)
            {
                videoClipIndex = 20;
                DoForAllVideos(_VideoManager.Queue[20]);
            }

            //Playing Dad Card
            if (ActivityManager.ActivityCounter == 16)
            {
                videoClipIndex = 10;
                DoForAllVideos(_VideoManager.Queue[10]);
            }

            //Control video playback on finish of activity
            if (ReadingStarted && !ActivityManager.ActivityInProgress && ActivityManager.ActivityComplete)
            {
                // Runs after the branches above, so for counter 2 it replaces the Queue[1] just
                // opened with Queue[3] and sets index 3. The counter 6 branch opens Queue[6] again
                // but sets index 7, so Queue[7] follows it. ReadingStarted is only set by the
                // counter 2 branch.
                if (ActivityManager.ActivityCounter == 2) {
				        _VideoManager.FullScreenVideo.Stop();
				        _VideoManager.FullScreenVideo.Open (_VideoManager.Queue [3], true, false);
                    videoClipIndex = 3;
				    }
                if (ActivityManager.ActivityCounter == 6)
                {
				        _VideoManager.FullScreenVideo.Stop();
				        _VideoManager.FullScreenVideo.Open (_VideoManager.Queue [6], true, false);
                    videoClipIndex = 7;
				    }

                ConcentrateFail = true;
			}

            if (ActivityManager.ActivityCounter == 3 || ActivityManager.ActivityCounter == 13)
            {
                if (!activityTimerTrigger)
                {
					// The flag is shared with the counter 7 branch below and nothing here clears
					// it, so only the first of counters 3, 13 or 7 to be reached gets the 22
					// second start.
					activityTimer = 22f;
                    activityTimerTrigger = true;
                }
            }

		    if (ActivityManager.ActivityCounter == 7)
		    {
			    if (!activityTimerTrigger)
			    {
				    activityTimer = 22f;
				    activityTimerTrigger = true;
			    }
		    }

		    //Chrissy brought food curve
		    if (ActivityManager.ActivityCounter == 14 && !_ChrissyBroughFood && !movieTrigger)
            {
			    // Goes through the non-looped path with Queue[17], and foodLoop makes StopLiveView
			    // keep the food state.
			    _ChrissyBroughFood = true;

			    DoForAllVideos_NonLooped (_VideoManager.Queue[17]);

			    PickedUpDadCard = true; //Sets us off on a whole new curve
				ischangeTiming = true;
                foodLoop = true;
            }

            //Theo gives DadCard curve
            if (ActivityManager.ActivityCounter == 16 && !movieTrigger)
            { 
				// The counter 16 branch above has already played Queue[10] through PlayPrepared;
				// this stops it and reopens it with the three-argument Open.
				_VideoManager.FullScreenVideo.Stop();
				_VideoManager.FullScreenVideo.Open(_VideoManager.Queue[10], true, true);

                PickedUpDadCard = true;
				ischangeTiming = true;
            }

            if (ActivityManager.ActivityCounter == 17)
            {
                if (!movieTrigger)
                {
					_VideoManager.FullScreenVideo.Stop();
					_VideoManager.FullScreenVideo.Open(_VideoManager.Queue[19], true, false);
                    PickedUpDadCard = true;
					ischangeTiming = true;
                }

				// The activity is cancelled for counter 17 whether or not the clip was opened.
				ActivityManager.Instance.CancelActivity ();
            }


		    
        }

    /// <summary>
    /// Ends an activity early: it resets the countdown, restores the menus, lets StopLiveView
    /// choose the next idle clip and cancels the activity in ActivityManager.
    /// </summary>
    public void EndActivity() //For manual interruption
    {

        isTiming = false;
		isActivityTiming = false;
		activityTimer = 30f;
        
        ControlPanel.SetActive(true);
		StopLiveView ();

        nonLooped = false;
        allowVideo = false;

       
        PlayTrigger = true;
        TIME_MANAGER.UpdateTime();
        TIME_DISPLAY_MANAGER.UpdateTimeDisplay();
        ActivityOverTrigger2 = true;

        ActivityMenu.SetActive(true);
        ActivityManager.Instance.CancelActivity();

        //Don't appear if asleep
        if (!TimeManager.Sleeping && TimeManager.timeCounter != 21 && TimeManager.timeCounter != 22 && TimeManager.timeCounter != 23)
            ScreenItemsAni.SetTrigger("Appear");

    }

    public void PrepareNap()
    {
		    // Index 0 makes Queue[0] the clip that follows the nap.
		    videoClipIndex = 0;
    }
		
	 public void PrepareReading()
    {
        // screenAdjust stops the 0.4 unit shift from stacking on repeat calls; nothing here moves
        // the screen back.
        if (screenAdjust == false)
        {
            LifeScreen.transform.Translate(0.4f, 0f, 0f);
            screenAdjust = true;
        }

        nonLooped = false;
    }

    public void PrepareCrossword()
    {
			_VideoManager.FullScreenVideo.Open(_VideoManager.Queue[6], true, true);
    }

    public void PrepareExcercise()
    {
			_VideoManager.FullScreenVideo.Open(_VideoManager.Queue[8], true, true);
    }

    public void PrepareSudoku()
    {
			_VideoManager.FullScreenVideo.Open(_VideoManager.Queue[9], true, true);
    }

    public void PrepareBedLoop()
    {
        ischangeTiming = true;
        nonLooped = false;
    }

    public void PrepareDadCard()
    {
		    // Passes clips 11, 12 and 13, then 2, to the VideoManager queue; PlayDadCard later
		    // starts that queue.
		    _VideoManager.AddToQueue(new string[]{_VideoManager.Queue[11], _VideoManager.Queue[12], _VideoManager.Queue[13], _VideoManager.Queue[2]});
        videoClipIndex = 12;
        nonLooped = true;
        gameObject.transform.Translate(0f, 0.35f, 0f);
    }

    public void PrepareWorkCard()
    {
			_VideoManager.FullScreenVideo.Stop();
		    // Same pattern as PrepareDadCard, with clips 14 to 16 and then 2; PlayWorkCard starts
		    // it.
		    _VideoManager.AddToQueue(new string[]{_VideoManager.Queue[14], _VideoManager.Queue[15], _VideoManager.Queue[16], _VideoManager.Queue[2]});
		    ischangeTiming = true;
            videoClipIndex = 15;
            nonLooped = true;
    }

    public void PrepareWakeUp()
    {
			// Queue[19] starts now, and index 20 makes Queue[20] follow it.
			PlayPrepared(_VideoManager.Queue[19]);

			videoClipIndex = 20;
			nonLooped = true;
    }


    public void PrepareFood()
    {
        ischangeTiming = true;
        videoClipIndex = 18;
        nonLooped = true;
    }

    public void PrepareFoodLoop()
    {
			_VideoManager.FullScreenVideo.Stop();
        ischangeTiming = true;
        nonLooped = false;
    }

    public void PrepareSketch()
    {
        ischangeTiming = true;
        videoClipIndex = 10;
        nonLooped = false;
    }

    public void PrepareHandStretch()
    {
        _VideoManager.FullScreenVideo.Pause();
        // Pauses the current clip; PlayHandStretch later opens Queue[21], and with this index
        // Queue[22] follows it.
        videoClipIndex = 22;
        nonLooped = true;
    }


    public void LaunchNap() //Works whether interruption or not
    {
			// Integer Random.Range excludes its upper bound, so this is 4 or 5 and the nap clip is
			// Queue[4] or Queue[5]; index 0 returns to Queue[0] afterwards.
			random = UnityEngine.Random.Range (4, 6);

			PlayPrepared(_VideoManager.Queue[random]);
			videoClipIndex = 0;
    }

    public void LaunchReading()
    {
			_VideoManager.FullScreenVideo.Open(_VideoManager.Queue[1], true, true);
    }

    public void PlayBedLoop()
    {
        _VideoManager.FullScreenVideo.Stop();
			_VideoManager.FullScreenVideo.Open(_VideoManager.Queue[2], true, true);
		
        nonLooped = false;
    }

		 public void PlayDadCard()
		{
			// Starts the queue that PrepareDadCard filled; when the player reports a finish, the
			// handler opens Queue[12].
			_VideoManager.StartVideoQueue(VideoManager.Instance.FullScreenVideo);
			
			videoClipIndex = 12;
			_VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
			nonLooped = true;
		}

		public void PlayWorkCard()
		{
			_VideoManager.StartVideoQueue(VideoManager.Instance.FullScreenVideo);
			videoClipIndex = 15;
			_VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
			nonLooped = true;
		}

		public void LaunchWakeUp()
    {
			DoForAllVideos_NonLooped(_VideoManager.Queue[20]);
			
			videoClipIndex = 20;
    }

		public void PlayFood()
    {
			DoForAllVideos_NonLooped(_VideoManager.Queue[17]);
			DoForAllVideos_NonLooped(_VideoManager.Queue[17]);
			videoClipIndex = 18;
    }

		public void PlayFoodLoop()
    {
			DoForAllVideos(_VideoManager.Queue[18]);
			nonLooped = false;
    }
		
		public void PlaySketch()
		{
			DoForAllVideos(_VideoManager.Queue [10]);
			
			videoClipIndex = 10;
		}

		public void PlayHandStretch()
    {
			DoForAllVideos_NonLooped(_VideoManager.Queue [21]);
			
        nonLooped = true;
    }

    public void DoForAllVideos(string videoId)
    {

        // Looped path: nonLooped and clipReady end up false, so Update leaves clipReady down until
        // a non-looped clip starts.
        nonLooped = false;

			//This plays everything we need with the queue
			PlayPrepared(videoId);
        clipReady = false;
    }

    public void DoForAllVideos_NonLooped(string videoId)
    {
        // Non-looped path: the flags are set before the clip opens, so Update sees nonLooped on
        // its next frame and raises clipReady.
        nonLooped = true;
        clipReady = false;
        allowVideo = true;
			PlayPrepared(videoId);
    }

		public void PlayPrepared(string videoId)
    {
			// Every clip started here gets one end handler; this uses the two-argument Open, while
			// the handler uses the three-argument form.
			_VideoManager.FullScreenVideo.Open (videoId, true);

			//We attach a delegate to flesh out logic
			_VideoManager.FullScreenVideo.OnFinish += VideoPlayer1_endReached;
    }

		
		//The delegate passes the video player in, removing the need for
		//lambda code inside
		public void VideoPlayer1_endReached(VideoSourceComponent videoPlayer)
		{
			// Ignores the passed player and uses the shared one. Unsubscribing after the open
			// means each subscription yields exactly one follow-on clip, which has no handler
			// unless another method adds one.
			_VideoManager.FullScreenVideo.Open (_VideoManager.Queue [videoClipIndex], true, true);

			_VideoManager.FullScreenVideo.OnFinish -= VideoPlayer1_endReached;
		}

		public void StopLiveView()
		{
            // Integer ranges exclude the upper bound: 1 to 4 at first, 1 to 5 once a day has
            // passed, and 1 to 6 after scene 6, with the last check winning. On day zero, before
            // scene 6, the food and sketch idles can't be chosen.
            randomLive = UnityEngine.Random.Range(1, 5);
        if (TimeManager.DaysPassedStat >= 1)
            randomLive = UnityEngine.Random.Range(1, 6);

        if (StatManager.Scene6Played)
            randomLive = UnityEngine.Random.Range(1, 7);

        // && binds tighter than ||, so 1 and 2 always give the bed loop, while 3 gives it only
        // once the work card has been viewed and otherwise picks the work card below; the ranges
        // above never produce 0.
        if (!foodLoop)
            {
                
                //Sleep
                if (randomLive == 0 || randomLive == 1 || randomLive == 2 || randomLive == 3 && CharacterDialogueManager.WorkGetWellCardViewed == true)
                {
                    PrepareBedLoop();
                }

                //Stretch
                if (randomLive == 4)
                {
                    PrepareHandStretch();
                }

                //Food
                if (randomLive == 5)
                {
                    PrepareFood();
                }

                //Sketch
                if (randomLive == 6)
                {
                    PrepareSketch();
                }

                //Work getwell card
                if (randomLive == 3 && CharacterDialogueManager.WorkGetWellCardViewed == false)
                {
                    PrepareWorkCard();
                }
            }
            else //So he just goes back to food
            {
                foodLoop = true;
            }

			//Live Memory Menu
			    if (videoClipIndex != 0)
                {
				    // Reads the index just set by the chosen Prepare method: PrepareFood sets 18,
				    // so Queue[0] opens and the activity counter resets to 0. PrepareBedLoop
				    // leaves the index unchanged.
				    _VideoManager.FullScreenVideo.Open(_VideoManager.Queue[0], true, true);
                    nonLooped = false;

                ActivityManager.ActivityCounter = 0;
                }
			
            PlayTrigger = false;

			
				isTiming = false;

				timer = 30f;
	        movieTrigger = false;
	        movieTrigger2 = false;
		    TheoPickedUpCard = false;

		    PlayTrigger = true;
		    allowVideo = false;
		}
}
