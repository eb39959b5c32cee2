/*
 * Reveals three cast-name objects in turn at 2.5, 7.5 and 12.5 seconds after this object starts,
 * then sets the dialogue manager's Starring flag; since Start destroys the object when Starring is
 * already set or GameStage is not 0, the sequence plays only on a run that begins at stage 0 with
 * Starring unset.
 */
using UnityEngine.UI;
using UnityEngine;

public class IntroCredits5 : MonoBehaviour
{
    public GameObject Myles;
    public GameObject Helena;
    public GameObject Tom;
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
        GameObject Dialmanager = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = Dialmanager.GetComponent<CharacterDialogueManager>();
        if (CHAR_DIAG_MANAGER.Starring || CharacterDialogueManager.GameStage != 0) Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 2.5f && CHAR_DIAG_MANAGER.Starring == false && CharacterDialogueManager.GameStage == 0) Myles.SetActive(true);
        if (timer >= 7.5f && CHAR_DIAG_MANAGER.Starring == false) Helena.SetActive(true);
        if (timer >= 12.5f && CHAR_DIAG_MANAGER.Starring == false) {
            Tom.SetActive(true);
            // Setting Starring here stops all of the timed checks from firing after this frame,
            // while the names already shown stay active.
            CHAR_DIAG_MANAGER.Starring = true;
        }
        if (timer >= 17 && CHAR_DIAG_MANAGER.Starring == false) Destroy(gameObject); 
    }
}
