/*
 * Toggles a subtitle text object on and off each time SubtitlesOn is called; the flag starts
 * false, so the first call shows the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubtitleManager : MonoBehaviour {

    public GameObject SubtitleText;
    bool subtitlesOn;

    public void SubtitlesOn()
    {
        subtitlesOn = !subtitlesOn;

        if(subtitlesOn == true)
        {
            SubtitleText.SetActive(true);
        }

        if(subtitlesOn == false)
        {
            SubtitleText.SetActive(false);
        }
            
       
    }

}
