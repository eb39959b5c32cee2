/*
 * Animates a blur material's _Size. Start sets it to 4 and then begins a ramp of 1.8 per second of
 * elapsed time; Update stops the ramp once 1.5 seconds pass, leaving the size near 2.7.
 * FadeOutBlur restarts the timer with a slower 0.7 ramp that ends near 1.05, and fades out the
 * black overlay at the same time.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInBlur : MonoBehaviour
{
    public Shader BlurShader;
    public Material BlurMat;

    bool isBlurTiming;
    bool blurTrigger2;
    bool fadeOutBlurPlease;
    float blurTimer;

    //block overlay
    public GameObject BlackOverlay;
    Animator BlackOverlayAni;

    // Start is called before the first frame update
    void Start()
    {
        blurTimer = 0f;
        blurTrigger2 = true;
        BlurMat.SetFloat("_Size", 4f);
        isBlurTiming = true;

        BlackOverlayAni = BlackOverlay.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isBlurTiming == true)
        {
            if (!fadeOutBlurPlease)
            {
                blurTimer += Time.deltaTime;
                BlurMat.SetFloat("_Size", blurTimer * 1.8f);
            }

            if (fadeOutBlurPlease)
            {
                blurTimer += Time.deltaTime;
                BlurMat.SetFloat("_Size", blurTimer * 0.7f);
            }
        }

        if (blurTimer >= 1.5f && blurTrigger2 == true)//end timing sequence
        {
            isBlurTiming = false;
            blurTimer = 0f;
            blurTrigger2 = false;
        }
    }

    public void FadeOutBlur()
    {
        fadeOutBlurPlease = true;
        blurTimer = 0f;
        isBlurTiming = true;
        blurTrigger2 = true;
        BlackOverlayAni.SetTrigger("FadeOut");
    }
}
