/*
 * Shows an interaction icon while the player stands in this object's trigger. It shows the examine
 * icon at game stage 0 or once task t003 has started, and the task-collect icon otherwise. The
 * active icon's Animator is kept in ExamineAni so that Appear and Disappear reach the right icon,
 * and ExamineIcononScreen stops Disappear from firing twice. Leaving the trigger also sets
 * allowIcon on the renovation manager.
 */
using UnityEngine;
using InControl;

public class DeadStaffManager : MonoBehaviour
{
    public GameObject ExamineIconObj;
    public GameObject TaskCollectIconObj;
    Animator ExamineAni;
    /// <summary>
    /// True between Appear and the next Disappear. Both Update and OnTriggerExit2D check it so the
    /// hide runs once.
    /// </summary>
    bool ExamineIcononScreen;
    public RennovationManager RENNOVATION_MANAGER;

    // Start is called before the first frame update
    void Start(){
        
        // The two conditions are exact opposites, so exactly one icon is active after this block.
        if(CharacterDialogueManager.GameStage == 0 || JobManager.t003_CorpseCorrection_started){
            ExamineIconObj.SetActive(true);
            TaskCollectIconObj.SetActive(false);
            ExamineAni = ExamineIconObj.GetComponent<Animator>();
        }
        else if(CharacterDialogueManager.GameStage != 0 && JobManager.t003_CorpseCorrection_started == false){
            TaskCollectIconObj.SetActive(true);
            ExamineIconObj.SetActive(false);
            ExamineAni = TaskCollectIconObj.GetComponent<Animator>();
        }     
        
        // Needs an object named Renovation Manager holding a RennovationManager in the scene, or
        // this step throws NullReferenceException.
        GameObject TED_RENOBJECT = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = TED_RENOBJECT.GetComponent<RennovationManager>();
    }

    // Update is called once per frame
    void Update()
    {
        //If the submit button, up arrow or W key is pressed
        if(HS_InputSystem.Submit.WasPressed || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown("w")){
            // A press that also registers as the Task input does not hide the icon.
            if(HS_InputSystem.Task.WasPressed == false)
            {
                if(ExamineIcononScreen == true){
                    ExamineIcononScreen = false;
                    ExamineAni.SetTrigger("Disappear"); 
                }
            } 
        }  
    }

    private void OnTriggerEnter2D(Collider2D other)
    {   
        if(other.gameObject.tag == "Player"){ 
            // The icon choice is made again on entry because the stage or the task flag may have
            // changed since Start.
            if(CharacterDialogueManager.GameStage == 0 || JobManager.t003_CorpseCorrection_started){
                ExamineIconObj.SetActive(true);
                TaskCollectIconObj.SetActive(false);
                ExamineAni = ExamineIconObj.GetComponent<Animator>();
            }
            else if(CharacterDialogueManager.GameStage != 0 && JobManager.t003_CorpseCorrection_started == false){
                TaskCollectIconObj.SetActive(true);
                ExamineIconObj.SetActive(false);
                ExamineAni = TaskCollectIconObj.GetComponent<Animator>();
            }    
            ExamineIcononScreen = true; 
            ExamineAni.SetTrigger("Appear");
        }   
    }

    private void OnTriggerExit2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Player"){
            if(ExamineIcononScreen == true){
                ExamineAni.SetTrigger("Disappear");
                ExamineIcononScreen = false;
            }
            // Set on every player exit, whether or not an icon was showing.
            RENNOVATION_MANAGER.allowIcon = true;
        } 
    }
}
