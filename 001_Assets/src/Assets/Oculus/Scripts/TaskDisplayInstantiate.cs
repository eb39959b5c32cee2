/*
 * Toggles the task screen from keyboard or controller input and ramps a blur material while the
 * screen is open. Each frame it also switches Ted's overworld walking scripts off or on, and
 * resets time scale and blur while the screen is closed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using InControl;

public class TaskDisplayInstantiate : MonoBehaviour
{

	public GameObject TaskScreenPrefab;

	private bool taskScreenActive;

	public Shader BlurShader;
	public Material BlurMat;

	private bool isBlurTiming;
	private float blurTimer;

	private bool blurTrigger;
	private bool blurTrigger2;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		// T, Tab or the Restore input flips the toggle. Input is ignored while a menu is open or
		// TaskManager locks the task screen.
		if (Input.GetKeyDown ("t") || Input.GetKeyDown (KeyCode.Tab) || HS_InputSystem.Restore.WasPressed) {

			if (WI_HUD.Instance.MenuActive == false && TaskManager.lockTaskScreen == false) {
				
				taskScreenActive = !taskScreenActive;

				// Flipping to closed instantiates TaskScreenPrefab and plays the Cancel sound;
				// flipping to open plays the TaskScreen sound.
				if (taskScreenActive == false) {
					
					Instantiate (TaskScreenPrefab);

					GameObject SFX_cancel = GameObject.Find ("Cancel");		
					AudioSource cancelSFX = SFX_cancel.GetComponent<AudioSource> ();
					cancelSFX.Play ();

				}

				if (taskScreenActive == true) {

					GameObject SFX_TaskScreen = GameObject.Find ("TaskScreen");
					AudioSource taskScreenSFX = SFX_TaskScreen.GetComponent<AudioSource> ();
					taskScreenSFX.Play ();

				}

			}

		}

		// Checked every frame, so Ted's walking and overworld scripts stay disabled for as long as
		// the screen is open.
		if (taskScreenActive == true) {
			
			isBlurTiming = true;

			if (LocationManager.InOverworld == true) {
				GameObject tedSpine = GameObject.Find ("Ted_Spine");
				TedWalking tedWalkingScript = tedSpine.GetComponent<TedWalking> ();
				OverworldManager overworldManScript = tedSpine.GetComponent<OverworldManager> ();

				tedWalkingScript.enabled = false;
				overworldManScript.enabled = false;
			}
		}

		// While the screen is closed and no menu is open, every frame forces time scale to 1, sets
		// blur size to 4 and rewinds the blur timer to 0, ready for the next open.
		if (taskScreenActive == false && WI_HUD.Instance.MenuActive == false) {
			
			Time.timeScale = 1;

			blurTimer = 0f;
			blurTrigger = true;

			BlurMat.SetFloat ("_Size", 4f);

			// Ted's scripts are re-enabled in every scene except these, which needs a Ted_Spine
			// object to exist there.
			if (SceneManager.GetActiveScene().name != "5_ControlRoomHub" && 
			    SceneManager.GetActiveScene().name != "3_Chapter0" &&
			    SceneManager.GetActiveScene().name != "5_HR_Office" &&
			    SceneManager.GetActiveScene().name != "5_TedsRoom" && 
			    SceneManager.GetActiveScene().name != "5_MemoryBank" &&
			    SceneManager.GetActiveScene().name != "5_TeddysRoom" &&
			    SceneManager.GetActiveScene().name != "5_ReverieBar") {
				GameObject tedSpine = GameObject.Find ("Ted_Spine");
				TedWalking tedWalkingScript = tedSpine.GetComponent<TedWalking> ();
				OverworldManager overworldManScript = tedSpine.GetComponent<OverworldManager> ();

				tedWalkingScript.enabled = true;
				overworldManScript.enabled = true;
			}
		}

		// Blur size grows at 1.6 per second from 0, so one second after opening it is 1.6.
		if (isBlurTiming == true && blurTrigger == true) {

			blurTimer += Time.deltaTime;

			BlurMat.SetFloat ("_Size", blurTimer * 1.6f);
		}

		// At 2 seconds the ramp stops at about 3.2 and holds until the screen closes.
		if (blurTimer >= 2f) {
			
			blurTrigger = false;
			isBlurTiming = false;
		}

	}
}
