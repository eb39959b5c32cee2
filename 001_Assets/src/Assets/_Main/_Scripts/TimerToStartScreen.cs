/*
 * Counts seconds since the scene started and, once the threshold for the active scene's name
 * passes, asks the HS_SceneManager singleton to load the next scene. The _Once flag lets only one
 * load happen per instance even though Update keeps running every frame.
 */
using UnityEngine;
using DrabeLia.Core;
using DrabeLia.Achievements;
using UnityEngine.SceneManagement;

public class TimerToStartScreen : MonoBehaviour
{

	float timer;
	public GameObject OverworldTheme;
	public GameObject FadeToBlack;
	Animator fadeAni;
	bool _Once;
	
	void Awake()
	{
		_Once = true;
	}
	// Use this for initialization
	void Start ()
	{
		if (SceneManager.GetActiveScene().name == "0_SeldavikLogo")
		{
			// The fade Animator is only fetched in the logo scene, matching the only branch that
			// uses it.
			fadeAni = FadeToBlack.GetComponent<Animator> ();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		
		//LEAVE SELDAVIK LOGO
		if (timer >= 16) //fade out the logo screen
		{
			if (SceneManager.GetActiveScene().name == "0_SeldavikLogo")
			{
				// The FadeOut trigger is set every frame from 16 seconds on, one second before the
				// load at 17.
				fadeAni.SetTrigger ("FadeOut");
			}
		}
		
		if (timer >= 17)
		{
			if (SceneManager.GetActiveScene().name == "0_SeldavikLogo" && _Once) 
			{
				_Once = false;
				DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("1_MainMenu");
			}
		}
		
		
		//LEAVE SAVE INFO SCREEN
		if (timer >= 8)
		{
			if (SceneManager.GetActiveScene().name == "2_SaveInfoScreen" && _Once) 
			{
				_Once = false;
				DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_TedsRoom");
			}
		}




		//LOAD 5_TedsRoom
		if (timer >= 10) 
		{
			if (SceneManager.GetActiveScene().name == "4_ChapterScreen"  && _Once) 
			{
				_Once = false;
				// Chapter 4 returns to TedsRoom; any other chapter goes to ControlMainStory2.
				if (StatManager.ChapterNumber == 4)
				{
					DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_TedsRoom");
				} else {
					DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_ControlMainStory2");
				}
			}
		}



		//LOAD Chapter 2 
		if (timer >= 10) 
		{
			if (SceneManager.GetActiveScene().name == "TitleCredit"  && _Once) 
			{
				_Once = false;
				// Only chapters 1 to 3 pick a scene here; any other chapter clears _Once without
				// loading, so this instance stays in TitleCredit.
				if (StatManager.ChapterNumber == 1)
				{
					DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_ControlMainStory2");
				}
				if (StatManager.ChapterNumber == 2)
				{
					DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_ControlRoomHub");
				}
				if (StatManager.ChapterNumber == 3)
				{
					DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_ControlRoomHub");
				}
			}
		}
		
		//LEAVE New Day Screen
		if (timer >= 7) 
		{
			if (SceneManager.GetActiveScene().name == "7_NewDayTransition" && _Once)
			{
				_Once = false;
				DrabeLia.Core.MonoSingleton<HS_SceneManager>.Instance.LoadScene("5_TedsRoom");
			}
		}
	}
}
