/*
 * Displays a frame rate averaged over half-second windows of real time. The text is green above
 * 50, yellow above 25 and red otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class FPSCounter : MonoBehaviour
{
    private Text _Text;
    private float prevFrameTime, time;
    private int fps;

    private void Awake()
    {
        _Text = GetComponent<Text>();
    }

    private void OnEnable()
    {
        time = 0;
        fps = 0;
        prevFrameTime = 0;
    }

    private void Start()
    {
        prevFrameTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        // Clamp01 caps one frame's gap at one second, so a long stall adds at most 1 s to the
        // window.
        float frameTime = Mathf.Clamp01(Time.realtimeSinceStartup - prevFrameTime);
        time += frameTime;
        ++fps;
        if (time >= (0.5f))
        {
            float curFPS = fps / time;
            if (curFPS > 50)
            {
                _Text.color = Color.green;
            }
            else if (curFPS > 25)
            {
                _Text.color = Color.yellow;
            }
            else
            {
                _Text.color = Color.red;
            }

            if (gameObject.activeSelf)
            {
                _Text.text = string.Format("FPS: {0:F4}", curFPS);
            }

            // Subtracting keeps the overshoot: a window ending at 0.53 s starts the next one at
            // 0.03 s.
            time -= (0.50f);
            fps = 0;
        }
        prevFrameTime = Time.realtimeSinceStartup;
    }
}
