/*
 * Shows Teddy's Spine object only once TimeManager.DayCounter reaches 2, and hides it earlier.
 */
using UnityEngine;

public class TeddysRoomSceneManager : MonoBehaviour
{

    public GameObject TeddySpine;
    
    void Start()
    {
        if (TimeManager.DayCounter >= 2)
        {
            TeddySpine.SetActive(true);
        }
        else
        {
            TeddySpine.SetActive(false);
        }
    }

    
}
