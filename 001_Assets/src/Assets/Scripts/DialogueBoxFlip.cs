using UnityEngine;
using UnityEngine.UI;


public class DialogueBoxFlip : MonoBehaviour
{
    public TedWalking TED_WALKING;
    public GameObject OverworldText;
    bool FlipTrigger;
    bool FlipTrigger2;
    bool rightOffsetTrigger;
    bool leftOffsetTrigger;
    bool KneelTrigger;
    /// <summary>
    /// Static, so it is shared by all instances and kept across scene loads. Start and each kneel
    /// overwrite it.
    /// </summary>
    public static Vector3 initialPos; // the init pos of the dial box
    bool postionRegistered;
    bool AcceptNewPosition;
    float VerticalHeight;
    bool isStandTiming;
    bool rise;
    float StandTimer;
    bool isWaitTiming;

    // Start is called before the first frame update
    void Start()
    {  
        GameObject TED_WALKINGOBJ = GameObject.Find("Ted_Spine");       
        TED_WALKING = TED_WALKINGOBJ.GetComponent<TedWalking>();

        isStandTiming = false;
        initialPos = this.transform.position;
    }

   // Update is called once per frame
    void Update()
    {
        if (TED_WALKING.walkingRight == true){
            // Each offset is applied once and undone once, so the box returns to its base spot:
            // +0.2 when walking right, -0.5 when facing or walking left.
            if(rightOffsetTrigger == false){
               this.transform.Translate(0.2f, 0, 0);
               rightOffsetTrigger = true;
            }
        }
        
        if (TED_WALKING.walkingLeft == true || TedWalking.FacingRight == false){
               if(leftOffsetTrigger == false){
               this.transform.Translate(-0.5f, 0, 0);
               leftOffsetTrigger = true;
            }
        }

        //If the player is not walking, reset the offsets so the next positions are correct
        if (TED_WALKING.walkingRight == false && TED_WALKING.walkingLeft == false && rightOffsetTrigger == true){
               rightOffsetTrigger = false;
               this.transform.Translate(-0.2f, 0, 0);
        }

        if (TED_WALKING.walkingRight == false && TED_WALKING.walkingLeft == false && leftOffsetTrigger == true){
               leftOffsetTrigger = false;
               this.transform.Translate(0.5f, 0, 0);
        }

        // isStandTiming stays true from the kneel until the stand timer ends, so the kneel offset
        // runs only once per kneel.
        if(TedWalking.TedKneeling == true && isStandTiming == false){ //when he kneels, this should run. Register's the kneel pos
            // Stores the position before the kneel offset, so standing can snap back to it.
            RegisterPosition();
           //if facing right, make current pos
           if(TedWalking.FacingRight == true && AcceptNewPosition == true){
               this.transform.Translate(0.48f, 0, 0);
               KneelTrigger = true;
               AcceptNewPosition = false;
            }

          if(TedWalking.FacingRight == false && AcceptNewPosition == true){
               this.transform.Translate(-0.5f, 0, 0);
               KneelTrigger = true;
               AcceptNewPosition = false;
            }
            isStandTiming = true;
        }

        //do this if not kneeling, and after the stand transition has run once
        if (TedWalking.TedKneeling == false && KneelTrigger == true && isStandTiming == true){ // then he stands, this should start a stand up timer
            if(isStandTiming == true){
               StandTimer += Time.deltaTime;
            }
           //after a little bit, is back stand there and set the pos of the default, and stop the stand timer
            if(StandTimer >= 0.75f){
               // 0.75 s after standing, return to the stored position, clear the kneel state and
               // allow walking again.
               this.transform.position = initialPos;
               isStandTiming = false;
               StandTimer = 0;
               KneelTrigger = false;
               postionRegistered = false;
               TedWalking.AllowWalking = true;
            }
        }
    }

    /// <summary>
    /// Returns to the last registered position, which a kneel may have replaced since Start.
    /// </summary>
    public void Reposition(){
        this.transform.position = initialPos;
    }

    /// <summary>
    /// postionRegistered is cleared only when the stand timer finishes, so each kneel registers
    /// once.
    /// </summary>
    public void RegisterPosition(){ //this should run when he kneels, and only once per kneel
        if(postionRegistered == false){
            initialPos = this.transform.position;
            postionRegistered = true;
            AcceptNewPosition = true;
        }
    }
}
