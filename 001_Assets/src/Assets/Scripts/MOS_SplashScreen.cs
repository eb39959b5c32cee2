using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The HUD's cover for the logo scene. The scene's VideoManager plays the splash videos and TimerToStartScreen
/// moves on to the main menu; this keeps the frontend hidden and covers the screen until the first splash
/// video is playing, so nothing else shows before the logos.
/// </summary>
public class MOS_SplashScreen : MonoBehaviour
{
    public IEnumerator Initialize()
    {
        string scene = SceneManager.GetActiveScene().name;

        WI_HUD.Instance.MenuScreen.gameObject.SetActive(false);
        gameObject.SetActive(true);

        while (SceneManager.GetActiveScene().name == scene
            && !(VideoManager.Instance && VideoManager.Instance.FullScreenVideo.IsPlaying))
        {
            yield return null;
        }

        gameObject.SetActive(false);
    }
}
