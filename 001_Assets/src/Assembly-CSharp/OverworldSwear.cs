using UnityEngine;
using UnityEngine.UI;

// Token: 0x020000E6 RID: 230
public class OverworldSwear : MonoBehaviour
{
	// Token: 0x0600090B RID: 2315 RVA: 0x00033598 File Offset: 0x00031798
	private void Start()
	{
		// Assumes a TEDDY_Spine clone exists when Start runs; the lookup is by the spawned
		// object's exact name.
		GameObject gameObject = GameObject.Find("TEDDY_Spine(Clone)");
		this.TEDDY_ANIMATIONS = gameObject.GetComponent<TeddyOverworldManager>();
	}

	// Token: 0x0600090C RID: 2316 RVA: 0x000335BC File Offset: 0x000317BC
	private void OnTriggerEnter2D(Collider2D other)
	{
		// Only the player's entry counts, and not while Teddy is walking.
		if (other.gameObject.tag == "Player" && !TeddyOverworldManager.TeddyWalking)
		{
			this.TEDDY_ANIMATIONS.FlipBird();
		}
	}

	// Token: 0x0400087F RID: 2175
	public TeddyOverworldManager TEDDY_ANIMATIONS;
}
