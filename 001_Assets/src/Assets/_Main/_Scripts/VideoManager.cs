using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DrabeLia.Video;

/// <summary>
/// <para>
/// For the purpose of Seldavik, this class servers as a video manager mainly to be used to play video sequence.
/// </para>
/// </summary>
/// 
public class VideoManager : MonoBehaviour
{
	public LevelID ID;
	[Header("Video")]
	public VideoTexture FullScreenVideo;
	[Header("Subtitle Panel")]
	public GameObject Subtitles;

	[HideInInspector]
	public string[] Queue;

	List<string> _VideoQueue = new List<string>();
	bool _VideoQueueLoop = false;

	public static VideoManager Instance { get; private set; }

	/// <summary>
	/// The first instance wins. A later duplicate destroys its whole GameObject.
	/// </summary>
	void Awake()
	{
		// If there is an instance, and it's not me, delete myself.
		if (Instance != null)
		{
			Destroy(this.gameObject);
			return;
		}
		Instance = this;
	}

	/// <summary>
	/// <para>Used to play video sequenece from the get go depending on the Level / Scene</para>
	/// </summary>
	void Start()
	{
		if (Instance)
		{
			switch (ID)
			{
				case LevelID.SplashScreen:
					PlayVideoQueue();
					break;
				case LevelID.MainMenu:
					FullScreenVideo.Open("Menu matched", true, true);
					break;
                case LevelID.TaskScreen:
					FullScreenVideo.Open("NervesLoop2",true,true);
					break;
				case LevelID.ControlMainStory:
					break;
			}
		}
	}

	/// <summary>
	/// This goes through Instance, so calling it on any VideoManager acts on the surviving one.
	/// </summary>
	public void Pause()
	{
		Instance.FullScreenVideo.Pause();
	}

	public void Play()
	{
		Instance.FullScreenVideo.Resume();
	}

	/// <summary>
	/// <para>Used to play video sequenece that is placed within the queue. Every video placed in the
	/// queue will be played accociated with the subtitles.</para>
	/// </summary>
	/// 
	public void PlayVideoQueue()
	{
		switch (ID)
		{
			case LevelID.SplashScreen:
				// WI-Splash plays first, then Seldavik-Splash, each started when the previous one
				// finishes.
				_VideoQueue.Add("WI-Splash");
				_VideoQueue.Add("Seldavik-Splash");
                StartVideoQueue(FullScreenVideo);
                break;
			case LevelID.ControlMainStory:
				// This only fills the queue. Nothing plays until StartVideoQueue runs.
				AddToQueue(Queue);
				break;
			default:
				FullScreenVideo.Stop();
                break;
		}
	}

	/// <summary>
	/// <para>Used to add / set a new video queue for lvs controller screen</para>
	/// <para>NOTE: 'MUST' have the entry in the videodata</para>
	/// </summary>
	/// 
	public void AddToQueue(string[] list)
	{
		if (Instance)
		{

			// The list replaces the queue rather than being appended to it.
			_VideoQueue.Clear();
			for (int i = 0; i < list.Length; i++)
			{
				_VideoQueue.Add(list[i]);
			}
		}
		else
			Debug.LogError("[VideoManager] No Instance of the VideoManger");
	}

	public void ClearQueue(string[] queue, int index, int length)
	{
		// For a string array this sets the range to null. It throws if index plus length runs past
		// the end.
		System.Array.Clear(queue, index, length);
	}

	/// <summary>
	/// <para>Used recursivly to start a queue of videos</para>
	/// </summary>
	/// 
	public void StartVideoQueue(VideoSourceComponent video)
	{
		// Unsubscribing first keeps at most one handler attached, so each finish starts exactly
		// one next video. The parameter only matches the OnFinish signature.
		FullScreenVideo.OnFinish -= StartVideoQueue;

		// An empty queue ends the chain, because the handler is already detached.
		if (_VideoQueue.Count > 0)
		{
			// Get the videoID and then remove it from the queue
			string videoID = _VideoQueue[0];
			_VideoQueue.RemoveAt(0);

			// Subscribe to the video finish event so it plays the next one.
			FullScreenVideo.OnFinish += StartVideoQueue;

			//Output which video should currently be played. 
			Debug.LogFormat("[VideoManager] Current video ID: {0}", videoID);

			//Always stop the video first. 
			FullScreenVideo.Stop();
			FullScreenVideo.Open(videoID, true, false);

            if(videoID == "Seldavik-Splash")
            {
                // Frontend music starts together with the second splash video.
                WI_HUD.Instance.FrontendMusic.Play();
            }

			//Used to loop the last video over and over.
			if (_VideoQueueLoop == true)
			{
				_VideoQueue.Insert(0, videoID);
			}
		}
	}
}
