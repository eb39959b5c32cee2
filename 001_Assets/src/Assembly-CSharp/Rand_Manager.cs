using UnityEngine;

// Token: 0x020000F3 RID: 243
public class Rand_Manager : MonoBehaviour
{
	// Token: 0x06000984 RID: 2436 RVA: 0x00037092 File Offset: 0x00035292
	private void Start()
	{
		// This only switches the plants on. When R&D is not fixed, the plants keep whatever state
		// the scene gives them.
		if (RennovationManager.RandDFixed)
		{
			this.Plants.SetActive(true);
		}
	}

	// Token: 0x040008C3 RID: 2243
	public GameObject Plants;
}
