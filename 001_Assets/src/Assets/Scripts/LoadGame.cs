/*
 * Restores a save and, after three seconds, loads the scene that fits the restored location. Load
 * starts the save-loading coroutine, shows the black fade, hides the main menu and arms the timer.
 * Update polls that timer and then picks the scene from LocationManager's static LocationText and
 * InStoryScene.
 */
using UnityEngine;
using DrabeLia.Core;
using DrabeLia.UI;

public class LoadGame : MonoBehaviour {

	private float StartGameTimer;
	private bool _Once = true;
	private bool isTiming;

	public GameObject BlackFade;
	private Animator FadeAni;



	// Use this for initialization
	void Start () {

		StartGameTimer = 0f;
	}
	
	// Update is called once per frame
	void Update () {

		if (isTiming) {
			StartGameTimer += Time.deltaTime;



			// The delay lets the load coroutine run for some frames before the location fields are
			// read.
			if (StartGameTimer >= 3f)
			{
				if (_Once == true) {

					// Any other id, including a null LocationText, falls through to Teds Room.
					if (LocationManager.LocationText == "Location_Cortex")
					{

						if (LocationManager.InStoryScene == true)
						{
							_Once = false;
							HS_SceneManager.Instance.LoadScene("5_ControlMainStory2");
							isTiming = false;
						}
						else
						{
							_Once = false;
							HS_SceneManager.Instance.LoadScene("5_ControlRoomHub");
							isTiming = false;
						}
					}
					else
					{
						_Once = false;
						Debug.Log("Begin Loading " + "Teds Room");
						HS_SceneManager.Instance.LoadScene("5_TedsRoom");
						isTiming = false;
					}
				} 

			}





		}
	}



	public void Load ()
	{
		StartCoroutine (SaveLoad.saveload.Load ());

		Debug.Log ("Loading Game");
		_Once = true;
		isTiming = true;
		BlackFade.SetActive (true);
		StartCoroutine (WI_HUD.Instance.HideMainMenu (false));

	}


}
