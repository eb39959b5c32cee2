/*
 * Lets any caller hide this component's GameObject by deactivating it through SwitchOff.
 */
using UnityEngine;

public class TurnOff : MonoBehaviour {

	public void SwitchOff () 
	{
		gameObject.SetActive(false);
	}
}
