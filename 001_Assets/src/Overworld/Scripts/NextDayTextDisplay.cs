using UnityEngine;
using UnityEngine.UI;
using Resources2DDL;


/// <summary>
/// Has only an empty Start, so it adds no behaviour.
/// </summary>
public class NextDayTextDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
}
