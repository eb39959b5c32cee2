using UnityEngine;

/// <summary>
/// The blur of the main camera (on "Main Camera"), used behind the pause menu and the task screen.
/// The blur is the float "_Size" of the camera's blur material: 0 is sharp, BlurSize fully blurred.
/// </summary>
public class CameraControls : MonoBehaviour
{
    public static CameraControls Instance { get; private set; }

    public Material BlurMat;
    public float BlurSize = 3f;
    public float FadeSpeed = 2f;    // _Size per second

    float _Size;
    float _Target;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    void Update()
    {
        if (_Size != _Target)
        {
            // Unscaled: the pause menu stops time.
            _Size = Mathf.MoveTowards(_Size, _Target, FadeSpeed * Time.unscaledDeltaTime);
            ApplyBlur();
        }
    }

    public void TurnOnBlur()
    {
        _Size = _Target = BlurSize;
        ApplyBlur();
    }

    public void TurnOffBlur()
    {
        _Size = _Target = 0f;
        ApplyBlur();
    }

    public void FadeInBlur()
    {
        _Target = BlurSize;
    }

    public void FadeOutBlur2()
    {
        _Target = 0f;
    }

    void ApplyBlur()
    {
        if (BlurMat)
        {
            BlurMat.SetFloat("_Size", _Size);
        }
    }
}
