/*
 * Dresses a Spine-animated male staff character and drives its behaviour in each scene. Start
 * picks head, hair, eyebrow and mouth attachments, first from the static StaffNumber (which the
 * StaffRoom scene re-rolls against hired staff) and then from the object's tag, with later matches
 * overwriting earlier ones; it also sets walking, facing and drinking from the active scene.
 * Update moves the character while a walk flag is set and runs a random drink timer while the
 * shared OverworldStaffSpawner.StaffDrinking flag is on. Trigger collisions stop or remove the
 * walker, and other scripts call Dismiss, UpdateStaffAttachments and Drink.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class Staff_Male_Manager : MonoBehaviour {

	/// <summary>
	/// Name last passed to SetAnimation, so that method can skip restarting an animation; direct
	/// state.SetAnimation calls do not update it.
	/// </summary>
	private string currentAnimation = "";
	private SkeletonAnimation skeletonAnimation;
	[SpineEvent] public string footstepEventName = "Footstep1";
	[SpineSlot] public string headSlot;
	[SpineAttachment] public string maleHead1;
	[SpineAttachment] public string maleHead2;
	[SpineAttachment] public string maleHead3;
	[SpineAttachment] public string maleHead4;
	[SpineSlot] public string hairSlot;
	[SpineAttachment] public string hairAttachmentNull;
	[SpineAttachment] public string hairAttachment1;
	[SpineAttachment] public string hairAttachment2;
	[SpineAttachment] public string hairAttachment3;
	[SpineAttachment] public string hairAttachment4;
	[SpineSlot] public string eyebrowSlot;
	[SpineAttachment] public string eyebrowAttachment1;
	[SpineAttachment] public string eyebrowAttachment2;
	[SpineSlot] public string unhappyMouthSlot;
	[SpineAttachment] public string unhappyAttachment1;
	[SpineAttachment] public string unhappyAttachment2;

	/// <summary>
	/// Static, so every instance shares one value that survives scene loads; it keeps its old value
	/// whenever nothing new is assigned.
	/// </summary>
	public static int StaffNumber;
	private int random;
	/// <summary>
	/// Set in the control-room hub and cleared by a Stop trigger; while true, Update slides the
	/// character left.
	/// </summary>
	private bool WalkForwardFromRight;
	/// <summary>
	/// Set only by Dismiss; while true, Update moves the character right.
	/// </summary>
	private bool LeaveRoomToRight;
	private bool isDrinkTiming;
	private float drinkTimer;
	/// <summary>
	/// Delay before the next drink, rolled between 8 and 25 seconds.
	/// </summary>
	private float randomDrink;
	/// <summary>
	/// False means Update must roll a new randomDrink on its next frame.
	/// </summary>
	private bool drinkTrigger;



	public void Start () {

		skeletonAnimation = GetComponent<SkeletonAnimation>();
		// Routes Spine animation events to OnEvent so footstep keys play sounds.
		skeletonAnimation.state.Event += OnEvent;

		// Destroy the male staff if they are in the Staff Room while that room is not properly built
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "StaffRoom") {
					// Destroy takes effect at the end of the frame, so the rest of Start still
					// runs for this object.
					if (!RennovationManager.StaffRoomFixed) {
						Destroy(gameObject);
					}

					// Populate staff isometric room, via random number and if they are hired
					random = Random.Range(1, 7);
					// Integer Random.Range excludes the max, so random is 1 to 6. Example: a roll
					// of 4 with Hugo hired sets StaffNumber to 7; with Hugo not hired, StaffNumber
					// keeps its previous value.
					if (random == 1 && StaffManager.Roger_Hired) {
						StaffNumber = 1;
					}
					if (random == 2 && StaffManager.Frank_Hired) {
						StaffNumber = 2;
					}
					if (random == 3 && StaffManager.Dennis_Hired) {
						StaffNumber = 3;
					}
					if (random == 4 && StaffManager.Hugo_Hired) {
						StaffNumber = 7;
					}
					if (random == 5 && StaffManager.Dougie_Hired) {
						StaffNumber = 10;
					}
					if (random == 6 && StaffManager.Felix_Hired) {
						StaffNumber = 12;
					}
				}


				// Cycle through staff, assigning an appearance based on staff number (Roger, Dennis, Frank and so on)
				if (StaffNumber == 1) {
					// Numbers with no block here leave the skeleton's setup attachments in place.
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead4);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment4);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}
				if (StaffNumber == 2) {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead3);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment2);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment2);
				}
				if (StaffNumber == 3) {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead2);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment3);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}
				if (StaffNumber == 7) {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead1);
					// Null empties the hair slot.
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, null);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}
				if (StaffNumber == 10) {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead4);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment3);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}
				if (StaffNumber == 12) {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead2);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}


				// Assign an appearance based on the object's tag
				if (this.gameObject.tag == "Roger") {
					// Tag blocks run after the number blocks, so a tagged object ends up with its
					// tag's attachments whatever StaffNumber holds.
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead4);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment4);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}
				if (this.gameObject.tag == "Frank") {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead3);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment2);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment2);
				}
				if (this.gameObject.tag == "Dennis") {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead2);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment3);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}
				if (this.gameObject.tag == "Hugo") {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead1);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, null);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}
				if (this.gameObject.tag == "Dougie") {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead4);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment3);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}
				if (this.gameObject.tag == "Felix") {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead2);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}


				// StaffNumber stays 14 afterwards for every later instance, so this branch keeps
				// matching in other scenes until the static is overwritten.
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "5_MemoryBank" || StaffNumber == 14 || this.gameObject.tag == "Axiom") {
					StaffNumber = 14;
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead2);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment2);
					skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
					skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
				}

				
				// Only head and hair change for number 4; eyebrow and mouth keep their defaults.
				if (StaffNumber == 4) {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead3);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment3);
				}


				// Change what the Dead Body looks like
				if (this.gameObject.tag == "DeadBody") {
					skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead4);
					skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);

					// The body is dressed first, then removed if
					// JobManager.t003_ClearedButNotComplete is set.
					if (JobManager.t003_ClearedButNotComplete) {
			            Destroy(gameObject);
		              }
				}

		// Staff walking from the right
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "5_ControlRoomHub") {
			WalkForwardFromRight = true;
			SetAnimation("WALKING", true);
		}

		// Flip to face left if staff in lab
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "6_RightHemisphereTop") {
			// Faces left only when the server room is ready, the memory bank is unvisited and the
			// tag isn't CharacterConvoPrefab.
			if(RennovationManager.ServerRoomReady && !JobManager.MemoryBankVisited && this.gameObject.tag != "CharacterConvoPrefab") {
			skeletonAnimation.Skeleton.FlipX = true;
			}
		}

		// Check if staff should be drinking
		if (OverworldStaffSpawner.StaffDrinking) {
			isDrinkTiming = true;
		}

		// Staff in the bar start drinking
		if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "5_ReverieBar") {
			// StaffDrinking is static, so this turns drinking on for every instance; clearing
			// drinkTrigger forces a fresh delay.
			drinkTrigger = false;
			OverworldStaffSpawner.StaffDrinking = true;
		}

	}// Start

	private void Update () {
		if(WalkForwardFromRight) {
			// Scaled by frame time; at 60 fps each frame moves about 0.06 units left.
			transform.Translate(-3.6f * Time.deltaTime, 0.0f, 0.0f);
		}
		if(LeaveRoomToRight) {
			transform.Translate(3.6f * Time.deltaTime, 0.0f, 0.0f);
			// Reapplied every frame so the character keeps facing right while leaving.
			skeletonAnimation.Skeleton.FlipX = true;
		}
		// Drinking timer logic
		if (OverworldStaffSpawner.StaffDrinking) {
			drinkTimer += Time.deltaTime;
			if (!drinkTrigger) {
				// Float Random.Range includes both ends.
				randomDrink = Random.Range(8f, 25f);
				drinkTrigger = true;
			}
			// Example: with randomDrink 12.5, the timer passes it after about 12.5 s, Drink plays,
			// the timer resets and the next frame rolls a new delay.
			if (drinkTimer >= randomDrink) {
				Drink();
				drinkTimer = 0f;
				drinkTrigger = false;
			}
		}
	}

	/// <summary>
	/// Plays an animation on track 0 unless it has the same name as the last one set through this
	/// method.
	/// </summary>
	private void SetAnimation (string name, bool loop) {
		if (name == currentAnimation) {
			return;
		}

		skeletonAnimation.state.SetAnimation(0, name, loop);
		currentAnimation = name;
	}


	/// <summary>
	/// Reapplies looks from StaffNumber or tag. For numbers 1 to 4 it picks different heads and
	/// hair than Start does, so the look depends on which ran last.
	/// </summary>
	public void UpdateStaffAttachments () {
		if (StaffNumber == 1) {
			skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead1);
			skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
			skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
			skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
		}
		if (StaffNumber == 2) {
			skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead2);
			skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment2);
			skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment2);
			skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment2);
		}
		if (StaffNumber == 3) {
			skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead3);
			skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment3);
			skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
			skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
		}
		if (StaffNumber == 4) {
			skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead4);
			skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment4);
			skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
			skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
		}
		// A tag match here applies whatever StaffNumber holds; a later matching block overwrites
		// an earlier one.
		if (StaffNumber == 7 || this.gameObject.tag == "Hugo") {
			skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead1);
			skeletonAnimation.Skeleton.SetAttachment(hairSlot, null);
			skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
			skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
		}
		if (StaffNumber == 10 || this.gameObject.tag == "Dougie") {
			skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead4);
			skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment3);
			skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
			skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
		}
		if (StaffNumber == 12 || this.gameObject.tag == "Felix") {
			skeletonAnimation.Skeleton.SetAttachment(headSlot, maleHead2);
			skeletonAnimation.Skeleton.SetAttachment(hairSlot, hairAttachment1);
			skeletonAnimation.Skeleton.SetAttachment(eyebrowSlot, eyebrowAttachment1);
			skeletonAnimation.Skeleton.SetAttachment(unhappyMouthSlot, unhappyAttachment1);
		}
	}

	// Trigger staff to walk right and off screen
	public void Dismiss () {
		LeaveRoomToRight = true;
		// This direct call restarts WALKING even after a Stop trigger set IDLE without updating
		// currentAnimation; the helper call after it records the name only if it differs.
		skeletonAnimation.state.SetAnimation(0, "WALKING", true);
		SetAnimation("WALKING", true);
		// The shared flag is cleared as soon as leaving starts, not when the object is destroyed.
		SummonStaffDialogueManager.StaffOnScreen = false;
		// The nav buttons are unlocked only while TutorialManager.CortexFinanceTut is set.
		if (TutorialManager.CortexFinanceTut) {
			ControlScreenManager.LockNavButtons = false;
		}
	}

	public void Drink () {
		skeletonAnimation.state.SetAnimation(0, "DRINK", false);
		// Queued on track 0 to follow the one-shot DRINK, then loops.
		skeletonAnimation.AnimationState.AddAnimation(0, "IDLE_DRINKING", true, 0f);
	}

	/// <summary>
	/// Events are matched by their names in the skeleton data, not by footstepEventName.
	/// </summary>
	private void OnEvent (TrackEntry trackEntry, Spine.Event e) {
		if (e.Data.Name == "Footstep1") {
			GetComponent<AudioSource>().Play();
		}
		if (e.Data.Name == "Footstep2") {
			// Footstep2 plays through a separate scene object named StaffFootstep2, looked up by
			// name on each event.
			GameObject.Find("StaffFootstep2").GetComponent<AudioSource>().Play();
		}
	}
	
	// Collision logic
	void OnTriggerEnter2D(Collider2D other){
       if (other.gameObject.tag == "Stop")
       {
           // A Stop trigger ends the walk-in and switches to looping IDLE, leaving
           // currentAnimation at WALKING.
           WalkForwardFromRight = false;
           skeletonAnimation.state.SetAnimation(0, "IDLE", true);
       } 

       if (other.gameObject.tag == "DestroyStaff")
       {
           // A DestroyStaff trigger removes this character on contact, whichever way it is
           // walking.
           Destroy(this.gameObject);
       }  
	}

}
