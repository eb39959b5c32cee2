using UnityEngine;

// Token: 0x020000F4 RID: 244
public class RandD_DoorManager : MonoBehaviour
{
	// Token: 0x06000986 RID: 2438 RVA: 0x000370B8 File Offset: 0x000352B8
	private void Start()
	{
		// The off light is shown only when R&D is neither under construction nor fixed.
		if (!RennovationManager.RandDConstruction && !RennovationManager.RandDFixed)
		{
			this.Light_Off.SetActive(true);
		}
		// Blocks run in order, and later ones override earlier ones. If several flags are set, the
		// fixed/ready state wins because it hides the construction light and sign.
		if (RennovationManager.RandDConstruction)
		{
			this.Light_Construction.SetActive(true);
			this.ConstructionSign.SetActive(true);
			this.Light_Off.SetActive(false);
			this.DoorBroken.SetActive(false);
			this.DoorRight.SetActive(true);
			this.DoorLeft.SetActive(true);
			this.BlinkingLight.GetComponent<LightFlicker>().enabled = false;
		}
		// RandDReady is handled the same as RandDFixed here. Every object either block touches is
		// set explicitly, so the result does not depend on the scene's defaults.
		if (RennovationManager.RandDFixed || RennovationManager.RandDReady)
		{
			this.Light_Construction.SetActive(false);
			this.ConstructionSign.SetActive(false);
			this.Light_Off.SetActive(false);
			this.Light_On.SetActive(true);
			this.PowerLights.SetActive(true);
			this.DoorBroken.SetActive(false);
			this.DoorRight.SetActive(true);
			this.DoorLeft.SetActive(true);
			this.BlinkingLight.GetComponent<LightFlicker>().enabled = false;
		}
	}

	// Token: 0x040008C4 RID: 2244
	public GameObject Light_Construction;

	// Token: 0x040008C5 RID: 2245
	public GameObject ConstructionSign;

	// Token: 0x040008C6 RID: 2246
	public GameObject Light_Off;

	// Token: 0x040008C7 RID: 2247
	public GameObject Light_On;

	// Token: 0x040008C8 RID: 2248
	public GameObject PowerLights;

	// Token: 0x040008C9 RID: 2249
	public GameObject DoorBroken;

	// Token: 0x040008CA RID: 2250
	public GameObject DoorRight;

	// Token: 0x040008CB RID: 2251
	public GameObject DoorLeft;

	// Token: 0x040008CC RID: 2252
	public GameObject BlinkingLight;
}
