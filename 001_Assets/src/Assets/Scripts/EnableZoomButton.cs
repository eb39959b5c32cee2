/*
 * Reveals a hidden zoom button after a delay. EnableZoom starts a timer that Update advances; at
 * 4.4 seconds the button becomes clickable and visible, and at 5 seconds the timer stops and this
 * component disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnableZoomButton : MonoBehaviour
{
    public Button ZoomButton;

    bool isZoomAppearTiming;

    float zoomAppearTimer;

    // Update is called once per frame
    void Update()
    {
        if (isZoomAppearTiming == true)
        {
            zoomAppearTimer += Time.deltaTime;

            if (zoomAppearTimer >= 4.4f)
            {
                ZoomButton.interactable = true;
                ZoomButton.image.enabled = true;
            }

            if (zoomAppearTimer >= 5f)
            {
                isZoomAppearTiming = false;
                gameObject.GetComponent<EnableZoomButton>().enabled = false;
            }
        }
    }

    public void EnableZoom()
    {
        isZoomAppearTiming = true;
    }
}
