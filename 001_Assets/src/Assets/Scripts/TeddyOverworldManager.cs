/*
 * Overworld Teddy shows a speech icon while the "Player" tag is inside its trigger, hides it on
 * exit, and records TalkToTeddy. The static TeddyWalking flag is shared by every instance and
 * reset to false in each Start. Once WalkOffScreenRight sets it, all instances move right 6 units
 * per second and FlipBird is blocked. Touching "ToAtriumBottom" destroys the object.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.SceneManagement;

public class TeddyOverworldManager : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;

    bool TalkToTeddy;
    bool TalkTrigger;
    public static bool TeddyWalking;
    public OverworldDialogue OVER_DIAG_MANAGER;
    public GameObject TeddySpeechIcon;
    Animator TeddySpeechIconAni;


    // Use this for initialization
    void Start ()
    {
        TeddyWalking = false;
        GameObject ted = GameObject.Find("Ted_Spine");
        // This replaces any dialogue manager assigned in the inspector. If "Ted_Spine" is missing,
        // Find returns null and this line throws.
        OVER_DIAG_MANAGER = ted.GetComponent<OverworldDialogue>();

        skeletonAnimation = GetComponent<SkeletonAnimation>();
        // This queues IDLE on track 0 instead of setting it directly.
        skeletonAnimation.AnimationState.AddAnimation(0, "IDLE", true, 0f);
        TeddySpeechIconAni = TeddySpeechIcon.GetComponent<Animator>();

        if (SceneManager.GetActiveScene().name == "6_RightHemisphereBottom")
        {
            skeletonAnimation.Skeleton.FlipX = true;
        }

    }

    public void Update()
    {
        if (TeddyWalking == true)
        {
            transform.Translate(6f * Time.deltaTime, 0, 0);
        }
    }


    public void FlipBird()
    {
        if (TeddyWalking == false)
        {
            // The helper remembers "FLIP THE BIRD" even after the queued IDLE plays. A second
            // FlipBird call is therefore skipped by the helper but still queues another IDLE.
            SetAnimation("FLIP THE BIRD", false);
            skeletonAnimation.AnimationState.AddAnimation(0, "IDLE", true, 0f);
        }
    }

    private string currentAnimation = "";

    //for spine
    private void SetAnimation(string name, bool loop)
    {
        if (name == currentAnimation)
            return;
        skeletonAnimation.state.SetAnimation(0, name, loop);
        currentAnimation = name;
    }

    public void WalkOffScreenRight()
    {
        // The flag is static, so this starts every Teddy instance walking.
        TeddyWalking = true;
        skeletonAnimation.loop = true;
        skeletonAnimation.AnimationName = "WALKING";
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            TalkToTeddy = true;
            TeddySpeechIconAni.SetTrigger("Appear");
        }

        if(other.gameObject.tag == "ToAtriumBottom")
        {
            Destroy(gameObject);
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            TalkToTeddy = false;
            TeddySpeechIconAni.SetTrigger("Disappear");
        }
    }


}
