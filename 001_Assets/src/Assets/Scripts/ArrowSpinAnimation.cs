using UnityEngine;

/// <summary>
/// The spinning "next line" arrow of the dialogue boxes. The dialogue managers raise ArrowOnScreen every frame
/// while a line is fully shown and waits for the player; once they stop (the player moved on, or a choice is
/// asked) the arrow goes: an arrow spawned for the line is destroyed, the scene's own arrow is hidden.
/// </summary>
public class ArrowSpinAnimation : MonoBehaviour
{
    public static bool ArrowOnScreen;

    public float SpinSpeed = 180f;  // degrees per second

    static int _Frame = -1;
    static bool _Shown;

    void Update()
    {
        transform.Rotate(new Vector3(0f, SpinSpeed * Time.deltaTime, 0f));
    }

    void LateUpdate()
    {
        // Read and clear the flag once a frame, so every arrow sees the same value.
        if (_Frame != Time.frameCount)
        {
            _Frame = Time.frameCount;
            _Shown = ArrowOnScreen;
            ArrowOnScreen = false;
        }

        if (!_Shown)
        {
            if (gameObject.name.EndsWith("(Clone)"))
            {
                Destroy(gameObject);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
