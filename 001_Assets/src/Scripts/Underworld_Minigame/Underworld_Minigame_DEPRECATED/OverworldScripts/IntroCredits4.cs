/*
 * Activates the WrittenBy credit one second after this object starts, while GameStage is 0, and
 * records it in the dialogue manager's WrittenAndDirected flag; because that flag lives on the
 * shared manager, any later instance finds it set and destroys itself in Start, so the credit
 * appears once.
 */
using UnityEngine.UI;
using UnityEngine;

public class IntroCredits4 : MonoBehaviour
{
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public GameObject WrittenBy;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
        GameObject Dialmanager = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = Dialmanager.GetComponent<CharacterDialogueManager>();
        if (CHAR_DIAG_MANAGER.WrittenAndDirected) Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (CHAR_DIAG_MANAGER.WrittenAndDirected == false && CharacterDialogueManager.GameStage == 0 && timer >= 1) {
            WrittenBy.SetActive(true);
            CHAR_DIAG_MANAGER.WrittenAndDirected = true;
        }
    }
}
