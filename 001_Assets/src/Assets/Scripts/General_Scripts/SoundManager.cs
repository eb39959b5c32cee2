/*
 * Mutes or unmutes every AudioSource found in the loaded scenes and keeps the choice in muted.
 * After each scene load it re-applies the mute, so newly created sources follow it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{
    bool muted;

    // Use this for initialization
    void Start()
    {
        muted = false;
    }

    public void DisableAudio()
    {
        // Passes false, so this unmutes; EnableAudio passes true and mutes.
        SetAudioMute(false);
    }

    public void EnableAudio()
    {
        SetAudioMute(true);
    }

    public void ToggleAudio()
    {
        if (muted)
        {
            DisableAudio();
        }
        else
        {
            EnableAudio();
        }
    }

    void SetAudioMute(bool mute)
    {
        foreach (AudioSource audioS in GameObject.FindObjectsOfType(typeof(AudioSource)) as AudioSource[])
        {
            audioS.mute = mute;
        }
        muted = mute;
    }

    void OnEnable()
    {
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    void OnDisable()
    {
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {
        if (muted)
        {
            EnableAudio();
        }
    }
}
