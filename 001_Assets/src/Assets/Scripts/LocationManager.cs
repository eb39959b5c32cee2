/*
 * Tracks the player's current area by active scene name. It stores a localization id in static
 * LocationText, a door number in static LastDoorLeft, and per-instance area flags. Start and
 * OnLevelWasLoaded map scene names onto these values. OnEnable subscribes OnLevelFinishedLoading
 * to sceneLoaded to keep the static InOverworld and InStoryScene current, and OnDisable removes
 * it. AllLocationOff clears the area flags, and InTedsRoom uses it before marking Teds Room.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class LocationManager : MonoBehaviour {

	//Locations
	static public bool InOverworld = false;

	//Control Hub
	public bool InControlRoom = false;
	/// <summary>
	/// Static, so it survives scene loads; LoadGame reads it to choose between the story scene and
	/// the hub scene.
	/// </summary>
	static public bool InStoryScene = false;
	/// <summary>
	/// Static; when true it forces LastDoorLeft to 23, because its check comes after every other
	/// door assignment in OnLevelWasLoaded.
	/// </summary>
	static public bool FastTravelControlRoom = false;

	//Server Room
	public bool InServerRoom = false;

	//HR Office
	public bool InHR = false;

	//Upper Cortex
	public bool InUpperCortex = false;

	//Friendly Positive Bar
	public bool InBar = false;

	//Main Office
	public bool InMainOfficeFromRight = false;
	public bool InMainOfficeFromLeft = false;

	//Atrium
	public bool InAtriumFromRightHem = false;
	public bool InAtriumFromLeftHem = false;
	public bool InLowerAtriumFromLeft = false;
	public bool InLowerAtriumFromRight = false;
	public bool InLeftHemBottomFromLowerAtrium = false;

	//Lower Cortex
	public bool InLowerCortex = false;

	//Left Hemisphere Top
	public bool InLeftHemisphereTop = false;
	public bool InLeftHemisphereTopFromMainOffice = false;

	//Left Hemisphere Bottom
	public bool InLeftHemisphereBottom = false;
	public bool InLeftHemisphereBottomFromTedsRoom = false;
	public bool InLeftHemisphereBottomFromStaffRoom = false;

	//Right Hemishpere Top
	public bool InRightHemisphereTop = false;

	//Right Hemishere Bottom
	public bool InRightHemisphereBottom = false;
	//ImaginArium
	public bool InImaginarium = false;
	public bool InRightHemTopFromServerRoom = false;
	public bool InRightHemisphereTopFromMainOffice = false;
	public bool InRightHemisphereTopFromToilet = false;
	public bool GoneUpstairs = false;
	public bool InTheosRoom = false;
	public bool InTeddysRoom = false;
	public bool InRightHemisphereBottomFromTeddysRoom = false;
	public bool InRightHemisphereBottomFromImaginarium = false;

	//Dream Theatre
	public bool InDreamTheatre = false;
	public bool InAtriumFromDreamTheatre = false;

	//Staff Room
	public bool InStaffRoom = false;

	//Toilets
	public bool InToiletRight = false;
	public bool InToiletLeft = false;



	//Location Output text
	static public string LocationText;
	//Used position the player  when they re-appear after a door scene
	static public int LastDoorLeft;


	// Use this for initialization
	void Start () {

		// Any scene not named here leaves LocationText and LastDoorLeft as the previous scene set
		// them.
		if (SceneManager.GetActiveScene().name == "5_ControlRoomHub" || SceneManager.GetActiveScene().name == "5_ControlMainStory2") 
		{
			InControlRoom = true;
			LocationText = "Location_Cortex" ;

			// The hub and the story scene share the Location_Cortex id, so only InStoryScene tells
			// them apart for LoadGame.
			if (SceneManager.GetActiveScene ().name == "5_ControlMainStory2") {
				InStoryScene = true;
			} else {
				InStoryScene = false;
			}
		}

		if (SceneManager.GetActiveScene().name == "5_TedsRoom" || SceneManager.GetActiveScene().name == "3_Chapter0")
		{
			InTheosRoom = true;
			LocationText = "Location_TedsRoom";
			LastDoorLeft = 4;
		}

		if (SceneManager.GetActiveScene().name == "LeftHemisphereBottom")
		{
			InTheosRoom = false;
			LocationText = "Location_LowerLeft";
			LastDoorLeft = 4;
		}

		if (SceneManager.GetActiveScene().name == "5_ReverieBar")
		{
		InBar = true;
		LocationText = "Location_Bar";
		LastDoorLeft = 21;
		}
		
		if (SceneManager.GetActiveScene().name == "5_DreamTheatre")
		{
			InDreamTheatre = true;
			LocationText = "Location_DreamTheatre";
			LastDoorLeft = 30;
		}
	}
	/// <summary>
	/// Subscribing here means every scene load while this is enabled reaches
	/// OnLevelFinishedLoading; InStoryScene is also set at once for the scene already active.
	/// </summary>
	private void OnEnable()
	{
		SceneManager.sceneLoaded += OnLevelFinishedLoading;

		if (SceneManager.GetActiveScene().name == "5_ControlMainStory2")
		{
			{
				InStoryScene = true;
			}
				
		} else
		{
			InStoryScene = false;
		}
	}

    /// <summary>
    /// Without this, sceneLoaded would keep calling this instance after it is disabled or
    /// destroyed.
    /// </summary>
    private void OnDisable()
    {
		SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}

    /// <summary>
    /// Reads the active scene rather than the scene argument, so with additive loads the flags
    /// follow the active scene. InOverworld is true only for the six 6_ scenes and 5_RandD.
    /// </summary>
    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
		if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom"
			|| SceneManager.GetActiveScene().name == "6_LeftHemisphereTop"
			|| SceneManager.GetActiveScene().name == "6_Atrium"
			|| SceneManager.GetActiveScene().name == "6_Bridge"
			|| SceneManager.GetActiveScene().name == "6_RightHemisphereBottom"
			|| SceneManager.GetActiveScene().name == "6_RightHemisphereTop"
			|| SceneManager.GetActiveScene().name == "5_RandD") {

			InOverworld = true;

		} else {

			InOverworld = false;

		}


		if (SceneManager.GetActiveScene().name == "5_ControlMainStory2") {
			InStoryScene = true;
		} else {
			InStoryScene = false;
		}

    }

    /// <summary>
    /// Runs a fixed chain of checks in which later ones overwrite earlier ones. For example, in
    /// 6_LeftHemisphereTop LastDoorLeft becomes 6 and later 28. It then keeps 28 unless InBar,
    /// InTheosRoom, InRightHemisphereBottomFromTeddysRoom or FastTravelControlRoom changes it
    /// further down.
    /// </summary>
    private void OnLevelWasLoaded()
	
    {


        if (SceneManager.GetActiveScene().name == "5_TedsRoom" || SceneManager.GetActiveScene().name == "3_Chapter0")
		{
			InTheosRoom = true;
			LocationText = "Location_TedsRoom";
			LastDoorLeft = 4;
		}

		if (SceneManager.GetActiveScene().name == "5_ControlRoomHub")
		{
			InControlRoom = true;
			LocationText = "Location_Cortex";

		}
		if (SceneManager.GetActiveScene().name == "5_ControlMainStory")
		{
			InControlRoom = true;
			LocationText = "Location_Story";
		}


	
		if (SceneManager.GetActiveScene().name == "5_ReverieBar")
		{
			InBar = true;
			LocationText = "Location_Bar";
			LastDoorLeft = 21;
		}


		if (SceneManager.GetActiveScene().name == "5_DreamTheatre")
		{
			InDreamTheatre = true;
			LocationText = "Location_DreamTheatre";
			LastDoorLeft = 30;
		}

		if (SceneManager.GetActiveScene().name == "5_StaffRoom")
		{
			InStaffRoom = true;
			LocationText = "Location_StaffRoom";
			LastDoorLeft = 31;
		}

		if (SceneManager.GetActiveScene().name == "5_HR_Office")
		{
				InHR = true;
				LocationText = "Location_HR";
				LastDoorLeft = 5;
		}

		if (SceneManager.GetActiveScene().name == "5_MemoryBank")
		{
			InServerRoom = true;
			LocationText = "Location_MemoryBank";
			LastDoorLeft = 3;
		}

		if (SceneManager.GetActiveScene().name == "5_Imaginarium")
		{
			InImaginarium = true;
			LocationText = "Location_Imaginarium";
			LastDoorLeft = 34;
		}

		// No door number is set for this scene, so LastDoorLeft keeps its earlier value unless a
		// later check assigns one.
		if (SceneManager.GetActiveScene().name == "5_TeddysRoom")
		{
			InTeddysRoom = true;
			LocationText = "Location_TeddysRoom";

		}

		if (SceneManager.GetActiveScene().name == "6_Bridge")
		{
			LocationText = "Location_Bridge";
		}

		if (SceneManager.GetActiveScene().name == "6_LeftHemisphereTop")
		{
			LastDoorLeft = 6;
			LocationText = "Location_LeftHemi";
		}


		if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom")
		{
			LastDoorLeft = 7;
			LocationText = "Location_LivingQuarters";

		}

		// This class never sets these From flags to true; it only clears them in AllLocationOff.
		// When one is true, it overrides the door chosen from the scene name above.
		if (InLeftHemisphereBottomFromTedsRoom == true)
		{
			LastDoorLeft = 17;
		} 

		if (InLeftHemBottomFromLowerAtrium == true)
		{
			LastDoorLeft = 16;
		}

		if (InLeftHemisphereBottomFromStaffRoom == true)
		{
			LastDoorLeft = 31;
		} 
			
		

		if (SceneManager.GetActiveScene().name == "6_RightHemisphereBottom")
		{
			LocationText = "Location_RightHemi";
		}





		// If this object outlives a scene load, an area flag set earlier stays true until
		// AllLocationOff runs and keeps overriding the door number here.
		if (InControlRoom == true)
		{
			LastDoorLeft = 2;
		} 
		if (InHR == true)
		{
			LastDoorLeft = 5;
		} 
		if (InServerRoom == true)
		{
			LastDoorLeft = 3;
		} 
			
		if (SceneManager.GetActiveScene().name == "5_RandD")
		{
			LastDoorLeft = 25;
			LocationText = "Location_RnD";
		}

		if (InMainOfficeFromLeft == true)
		{
			LastDoorLeft = 26;
		} 

		if (InRightHemisphereTopFromMainOffice == true)
		{
			LastDoorLeft = 27;
		}

		if (SceneManager.GetActiveScene().name == "6_LeftHemisphereTop")
		{
			LastDoorLeft = 28;
			LocationText = "Location_LeftHemi";
		}



		if (SceneManager.GetActiveScene().name == "5_Restroom")
		{
				LocationText = "Location_Restrooms";

		}

		if (InBar == true)
		{
			LastDoorLeft = 21;
		} 

		// This check comes after InBar, so if both flags are true the door ends as 4, not 21.
		if (InTheosRoom == true)
		{
			LastDoorLeft = 4;
		} 

		if (InRightHemisphereBottomFromTeddysRoom == true)
		{
			LastDoorLeft = 20;
		}
		// The Dream Theatre return door of 30 applies only while the active scene is the atrium.
		if (SceneManager.GetActiveScene().name == "6_Atrium")
		{
			LocationText = "Location_Atrium";
			if (InAtriumFromDreamTheatre == true)
			{
				LastDoorLeft = 30;
			} 
		}

		if (FastTravelControlRoom == true)
		{
			LastDoorLeft = 23;
		}

		// This changes only the displayed name. Random.Range with ints excludes the upper bound,
		// so newRand is 1, 2 or 3 and exactly one drunk id is chosen.
		if (StatManager.TedDrunk == true)
		{
			int newRand = Random.Range (1, 4);

			if (newRand == 1)
			{
				LocationText = "Location_Drunk1";
			}
			if (newRand == 2)
			{
				LocationText = "Location_Drunk2";
			}
			if (newRand == 3)
			{
				LocationText = "Location_Drunk3";
			}
		}
	}
		
	//Goes to special case alert overwrite
	public void InTedsRoom ()
	{
		// Clearing first removes stale flags, including fast travel, so a later OnLevelWasLoaded
		// pass reaches the InTheosRoom check and applies door 4 in most scenes.
		AllLocationOff ();
		InTheosRoom = true;
		LocationText = "Location_TedsRoom";
		LastDoorLeft = 4;
	}
	/// <summary>
	/// Resets every instance area flag and the static FastTravelControlRoom. InOverworld,
	/// InStoryScene, LocationText and LastDoorLeft are left unchanged.
	/// </summary>
	public void AllLocationOff () 
		{
		FastTravelControlRoom = false;
		InControlRoom= false;
		InServerRoom= false;
		InHR= false;
		InUpperCortex= false;
		InBar= false;
		InMainOfficeFromRight= false;
		InMainOfficeFromLeft= false;
		InAtriumFromRightHem= false;
		InAtriumFromLeftHem= false;
		InLowerAtriumFromLeft= false;
		InLowerAtriumFromRight= false;
		InLeftHemBottomFromLowerAtrium = false;
		InLowerCortex= false;
		InLeftHemisphereTop= false;
		InLeftHemisphereTopFromMainOffice= false;
		InLeftHemisphereBottom= false;
		InLeftHemisphereBottomFromTedsRoom= false;
		InLeftHemisphereBottomFromStaffRoom= false;
		InRightHemisphereTop = false;
		InRightHemisphereBottom= false;
		InRightHemTopFromServerRoom= false;
		InRightHemisphereTopFromMainOffice= false;
		InRightHemisphereTopFromToilet= false;
		GoneUpstairs= false;
		InTheosRoom = false;
		InTeddysRoom = false;
		InImaginarium= false;
		InRightHemisphereBottomFromTeddysRoom= false;
		InRightHemisphereBottomFromImaginarium= false;
		InDreamTheatre= false;
		InAtriumFromDreamTheatre= false;
		InStaffRoom= false;
		InToiletRight = false;
		InToiletLeft = false;
	}
}
