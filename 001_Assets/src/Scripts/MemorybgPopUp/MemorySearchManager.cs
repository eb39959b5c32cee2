/*
 * Runs a panel of fifteen memory slots whose unlocked state lives in static StatManager flags.
 * Start syncs each slot's objects with those flags, then marks still-locked slots as available
 * when their AllowMemory gate is set, and finally selects the first slot's button. Each
 * UnlockMemoryN method acts only when its slot is not yet unlocked and its gate is open. It then
 * sets the flag, shows the image, raises the regained count and Memory_CP_Total, refreshes
 * SP_DISPLAY and plays a sound. UpdateImages repeats the sync and marks the JobManager memory-lane
 * task complete once all fifteen flags are set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DrabeLia.UI;

public class MemorySearchManager : MonoBehaviour
{

    public Text NumberOfMemoriesUnlocked;
    bool correctTerm;

    /// <summary>
    /// Start disables this Image component, so the memory picture stays hidden until it is enabled
    /// again.
    /// </summary>
    public Image MemoryImage;
    public Text memoryDescription;

    public List<Sprite> MemorySprite = new List<Sprite>();

    /// <summary>
    /// Slot 1 shows its Image object and hides NotFound once Memory1 is set; in this class
    /// m1_Button is used only as the default selection.
    /// </summary>
    public GameObject m1_Image;
    public GameObject m1_NotFound;
    public GameObject m1_Button;

    /// <summary>
    /// Slots 2 and 3 have no button field, so only their image and NotFound objects are toggled.
    /// </summary>
    public GameObject m2_Image;
    public GameObject m2_NotFound;

    public GameObject m3_Image;
    public GameObject m3_NotFound;

    /// <summary>
    /// Slots 4 to 15 also have a button whose Image sprite becomes MemoryUnlocked when the slot is
    /// unlocked or its gate is open.
    /// </summary>
    public GameObject m4_Image;
    public GameObject m4_NotFound;
    public GameObject m4_Button;

    public GameObject m5_Image;
    public GameObject m5_NotFound;
    public GameObject m5_Button;

    public GameObject m6_Image;
    public GameObject m6_NotFound;
    public GameObject m6_Button;

    public GameObject m7_Image;
    public GameObject m7_NotFound;
    public GameObject m7_Button;

    public GameObject m8_Image;
    public GameObject m8_NotFound;
    public GameObject m8_Button;

    public GameObject m9_Image;
    public GameObject m9_NotFound;
    public GameObject m9_Button;

    public GameObject m10_Image;
    public GameObject m10_NotFound;
    public GameObject m10_Button;

    public GameObject m11_Image;
    public GameObject m11_NotFound;
    public GameObject m11_Button;

    public GameObject m12_Image;
    public GameObject m12_NotFound;
    public GameObject m12_Button;

    public GameObject m13_Image;
    public GameObject m13_NotFound;
    public GameObject m13_Button;

    public GameObject m14_Image;
    public GameObject m14_NotFound;
    public GameObject m14_Button;

    public GameObject m15_Image;
    public GameObject m15_NotFound;
    public GameObject m15_Button;

    /// <summary>
    /// Sprite put on the buttons of slots 4 to 15 when their gate is open or their memory is
    /// unlocked.
    /// </summary>
    public Sprite MemoryUnlocked;

    /// <summary>
    /// Public, but Start replaces it with the SPDisplay found on the object named SCORE DISPLAY, so
    /// any Inspector value is overwritten. Every successful unlock calls UpdateScoreDisplay on it.
    /// </summary>
    public SPDisplay SP_DISPLAY;

    string MemoryID;

    /// <summary>
    /// Filled in Awake, which Unity runs before Start, so the cache is ready when Start selects it
    /// after setting up the slots.
    /// </summary>
    private ButtonControl _DefaultSelectable;

    private void Awake()
    {
        _DefaultSelectable = m1_Button.GetComponent<ButtonControl>();
    }

    void Start()
    {
        // Requires an active object named exactly SCORE DISPLAY that has an SPDisplay.
        // GameObject.Find returns null otherwise, and the GetComponent call on the next line then
        // throws.
        GameObject Final_Score_display = GameObject.Find("SCORE DISPLAY");
        SP_DISPLAY = Final_Score_display.GetComponent<SPDisplay>();

        MemoryImage.GetComponent<Image>().enabled = false;

        // First pass: for each slot whose flag is already set, NotFound is hidden and the image
        // shown, and slots 4 onward also get the unlocked sprite. An unset flag leaves that slot's
        // objects as the scene authored them.
        switch (StatManager.Memory1 == true)
        {
            case true:
                m1_NotFound.SetActive(false);
                m1_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory2 == true)
        {
            case true:
                m2_NotFound.SetActive(false);
                m2_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory3 == true)
        {
            case true:
                m3_NotFound.SetActive(false);
                m3_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory4 == true)
        {
            case true:
                m4_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m4_NotFound.SetActive(false);
                m4_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory5 == true)
        {
            case true:
                m5_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m5_NotFound.SetActive(false);
                m5_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory6 == true)
        {
            case true:
                m6_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m6_NotFound.SetActive(false);
                m6_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory7 == true)
        {
            case true:
                m7_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m7_NotFound.SetActive(false);
                m7_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory8 == true)
        {
            case true:
                m8_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m8_NotFound.SetActive(false);
                m8_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory9 == true)
        {
            case true:
                m9_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m9_NotFound.SetActive(false);
                m9_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory10 == true)
        {
            case true:
                m10_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m10_NotFound.SetActive(false);
                m10_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory11 == true)
        {
            case true:
                m11_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m11_NotFound.SetActive(false);
                m11_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory12 == true)
        {
            case true:
                m12_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m12_NotFound.SetActive(false);
                m12_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory13 == true)
        {
            case true:
                // Slot 13 differs from its neighbours here: its button object is activated instead
                // of receiving the MemoryUnlocked sprite.
                m13_Button.SetActive(true);
                m13_NotFound.SetActive(false);
                m13_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory14 == true)
        {
            case true:
                m14_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m14_NotFound.SetActive(false);
                m14_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory15 == true)
        {
            case true:
                m15_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m15_NotFound.SetActive(false);
                m15_Image.SetActive(true);
                break;
            case false:
                break;
        }

        // Second pass: an open gate marks each of its still-locked slots as available by hiding
        // NotFound and setting the unlocked sprite. The memory image stays inactive until the slot
        // is actually unlocked. AllowMemory4 covers slots 4 to 6.
        switch (StatManager.AllowMemory4 == true)
        {
            case true:
                if (StatManager.Memory4 == false)
                {
                    m4_NotFound.SetActive(false);
                    m4_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                if (StatManager.Memory5 == false)
                {
                    m5_NotFound.SetActive(false);
                    m5_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                if (StatManager.Memory6 == false)
                {
                    m6_NotFound.SetActive(false);
                    m6_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                break;
            case false:
                break;
        }
        // AllowMemory6 covers slots 7 to 9.
        switch (StatManager.AllowMemory6 == true)
        {
            case true:
                if (StatManager.Memory7 == false)
                {
                    m7_NotFound.SetActive(false);
                    m7_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                if (StatManager.Memory8 == false)
                {
                    m8_NotFound.SetActive(false);
                    m8_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                if (StatManager.Memory9 == false)
                {
                    m9_NotFound.SetActive(false);
                    m9_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                break;
            case false:
                break;
        }
        // AllowMemory10 covers slots 10 to 12.
        switch (StatManager.AllowMemory10 == true)
        {
            case true:
                if (StatManager.Memory10 == false)
                {
                    m10_NotFound.SetActive(false);
                    m10_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                if (StatManager.Memory11 == false)
                {
                    m11_NotFound.SetActive(false);
                    m11_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                if (StatManager.Memory12 == false)
                {
                    m12_NotFound.SetActive(false);
                    m12_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                break;
            case false:
                break;
        }
        // Slot 13 alone depends on AllowMemory12, so the gate and the lock state are folded into
        // one condition.
        switch (StatManager.AllowMemory12 == true && StatManager.Memory13 == false)
        {
            case true:
                m13_NotFound.SetActive(false);
                m13_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                break;
            case false:
                break;
        }
        // AllowMemory14 covers slots 14 and 15.
        switch (StatManager.AllowMemory14 == true)
        {
            case true:
                if (StatManager.Memory14 == false)
                {
                    m14_NotFound.SetActive(false);
                    m14_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                if (StatManager.Memory15 == false)
                {
                    m15_NotFound.SetActive(false);
                    m15_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                }
                break;
            case false:
                break;
        }

        // Selects slot 1's button once every slot's state has been applied.
        _DefaultSelectable.Select();
    }

    /// <summary>
    /// Re-applies Start's first pass to all fifteen slots without touching gates or selection, then
    /// checks for completion. None of the unlock methods in this class call it; they update the
    /// visuals themselves, and the completion check waits for a caller of this method.
    /// </summary>
    public void UpdateImages()
    {
        switch (StatManager.Memory1 == true)
        {
            case true:
                m1_NotFound.SetActive(false);
                m1_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory2 == true)
        {
            case true:
                m2_NotFound.SetActive(false);
                m2_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory3 == true)
        {
            case true:
                m3_NotFound.SetActive(false);
                m3_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory4 == true)
        {
            case true:
                m4_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m4_NotFound.SetActive(false);
                m4_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory5 == true)
        {
            case true:
                m5_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m5_NotFound.SetActive(false);
                m5_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory6 == true)
        {
            case true:
                m6_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m6_NotFound.SetActive(false);
                m6_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory7 == true)
        {
            case true:
                m7_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m7_NotFound.SetActive(false);
                m7_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory8 == true)
        {
            case true:
                m8_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m8_NotFound.SetActive(false);
                m8_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory9 == true)
        {
            case true:
                m9_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m9_NotFound.SetActive(false);
                m9_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory10 == true)
        {
            case true:
                m10_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m10_NotFound.SetActive(false);
                m10_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory11 == true)
        {
            case true:
                m11_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m11_NotFound.SetActive(false);
                m11_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory12 == true)
        {
            case true:
                m12_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m12_NotFound.SetActive(false);
                m12_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory13 == true)
        {
            case true:
                // Unlike Start, this gives slot 13's button the MemoryUnlocked sprite.
                m13_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m13_NotFound.SetActive(false);
                m13_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory14 == true)
        {
            case true:
                m14_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m14_NotFound.SetActive(false);
                m14_Image.SetActive(true);
                break;
            case false:
                break;
        }
        switch (StatManager.Memory15 == true)
        {
            case true:
                m15_Button.GetComponent<Image>().sprite = MemoryUnlocked;
                m15_NotFound.SetActive(false);
                m15_Image.SetActive(true);
                break;
            case false:
                break;
        }

        // == binds tighter than &&, so this is true only when all fifteen flags are set. The job
        // flag is then set to true and is never cleared here.
        switch (StatManager.Memory1 && StatManager.Memory2 && StatManager.Memory3 && StatManager.Memory4 && StatManager.Memory5 && StatManager.Memory6 && StatManager.Memory7 && StatManager.Memory8 && StatManager.Memory9 && StatManager.Memory10 && StatManager.Memory11 && StatManager.Memory12 && StatManager.Memory13 && StatManager.Memory14 && StatManager.Memory15 == true)
        {
            case true:
                JobManager.t015_MemoryLane_complete = true;
                break;
            case false:
                break;
        }
    }

    /// <summary>
    /// Slots 1 to 3 have no gate. The flag is set before anything else, so any repeat call takes
    /// the empty true branch: the count and score rise once per memory, and a repeat plays no
    /// sound.
    /// </summary>
    public void UnlockMemory1()
    {

        switch (StatManager.Memory1 == true)
        {
            case true:
                break;
            case false:
                StatManager.Memory1 = true;
                m1_Image.SetActive(true);
                m1_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                // Each memory adds 0.2, so all fifteen give about 3.0 in total; float addition can
                // leave a small rounding difference.
                StatManager.Memory_CP_Total += 0.2f;
                // SP_DISPLAY is assigned in Start, so an unlock must not run before Start.
                SP_DISPLAY.UpdateScoreDisplay();
                // Requires an active object named Confirm with an AudioSource; it is looked up by
                // name on every unlock.
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Same steps as UnlockMemory1, for slot 2; a repeat call does nothing and plays no sound.
    /// </summary>
    public void UnlockMemory2()
    {

        switch (StatManager.Memory2 == true)
        {
            case true:
                break;
            case false:
                StatManager.Memory2 = true;
                m2_Image.SetActive(true);
                m2_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Same steps as UnlockMemory1, for slot 3.
    /// </summary>
    public void UnlockMemory3()
    {

        switch (StatManager.Memory3 == true)
        {
            case true:
                break;
            case false:
                StatManager.Memory3 = true;
                m3_Image.SetActive(true);
                m3_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Slots 4 to 15 refuse the unlock when the memory is already set or the slot's gate is closed,
    /// and play the object named Cancel instead. Slot 4 uses AllowMemory4.
    /// </summary>
    public void UnlockMemory4()
    {

        switch (StatManager.Memory4 == true || StatManager.AllowMemory4 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory4 = true;
                m4_Image.SetActive(true);
                m4_NotFound.SetActive(false);
                // Example: with AllowMemory4 true and Memory4 false, one call sets Memory4 and
                // raises the count by 1 and the total by 0.2. A second call finds Memory4 true and
                // plays Cancel.
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Gated by AllowMemory4, like slot 4.
    /// </summary>
    public void UnlockMemory5()
    {

        switch (StatManager.Memory5 == true || StatManager.AllowMemory4 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory5 = true;
                m5_Image.SetActive(true);
                m5_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }

    }

    /// <summary>
    /// Gated by AllowMemory4. Slots 4 to 6 share that gate, matching Start's second pass.
    /// </summary>
    public void UnlockMemory6()
    {

        switch (StatManager.Memory6 == true || StatManager.AllowMemory4 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory6 = true;
                m6_Image.SetActive(true);
                m6_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Gated by AllowMemory6, which slots 8 and 9 share.
    /// </summary>
    public void UnlockMemory7()
    {

        switch (StatManager.Memory7 == true || StatManager.AllowMemory6 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory7 = true;
                m7_Image.SetActive(true);
                m7_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Gated by AllowMemory6.
    /// </summary>
    public void UnlockMemory8()
    {

        switch (StatManager.Memory8 == true || StatManager.AllowMemory6 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory8 = true;
                m8_Image.SetActive(true);
                m8_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Gated by AllowMemory6, the last of its three slots.
    /// </summary>
    public void UnlockMemory9()
    {

        switch (StatManager.Memory9 == true || StatManager.AllowMemory6 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory9 = true;
                m9_Image.SetActive(true);
                m9_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Gated by AllowMemory10, which slots 11 and 12 share.
    /// </summary>
    public void UnlockMemory10()
    {

        switch (StatManager.Memory10 == true || StatManager.AllowMemory10 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory10 = true;
                m10_Image.SetActive(true);
                m10_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Gated by AllowMemory10.
    /// </summary>
    public void UnlockMemory11()
    {

        switch (StatManager.Memory11 == true || StatManager.AllowMemory10 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory11 = true;
                m11_Image.SetActive(true);
                m11_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Gated by AllowMemory10.
    /// </summary>
    public void UnlockMemory12()
    {

        switch (StatManager.Memory12 == true || StatManager.AllowMemory10 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory12 = true;
                m12_Image.SetActive(true);
                m12_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// The only slot gated by AllowMemory12.
    /// </summary>
    public void UnlockMemory13()
    {

        switch (StatManager.Memory13 == true || StatManager.AllowMemory12 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory13 = true;
                m13_Image.SetActive(true);
                m13_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }

    /// <summary>
    /// Gated by AllowMemory14, which slot 15 shares.
    /// </summary>
    public void UnlockMemory14()
    {
        switch (StatManager.Memory14 == true || StatManager.AllowMemory14 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory14 = true;
                m14_Image.SetActive(true);
                m14_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }
    /// <summary>
    /// Gated by AllowMemory14. Unlocking the last missing memory here does not set the job
    /// completion flag; that happens only in UpdateImages.
    /// </summary>
    public void UnlockMemory15()
    {

        switch (StatManager.Memory15 == true || StatManager.AllowMemory14 == false)
        {
            case true:
                GameObject.Find("Cancel").GetComponent<AudioSource>().Play();
                break;
            case false:
                StatManager.Memory15 = true;
                m15_Image.SetActive(true);
                m15_NotFound.SetActive(false);
                StatManager.NumberOfMemoriesRegained++;
                StatManager.Memory_CP_Total += 0.2f;
                SP_DISPLAY.UpdateScoreDisplay();
                GameObject.Find("Confirm").GetComponent<AudioSource>().Play();
                break;

        }
    }
}
