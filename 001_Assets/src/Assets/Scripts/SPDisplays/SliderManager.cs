/*
 * Animates an SP slider counting up from a before-activity value to an after-activity value.
 * UpdateSPBeforeValues and UpdateSPAfterValues copy StatManager.GM into two statics. A coroutine
 * steps the before value up by one while they differ, and Update copies it into the slider every
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;

public class SliderManager : MonoBehaviour {

    public static int SPBeforeActivity;
    public static int SPAfterActivity;

    public Slider spSlider;

    // Use this for initialization
    void Start ()
    {
        StartCoroutine(AnimateSPIncrease());
    }
	
	// Update is called once per frame
	void Update () {

        Debug.Log("SPBeforeActivity = " + SPBeforeActivity);
        Debug.Log("SPAfterActivity = " + SPAfterActivity);
        spSlider.value = SPBeforeActivity;
    }

    public void UpdateSPBeforeValues()
    {
        SPBeforeActivity = StatManager.GM;
    }

    public void UpdateSPAfterValues()
    {
        SPAfterActivity = StatManager.GM;
    }

    IEnumerator AnimateSPIncrease()
    {
        
        while(true)
        {
            // Counts only while the results screen's playStatMessageAni flag is true; e.g. going
            // from 10 to 15 takes five steps, about 0.2 seconds.
            if(SPBeforeActivity != SPAfterActivity && GameObject.Find("Activity Results Screen").GetComponent<StatIncreaseAnimation>().playStatMessageAni == true)
            {
                SPBeforeActivity += 1;
                yield return new WaitForSeconds(0.0400f);
            }
            else
            {
                yield return null;
            }
        }
        
    }

}
