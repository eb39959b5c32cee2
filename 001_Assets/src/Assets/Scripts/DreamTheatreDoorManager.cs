/*
 * Sets up and drives an animated door and its lights in one of two scenes, the atrium or the
 * bottom of the left hemisphere, picked by the active scene's name. Start reads static renovation
 * flags on RennovationManager once to choose which light and sign objects are shown, and in the
 * atrium it can force the door open for the rest of the scene through keepDoorOpen. The 2D trigger
 * callbacks then fire the Open/LightOn or Close/LightOff animator triggers, and play a sound found
 * by name, as a Player-tagged collider enters or leaves. The door Animator must sit on this same
 * GameObject, and MainDoorLight must carry its own Animator.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DreamTheatreDoorManager : MonoBehaviour
{
    public GameObject Light_Construction, ConstructionSign, MainDoorLight, Light_Off, Light_On;
    public GameObject PowerLights;
    public GameObject DreamTheatre_Door;

    public GameObject QuartersDoorLightBroken, QuartersDoorLightFixed;

    Animator DreamTheatreDoorAni;
    Animator DoorLightAni;

    /// <summary>
    /// Set only in Start for the atrium. While it is true, the atrium enter and exit handlers do
    /// nothing, so the door stays in the state Start's Open trigger left it in.
    /// </summary>
    bool keepDoorOpen;

    // Start is called before the first frame update
    void Start()
    {
        DreamTheatreDoorAni = gameObject.GetComponent<Animator>();
        DoorLightAni = MainDoorLight.GetComponent<Animator>();
        keepDoorOpen = false;

        //atrium
        if (SceneManager.GetActiveScene().name == "6_Atrium")
        {
            // Neither under construction nor fixed gives the unlit style. The three checks are not
            // exclusive, so if two flags are true the later block wins for the objects both touch.
            // For example, construction and fixed both true ends with the construction light and
            // sign hidden.
            if (RennovationManager.DreamTheatreConstruction == false && RennovationManager.DreamTheatreFixed == false)
            {
                Light_Off.SetActive(true);
            }
            if (RennovationManager.DreamTheatreConstruction == true)//reveal DThe is in construction
            {
                Light_Construction.SetActive(true);
                ConstructionSign.SetActive(true);
                Light_Off.SetActive(false);
            }

            if (RennovationManager.DreamTheatreFixed == true)
            {
                Light_Construction.SetActive(false);
                ConstructionSign.SetActive(false);
                Light_Off.SetActive(false);
                Light_On.SetActive(true);
                PowerLights.SetActive(true);
                // The fixed door light stops flickering because its LightFlicker component is
                // switched off.
                MainDoorLight.GetComponent<LightFlicker>().enabled = false;
            }

            //if skipping scene9, set the DT door open and keep open
            if (StatManager.Scene8Played == true && StatManager.Scene9Played == false && CharacterDialogueManager.VisitTheDreamTheatre == true)
            {
                // Applies when scene 8 has played, scene 9 has not, and the player was sent to
                // visit the theatre.
                DreamTheatreDoorAni.SetTrigger("Open");
                DoorLightAni.SetTrigger("LightOn");
                keepDoorOpen = true;
            }
        }

        //staff quarters
        if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom")
        {
            if (RennovationManager.StaffRoomConstruction == false && RennovationManager.StaffRoomReady == false)
            {
                Light_Off.SetActive(true);//light off, non-working style
            }
            if (RennovationManager.StaffRoomConstruction == true)//reveal quarters are in construction
            {
                Light_Construction.SetActive(true);
                ConstructionSign.SetActive(true);
                Light_Off.SetActive(false);
            }

            if (RennovationManager.StaffRoomReady == true)
            {
                Light_Construction.SetActive(false);
                ConstructionSign.SetActive(false);
                QuartersDoorLightBroken.SetActive(false);
                QuartersDoorLightFixed.SetActive(true);
                Light_Off.SetActive(false);
                Light_On.SetActive(true);
                PowerLights.SetActive(true);
            }
        }

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        //atrium door
        if (SceneManager.GetActiveScene().name == "6_Atrium")
        {
            // Opens only when the theatre is fixed and the door is not already held open. Any
            // other entrance, including a non-player collider, is ignored.
            if (other.gameObject.tag == "Player" && RennovationManager.DreamTheatreFixed == true && keepDoorOpen == false)//open
            {
                DreamTheatreDoorAni.SetTrigger("Open");
                DoorLightAni.SetTrigger("LightOn");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
        }

        //quarters door
        if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom")
        {
            DoorLightAni = MainDoorLight.GetComponent<Animator>();
            // Opening here depends on StaffRoomFixed, a separate flag from the StaffRoomReady that
            // Start uses to choose the lights.
            if (other.gameObject.tag == "Player" && RennovationManager.StaffRoomFixed == true)
            {
                DreamTheatreDoorAni.SetTrigger("Open");
                DoorLightAni.SetTrigger("LightOn");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        //atrium door
        if (SceneManager.GetActiveScene().name == "6_Atrium" && keepDoorOpen == false)
        {
            if (other.gameObject.tag == "Player" && RennovationManager.DreamTheatreFixed == true)//close
            {
                DreamTheatreDoorAni.SetTrigger("Close");
                DoorLightAni.SetTrigger("LightOff");
                // The same 'Door Opening' sound plays for closing. GameObject.Find searches the
                // loaded scene on every call and returns null if no object has that name.
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
        }

        //quarters door
        if (SceneManager.GetActiveScene().name == "6_LeftHemisphereBottom")
        {
            DoorLightAni = MainDoorLight.GetComponent<Animator>();
            if (other.gameObject.tag == "Player" && RennovationManager.StaffRoomFixed == true)
            {
                DreamTheatreDoorAni.SetTrigger("Close");
                DoorLightAni.SetTrigger("LightOff");
                GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();
            }
        }
    }
}
