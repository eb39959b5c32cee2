/*
 * At Start, finds the object named LocationManager and copies the static LocationText into the
 * localized text's id.
 */
using UnityEngine;
using DrabeLia.UI;

public class LocationDisplay : MonoBehaviour {

	public LocalizedText LocationTxt;
	public LocationManager LOCATION_MANAGER;

	// Use this for initialization
	void Start () {
		
		GameObject newText = GameObject.Find("LocationManager");
		LOCATION_MANAGER = newText.GetComponent <LocationManager> ();

		LocationTxt.LocalizationId = LocationManager.LocationText;


	}
	

}
