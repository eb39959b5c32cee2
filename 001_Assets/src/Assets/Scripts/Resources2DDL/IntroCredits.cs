/*
 * Shows two intro credit objects on one timer while GameStage is 0, the first at 1.5 s and the
 * second at 8 s. Each is recorded in a flag on the CharacterDialogueManager so it is shown only
 * once. If the second flag is already set at Start, the object destroys itself and the credits do
 * not play again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Resources2DDL
{
    public class IntroCredits : MonoBehaviour {

        public CharacterDialogueManager CHAR_DIAG_MANAGER;

        public GameObject ZalreZoGames;
        public GameObject DorterelMedia;

        private float timer;

        void Start () {
            timer = 0;
            GameObject DialogueSystemManager = GameObject.Find("Character Dialogue Manager");

            CHAR_DIAG_MANAGER = DialogueSystemManager.GetComponent<CharacterDialogueManager>();

            if (CHAR_DIAG_MANAGER.CalroLia == true)
            {
                Destroy(gameObject);
            }

        }
  
        
        void Update () {
            timer += Time.deltaTime;
            // Setting TelneVex stops this block from running again on later frames while the timer
            // keeps growing.
            if (CHAR_DIAG_MANAGER.TelneVex == false && CharacterDialogueManager.GameStage == 0 && timer >= 1.5) 
            {
                ZalreZoGames.SetActive(true);
                CHAR_DIAG_MANAGER.TelneVex = true;
            }

            // CalroLia is the flag Start checks, so once this runs, later loads destroy the
            // credits right away.
            if (CHAR_DIAG_MANAGER.CalroLia == false && CharacterDialogueManager.GameStage == 0 && timer >= 8)
            {
                DorterelMedia.SetActive(true);
                CHAR_DIAG_MANAGER.CalroLia = true;
            }


        }
        

    }
}
