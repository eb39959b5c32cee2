/*
 * A circle that the player must "submit" while it overlaps a trigger tagged "TargetCircle". The
 * trigger callbacks switch the contact flag and the circle's tint. A submit press during contact
 * asks the NapMinigame on the "NAP" object for the next circle, then shrinks and destroys this
 * one. A press without contact only plays the "Cancel" sound.
 */
using UnityEngine;
using UnityEngine.UI;
using Resources2DDL;
using InControl;

public class NapCircleMinigame : MonoBehaviour {

    /// <summary>
    /// Only OnTriggerEnter2D and OnTriggerExit2D set this flag, so it is true only while this
    /// circle overlaps the target.
    /// </summary>
    private bool contact;
    public NapMinigame NAP_MINIGAME;


    void Start ()
    {

        GameObject NapMinigameGO = GameObject.Find("NAP");

        NAP_MINIGAME = NapMinigameGO.GetComponent<NapMinigame>();


    }
	
	void Update ()
    {
        // Return, the left mouse button and the input system's Submit action all count as the same
        // press.
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetMouseButtonDown(0) || HS_InputSystem.Submit.WasPressed)
        {
            if (contact)
            {

                NAP_MINIGAME.Spawn();
                gameObject.GetComponent<Animator>().SetTrigger("ShrinkK");
                Destroy(gameObject, 1f); // Komugi Sleep functionality
                GameObject.Find ("MiniGameClick").GetComponent<AudioSource>().Play();
                // Turning the component off stops Update, so more presses in the second before
                // destruction spawn no more circles and play no more sounds.
                enabled = false;
            }

            // The branch above leaves contact unchanged, so at most one of these two checks runs
            // for a press.
            if (!contact) // If are meant to click but dont
            {

                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
            }
        }
    }

    void OnTriggerEnter2D (Collider2D other)
    {
        if (other.gameObject.tag == "TargetCircle")
        {
            contact = true;
            gameObject.GetComponent<RawImage>().color = new Color32(37, 167, 210, 255);
            Debug.Log("HIT!");
        }
    }

    void OnTriggerExit2D (Collider2D other)
    {
        if (other.gameObject.tag == "TargetCircle")
        {
            contact = false;
            gameObject.GetComponent<RawImage>().color = new Color32(255, 255, 255, 255);
            Debug.Log("EXIT!");
        }
    }
}
