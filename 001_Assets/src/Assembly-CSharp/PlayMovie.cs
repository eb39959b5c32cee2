using UnityEngine;

// Token: 0x020000F0 RID: 240
public class PlayMovie : MonoBehaviour
{
	// Token: 0x0600097D RID: 2429 RVA: 0x00036F05 File Offset: 0x00035105
	private void Start()
	{
		// The material's main texture must be a MovieTexture, because Update casts it and calls
		// Play every frame.
		base.gameObject.GetComponent<Renderer>().material = this.MovieMaterial;
	}

	// Token: 0x0600097E RID: 2430 RVA: 0x00036F18 File Offset: 0x00035118
	private void Update()
	{
		((MovieTexture)base.GetComponent<Renderer>().material.mainTexture).Play();
	}

	// Token: 0x040008BE RID: 2238
	public Material MovieMaterial;
}
