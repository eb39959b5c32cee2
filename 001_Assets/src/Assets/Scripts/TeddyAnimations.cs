/*
 * Drives a Spine skeleton on track 0 and moves the object sideways. Start sets IDLE and then
 * overrides it: the hub prefab tag walks left, and in scene "5_Imaginarium" the annoyed loop
 * plays. That check comes later, so it wins the animation while the leftward movement stays.
 * Update moves the object 3 units per second for each walk flag that is set. Trigger tags stop the
 * leftward walk at "Stop" and deactivate the object at "DestroyStaff".
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.SceneManagement;

public class TeddyAnimations : MonoBehaviour
{

    SkeletonAnimation skeletonAnimation;

	bool AllowTalk;
    bool AllowFlipBird;
	bool teddyWalk = false;
	bool teddyWalkLeft = false;

    // Use this for initialization
    void Start ()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        skeletonAnimation.state.SetAnimation(0, "IDLE", true);

		AllowTalk = true;
        AllowFlipBird = true;
		
		if (gameObject.tag == "TeddyHubPrefab")
		{
			skeletonAnimation.state.SetAnimation (0, "WALKING", true);
			teddyWalkLeft = true;
		}
		
		if (SceneManager.GetActiveScene().name == "5_Imaginarium")
		{
			skeletonAnimation.state.SetAnimation(0, "ANNOYED_EYES_OPEN", true);
		}


    }

    /// <summary>
    /// This plays only once per instance. The zero-delay AddAnimation queues a looping IDLE to
    /// follow the non-looping animation.
    /// </summary>
    public void FlipBird()
    {

        if (AllowFlipBird == true)
        {
            skeletonAnimation.state.SetAnimation(0, "FLIP THE BIRD", false);
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE", true, 0f);
            AllowFlipBird = false;
        }
    }

    /// <summary>
    /// Unlike FlipBird, this always plays, and it also uses up the one-time FlipBird.
    /// </summary>
    public void FlipBirdFromClick()
    {
        skeletonAnimation.state.SetAnimation(0, "FLIP THE BIRD", false);
        skeletonAnimation.state.AddAnimation(0, "IDLE", true, 0f);
        AllowFlipBird = false;
    }

    public void Annoyed()
    {
        skeletonAnimation.state.SetAnimation(0, "ANNOYED", true);
    }

	public void AnnoyedEyesOpen()
	{
		skeletonAnimation.state.SetAnimation(0, "ANNOYED_EYES_OPEN", true);
	}
	
	public void Idle()
    {
        skeletonAnimation.state.SetAnimation(0, "IDLE", true);
    }

    /// <summary>
    /// This sets the component's AnimationName and loop properties instead of calling
    /// state.SetAnimation. Update then moves the object right, for example 3 × (1/60) = 0.05 units
    /// in a 60 fps frame.
    /// </summary>
    public void WalkOffScreenRight()
    {
		teddyWalk = true;
        skeletonAnimation.Skeleton.FlipX = true;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "WALKING";
        CharacterDialogueManager.TeddyInDaHouse = false;
    }



	private string currentAnimation = "";

	/// <summary>
	/// AllowTalk is set true only in Start, so this starts TALKING once per instance.
	/// </summary>
	public void Talk()
    {
		if (AllowTalk == true)
        {
            
            skeletonAnimation.state.SetAnimation(0, "TALKING", true);
		    AllowTalk = false;
        }
    }
	
	/// <summary>
	/// This skips restarting an animation that is already playing, but currentAnimation only tracks
	/// calls made through this helper.
	/// </summary>
	private void SetAnimation (string name, bool loop)
	{
		if (name == currentAnimation)
			return;
		skeletonAnimation.state.SetAnimation(0, name, loop);
		currentAnimation = name;
	}
	
	
	public void Update()
	{
		if (teddyWalk == true)
		{
			// If both walk flags are set, the two translations cancel out in each frame.
			transform.Translate (3f * Time.deltaTime, 0, 0);
		}
		if (teddyWalkLeft == true)
		{
			transform.Translate (-3f * Time.deltaTime, 0, 0);
		}
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "DestroyStaff")
        {
            gameObject.SetActive(false);
        }

        if (other.gameObject.tag == "Stop")
        {
            skeletonAnimation.state.SetAnimation(0, "IDLE", true);
            teddyWalkLeft = false;
        }
    }
}
