/*
 * Shows or hides scenery based on saved progress flags when the scene starts. In 6_Atrium, the
 * plaque, poster and bar sign each follow their own flag; in 6_RightHemisphereBottom, only the
 * poster is set. In any other scene, nothing is touched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

// Token: 0x020000F1 RID: 241
public class PropManagerAtriumBottom : MonoBehaviour
{
	// Token: 0x06000982 RID: 2434 RVA: 0x00036F8C File Offset: 0x0003518C
	private void Start()
	{
		if (SceneManager.GetActiveScene().name == "6_Atrium")
		{
			if (JobManager.t003_ClearedButNotComplete)
			{
				this.Plaque.SetActive(true);
			}
			else
			{
				this.Plaque.SetActive(false);
			}
			if (RennovationManager.AtriumBottomFixed)
			{
				this.StargazePoster.SetActive(true);
			}
			else
			{
				this.StargazePoster.SetActive(false);
			}
			if (RennovationManager.ReverieBarFixed)
			{
				this.BarSign.SetActive(true);
			}
			else
			{
				this.BarSign.SetActive(false);
			}
		}
		if (SceneManager.GetActiveScene().name == "6_RightHemisphereBottom")
		{
			if (StatManager.Scene4Played)
			{
				this.StargazePoster.SetActive(true);
				// Returning here skips the hide call below, so the poster stays shown once
				// Scene4Played is true.
				return;
			}
			this.StargazePoster.SetActive(false);
		}
	}

	// Token: 0x040008BF RID: 2239
	public GameObject Plaque;

	// Token: 0x040008C0 RID: 2240
	public GameObject StargazePoster;

	// Token: 0x040008C1 RID: 2241
	public GameObject BarSign;
}
