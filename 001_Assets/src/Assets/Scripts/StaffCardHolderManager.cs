/*
 * Clears StoreManager's static staffNextTrigger flag whenever Unlock is called.
 */
using UnityEngine;

public class StaffCardHolderManager : MonoBehaviour {

	public void Unlock () {
		StoreManager.staffNextTrigger = false;
	}
}
