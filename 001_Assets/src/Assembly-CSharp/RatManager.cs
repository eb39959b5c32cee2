using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;

// Token: 0x020000F9 RID: 249
public class RatManager : MonoBehaviour
{
	// Token: 0x06000990 RID: 2448 RVA: 0x000374CC File Offset: 0x000356CC
	private void Start()
	{
		// The int overload excludes the maximum, so the speed is 14 to 17, stored as a float.
		this.ratSpeed = UnityEngine.Random.Range(14, 18);
		this.skeletonAnimation = base.GetComponent<SkeletonAnimation>();
		// Destroy takes effect at the end of the frame, so the rest of Start still runs for a rat
		// being removed.
		if ((JobManager.t003_ClearedButNotComplete && (SceneManager.GetActiveScene().name == "6_Atrium" || SceneManager.GetActiveScene().name == "6_Bridge")) || JobManager.t006_PestControl_complete)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// The range is 1 to 3, so a rat starts already fleeing with a one-in-three chance.
		this.random = UnityEngine.Random.Range(1, 4);
		if (SceneManager.GetActiveScene().name == "6_RightHemisphereBottom" && this.random == 2)
		{
			this.SetAnimation("WALKING", true);
			this.runAwayLeft = true;
			this.mouseEek.Play();
			this.mouseEek.loop = false;
		}
		// In the top scene, only rats tagged Rat2 can flee at start.
		if (SceneManager.GetActiveScene().name == "6_RightHemisphereTop" && this.random == 2 && base.gameObject.tag == "Rat2")
		{
			this.SetAnimation("WALKING", true);
			this.runAwayRight = true;
			this.mouseEek.Play();
			this.mouseEek.loop = false;
		}
	}

	// Token: 0x06000991 RID: 2449 RVA: 0x00037604 File Offset: 0x00035804
	private void Update()
	{
		if (this.runAwayRight)
		{
			base.transform.Translate(this.ratSpeed * Time.deltaTime, 0f, 0f);
			this.timer += Time.deltaTime;
			if (this.timer >= 2.5f)
			{
				// The range is 0 to 3. Every 2.5 seconds there is a one-in-four chance of a
				// squeak, and resetting to 0 below makes it play once.
				this.random = UnityEngine.Random.Range(0, 4);
				this.timer = 0f;
			}
			if (this.random == 2)
			{
				this.mouseEek.Play();
				this.mouseEek.loop = false;
				this.random = 0;
			}
		}
		if (this.runAwayLeft)
		{
			base.transform.Translate(-this.ratSpeed * Time.deltaTime, 0f, 0f);
			this.timer2 += Time.deltaTime;
			if (this.timer2 >= 2.5f)
			{
				this.random2 = UnityEngine.Random.Range(0, 4);
				this.timer2 = 0f;
			}
			if (this.random2 == 2)
			{
				this.mouseEek.Play();
				this.mouseEek.loop = false;
				this.random2 = 0;
			}
		}
	}

	// Token: 0x06000992 RID: 2450 RVA: 0x0003771C File Offset: 0x0003591C
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			this.SetAnimation("WALKING", true);
			if (base.gameObject.tag == "Rat2")
			{
				// A Rat2 drops to 12, below the 14-to-17 starting range.
				this.ratSpeed = 12f;
			}
			// The rat flees in the direction Ted faces. Only the rightward run flips the skeleton.
			if (TedWalking.FacingRight)
			{
				this.runAwayRight = true;
				this.mouseEek.Play();
				this.skeletonAnimation.Skeleton.FlipX = true;
			}
			else
			{
				this.runAwayLeft = true;
				this.mouseEek.Play();
			}
		}
		if (other.gameObject.tag == "DestroyStaff")
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	// Token: 0x06000993 RID: 2451 RVA: 0x000377BB File Offset: 0x000359BB
	private void SetAnimation(string name, bool loop)
	{
		// Skipping a repeated name keeps a second trigger from restarting the looping walk
		// animation.
		if (name == this.currentAnimation)
		{
			return;
		}
		this.skeletonAnimation.state.SetAnimation(0, name, loop);
		this.currentAnimation = name;
	}

	// Token: 0x040008F8 RID: 2296
	public SkeletonAnimation skeletonAnimation;

	// Token: 0x040008F9 RID: 2297
	private bool runAwayLeft;

	// Token: 0x040008FA RID: 2298
	private bool runAwayRight;

	// Token: 0x040008FB RID: 2299
	private float ratSpeed;

	// Token: 0x040008FC RID: 2300
	private string currentAnimation = "";

	// Token: 0x040008FD RID: 2301
	private int random;

	// Token: 0x040008FE RID: 2302
	private int random2;

	// Token: 0x040008FF RID: 2303
	public AudioSource mouseEek;

	// Token: 0x04000900 RID: 2304
	private float timer;

	// Token: 0x04000901 RID: 2305
	private float timer2;
}
