/*
 * PlayLoop starts the Loop audio source 88 seconds after the call.
 */
using UnityEngine;

public class ControlHubMusicManager : MonoBehaviour
{
    public AudioSource Loop;


    void Start()
    {
        
    }

    public void PlayLoop()
    {
        Loop.PlayDelayed(88);
    }

}
