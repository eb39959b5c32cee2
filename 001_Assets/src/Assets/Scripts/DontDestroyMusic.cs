/*
 * Chooses a day or night AudioSource from TimeManager.Sleeping and starts or stops the overworld
 * music by scene name. Start decides for the first scene, using this object's own AudioSource.
 * OnLevelWasLoaded picks the source again after each load, starts it if the theme flag is clear,
 * then stops it again in the listed menu, story and room scenes. OverworldThemeIsPlaying stops a
 * running theme from restarting on each load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroyMusic : MonoBehaviour
{
    AudioSource overWorldMusic;
    public GameObject overWorldMusic_Night;

    bool OverworldThemeIsPlaying;
    private void Awake (){   
        if(TimeManager.Sleeping == true){
            overWorldMusic = overWorldMusic_Night.GetComponent<AudioSource>();
        }
        else{
            overWorldMusic = GetComponent<AudioSource>();
        }      
    }

    public void Start(){
        if (SceneManager.GetActiveScene().name == "0_SeldavikLogo" || 
            SceneManager.GetActiveScene().name == "1_MainMenu" || 
            SceneManager.GetActiveScene().name == "5_ControlRoomHub" ||
            //Scene names for TEDDYS ROOM
            SceneManager.GetActiveScene().name == "5_TedsRoom" ||
            SceneManager.GetActiveScene().name == "5_MemoryBank" ||
            SceneManager.GetActiveScene().name == "3_Chapter0" ||
            SceneManager.GetActiveScene().name == "2_SaveInfoScreen" ||
            SceneManager.GetActiveScene().name == "4_ChapterScreen") {        
            // Start uses this object's own AudioSource, not overWorldMusic, so the night source is
            // not affected here.
            gameObject.GetComponent<AudioSource>().Stop();
        }
        else{
            gameObject.GetComponent<AudioSource>().Play();
        }
    }

    public void OnLevelWasLoaded(){
        if(TimeManager.Sleeping == true){
            overWorldMusic = overWorldMusic_Night.GetComponent<AudioSource>();
        }
        else{
            overWorldMusic = GetComponent<AudioSource>();
        }

        // A listed scene starts the music here and then stops it below, which clears the flag, so
        // the next load into any scene starts the music again at volume 0.14.
        if(OverworldThemeIsPlaying == false){
            overWorldMusic.volume = 0.14F;
            overWorldMusic.Play();
            OverworldThemeIsPlaying = true;
        }

        if(SceneManager.GetActiveScene().name == "1_MainMenu" || 
           SceneManager.GetActiveScene().name == "5_ControlRoomHub" ||
           SceneManager.GetActiveScene().name == "5_TedsRoom" ||
           SceneManager.GetActiveScene().name == "5_TeddysRoom" ||
           SceneManager.GetActiveScene().name == "3_Chapter0" || 
           SceneManager.GetActiveScene().name == "5_ControlMainStory2" ||
           SceneManager.GetActiveScene().name == "5_HR_Office" ||
           SceneManager.GetActiveScene().name == "5_ReverieBar" ||
           SceneManager.GetActiveScene().name == "2_SaveInfoScreen" ||
           SceneManager.GetActiveScene().name == "5_MemoryBank" ||
           SceneManager.GetActiveScene().name == "4_ChapterScreen" || 
           SceneManager.GetActiveScene().name == "5_ControlRoomHub" ||
           SceneManager.GetActiveScene().name == "8_Credits") {
            overWorldMusic.Stop();
            OverworldThemeIsPlaying = false;
        }
        // The new-day transition scene also stops the music and clears the flag.
        if(SceneManager.GetActiveScene().name == "7_NewDayTransition"){
            overWorldMusic.Stop();
            OverworldThemeIsPlaying = false;
        }
    }
}
