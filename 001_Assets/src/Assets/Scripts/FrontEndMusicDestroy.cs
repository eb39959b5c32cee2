/*
 * Keeps one front-end music object alive across scene loads. The first instance is stored in a
 * static field and marked DontDestroyOnLoad, and later copies destroy themselves in Awake. After
 * the save info, control room hub or Ted's room scene loads, Update lowers the volume by 0.04 per
 * second and destroys the object at zero; from volume 1 that takes 25 seconds. A scene named
 * LeftHemisphereBottom destroys it at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class FrontEndMusicDestroy : MonoBehaviour
{
    static FrontEndMusicDestroy DONT_DESTROY;//don't want to destroy on load
    bool FadeOut;
    AudioSource music;

    // Start is called before the first frame update
    void Start()
    {
        music = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (FadeOut == true)
        {
            music.volume -= 0.04f * Time.deltaTime;
            
            if (music.volume <= 0f)
            {
                Destroy(gameObject);
            }
        }
    }

    private void Awake()
    {
        if (!DONT_DESTROY)
        {
            DONT_DESTROY = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    public void OnLevelWasLoaded()
    {
        if (SceneManager.GetActiveScene().name == "2_SaveInfoScreen" || SceneManager.GetActiveScene().name == "5_ControlRoomHub" || SceneManager.GetActiveScene().name == "5_TedsRoom")
        {
            FadeOut = true;
        }
        if (SceneManager.GetActiveScene().name == "LeftHemisphereBottom")
        {
            Destroy(gameObject);
        }
        
    }
}
