/*
 * Runs the control room door. At Start it shows the locked sprite when TimeManager.timeCounter is
 * 23 and the open sprite otherwise. When the player enters or leaves the trigger, it fires the
 * Open or Close animation and plays the matching sound, except while timeCounter is 21 to 24 or
 * dontAllowAccess is set.
 */
using UnityEngine;

public class ControlRoomDoorManager : MonoBehaviour
{
    private Animator ControlRoomDoorAni;
    public GameObject DoorCentre;
    private SpriteRenderer spriteRenderer;
    public Sprite DoorOpen;
    public Sprite DoorLocked;
    bool dontAllowAccess = false;
   
    void Start()
    {
        spriteRenderer = DoorCentre.GetComponent<SpriteRenderer>();
            ControlRoomDoorAni = this.gameObject.GetComponent<Animator>();
        // The sprite is chosen once at Start, so a later change of timeCounter does not swap it.
        if (TimeManager.timeCounter == 23)
        {
            spriteRenderer.sprite = DoorLocked;
        }
        else
        {
            spriteRenderer.sprite = DoorOpen;
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The door stays shut for counters 21 to 24, although the locked sprite shows only at
            // 23.
            if (TimeManager.timeCounter != 21 && TimeManager.timeCounter != 22 && TimeManager.timeCounter != 23 && TimeManager.timeCounter != 24 && dontAllowAccess==false)
            {
                ControlRoomDoorAni.SetTrigger("Open");
                // The sound sources are found by object name on each use, so objects with these
                // names must be active in the scene.
                GameObject.Find("ControlRoomDoor").GetComponent<AudioSource>().Play();
            }
        }

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (TimeManager.timeCounter != 21 && TimeManager.timeCounter != 22 && TimeManager.timeCounter != 23 && TimeManager.timeCounter != 24 && dontAllowAccess == false)
            {
                ControlRoomDoorAni.SetTrigger("Close");
                GameObject.Find("ControlRoomDoorClosing").GetComponent<AudioSource>().Play();
            }
        }
    }
   

}
