/*
 * Plays the repaired memory bank's timed sequence, counted from the timer that Start zeroes. The
 * power-on sound plays at 1.2 seconds and the door sound at 3.9. From 8 seconds the power-on
 * volume fades at 0.2 per second. At 10 seconds the bank is marked fixed, fast travel to the
 * control room is enabled and the 6_Bridge scene loads.
 */
using UnityEngine;

using DrabeLia.Core;

public class MemoryBankRepairedManager : MonoBehaviour
{
    private float timer;
    /// <summary>
    /// Stops the scene load from being requested again on the frames before the scene switches.
    /// </summary>
    private bool _Once = true;

    private bool soundPlayed1;
    private bool soundPlayed2;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0f;

        soundPlayed1 = false;
        soundPlayed2 = false;
    }
   
    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= 1.2f && soundPlayed1 == false)
        {
            GameObject.Find("power on").GetComponent<AudioSource>().Play();

            soundPlayed1 = true;
        }

        if (timer >= 3.9f && soundPlayed2 == false)
        {
            GameObject.Find("Door Opening").GetComponent<AudioSource>().Play();

            soundPlayed2 = true;
        }


        if (timer >= 8)
        {
            // Between 8 and 10 seconds this removes about 0.4 of volume.
            GameObject.Find("power on").GetComponent<AudioSource>().volume -= 0.2f * Time.deltaTime;
        }

        if(timer >= 10 && _Once == true)
        {
            LocationManager.FastTravelControlRoom = true;
            RennovationManager.MemoryBankFixed = true;

            _Once = false;
            MonoSingleton<HS_SceneManager>.Instance.LoadScene("6_Bridge");
        }
    }
}
