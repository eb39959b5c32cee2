/*
 * Shows two credit objects once per game while CharacterDialogueManager.GameStage is 0: ActorName1
 * one second after this object starts and ActorName2 after eight. Each sets a flag on the scene's
 * dialogue manager (SoundDesign, OriginalScore) so it is not shown again, and an instance that
 * starts after SoundDesign is already set destroys itself.
 */
using UnityEngine.UI;
using UnityEngine;

public class IntroCredits3 : MonoBehaviour
{
    public CharacterDialogueManager CHAR_DIAG_MANAGER;
    public GameObject ActorName1;
    public GameObject ActorName2;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
        GameObject Dialmanager = GameObject.Find("Character Dialogue Manager");
        CHAR_DIAG_MANAGER = Dialmanager.GetComponent<CharacterDialogueManager>();
        if (CHAR_DIAG_MANAGER.SoundDesign) Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (CHAR_DIAG_MANAGER.SoundDesign == false && CharacterDialogueManager.GameStage == 0 && timer >= 1) {
            ActorName1.SetActive(true);
            CHAR_DIAG_MANAGER.SoundDesign = true;
        }
        if (CHAR_DIAG_MANAGER.OriginalScore == false && CharacterDialogueManager.GameStage == 0 && timer >= 8) {
            ActorName2.SetActive(true);
            CHAR_DIAG_MANAGER.OriginalScore = true;
        }
    }
}
