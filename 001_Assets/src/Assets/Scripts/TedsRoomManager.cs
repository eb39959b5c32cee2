/*
 * Sets up Ted's room on load by randomly showing the cat and enabling one alarm clock object for
 * the current hour.
 */
using UnityEngine;

public class TedsRoomManager : MonoBehaviour
{
    public GameObject Cat;
    public GameObject AlarmClock;
    public GameObject AlarmClock7am;
    public GameObject AlarmClock8am;
    public GameObject AlarmClock10pm;
    public GameObject AlarmClock11pm;
    int random;
    // Start is called before the first frame update
    void Start()
    {
        //Cat spawn
        random = Random.Range(1, 5);
        if (RennovationManager.CatBought == true && JobManager.t006_PestControl_complete == true)
        {
            if (random == 1 || random == 2)
            {
                Cat.SetActive(true);
            }
        }

        //New handling scenario rework of the alarm clock base on time in scene 
        if (RennovationManager.AlarmClockBought == true)
        {
           

            // Hours 7, 21, 22 and 23 each enable their own object. Any other hour falls through to
            // the 10pm clock.
            if (TimeManager.timeCounter == 7)
            {
                AlarmClock7am.SetActive(true);
            }
                
            else if(TimeManager.timeCounter == 21)
            {
                AlarmClock.SetActive(true);
            }

            else if (TimeManager.timeCounter == 22)
            {
                AlarmClock10pm.SetActive(true);
            }

            else if (TimeManager.timeCounter == 23)
            {
                AlarmClock11pm.SetActive(true);
            }
            else
            AlarmClock10pm.SetActive(true);

        }

    }
}
