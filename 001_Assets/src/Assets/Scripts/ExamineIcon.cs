/*
 * Shows a single examine icon while a Player-tagged collider is inside this object's trigger, and
 * hides it when the player leaves or presses Return, W, up, left mouse or submit. Unlike the
 * enter-icon script, it ignores the shared allowIcon flag on entry. When the player exits, it sets
 * that flag on the "Renovation Manager" object back to true, so leaving this spot re-enables the
 * other icon triggers.
 */
using UnityEngine;

public class ExamineIcon : MonoBehaviour
{
    public GameObject ExamineIconObj, TaskCollectIconObj;
    Animator ExamineAni;
    bool ExamineIcononScreen;

    //room/scene stuff
    public RennovationManager RENNOVATION_MANAGER;

    // Start is called before the first frame update
    void Start()
    {
        GameObject RenovationManager = GameObject.Find("Renovation Manager");
        RENNOVATION_MANAGER = RenovationManager.GetComponent<RennovationManager>();

        ExamineAni = ExamineIconObj.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //press enter, w/upArrow to dismiss examine icons
        if (Input.GetKeyDown(KeyCode.Return) ||//keyboard
            Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow) || Input.GetMouseButtonDown(0) || HS_InputSystem.Submit.WasPressed)//controller
        {
            if (ExamineIcononScreen == true)
            {
                ExamineIcononScreen = false;
                ExamineAni.SetTrigger("Disappear");
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            ExamineAni.SetTrigger("Appear");
            ExamineIcononScreen = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (ExamineIcononScreen == true)
            {
                ExamineAni.SetTrigger("Disappear");
                ExamineIcononScreen = false;
            }
            RENNOVATION_MANAGER.allowIcon = true;
        }
    }
}
