/*
 * Chooses which music layers play at scene start, and how loud, from StatManager.SceneNumber. The
 * other methods then change layer volumes while the scene runs. Layers that start at volume 0 are
 * already playing. The TurnOn, FadeIn and Play methods make them audible, in step with the rest,
 * by setting a volume from OptionManager.MasterMusicLevel. FadeOutAll sets a flag and resets a
 * timer. Update then lowers every layer's volume each frame until the timer passes 1.8 seconds.
 */
using UnityEngine;
using Resources2DDL;

public class ControlRoomMusicManager : MonoBehaviour
{
    // gameobject references
    public GameObject Base_Layer;
    /// <summary>
    /// Each layer pairs a GameObject, which Start activates, with the AudioSource whose playback
    /// and volume the methods change.
    /// </summary>
    public AudioSource BaseLayer;
    public GameObject Meody_Layer;
    public AudioSource MelodyLayer;
    public GameObject SubtleBass_Layer;
    public AudioSource SubtleBassLayer;
    public GameObject PluckedSequence_Layer;
    public AudioSource PluckedSequenceLayer;
    public GameObject Motion_Layer;
    public AudioSource MotionLayer;
    public GameObject DistortedGuitar_Layer;
    public AudioSource DistortedGuitarLayer;
    public GameObject Drums_Layer;
    public AudioSource DrumsLayer;
    public GameObject Major_Track_Object;
    /// <summary>
    /// Major_Track is only assigned by looking up the object named "7 - CR - Major Track". Start
    /// does this for scene 10 and PlayMajorTrack for scene 3, so the field is null until one of
    /// them runs.
    /// </summary>
    AudioSource Major_Track;

    // fade out bool
    bool isFadeOutTiming;
    /// <summary>
    /// Seconds since FadeOutAll was last called; Update ends the fade once this reaches 1.8.
    /// </summary>
    float fadeOutTimer;

    /// <summary>
    /// Each branch tests a different SceneNumber, so at most one runs, and a scene not listed here
    /// (for example 3 or 7) starts no layer in Start.
    /// </summary>
    void Start(){
        // number of days passed for the scene assigns music to layers
        // Scene 2 = Day 1
        if (StatManager.SceneNumber == 1){
            // activated layers at the start of scene = Base, Plucked Sequence, Major, Motion, Subtle Bass, Drums
            Base_Layer.SetActive(true);
            BaseLayer.Play();
            // Playing at zero volume keeps this layer running alongside the others, so a later
            // TurnOnBaseLayer only has to raise the volume.
            BaseLayer.volume = 0f;

            SubtleBass_Layer.SetActive(true);
            SubtleBassLayer.Play();
            SubtleBassLayer.volume = 0f;

            PluckedSequence_Layer.SetActive(true);
            PluckedSequenceLayer.Play();
            PluckedSequenceLayer.volume = 0.22f;

            Motion_Layer.SetActive(true);
            MotionLayer.Play();
            MotionLayer.volume = 0f;

            Drums_Layer.SetActive(true);
            DrumsLayer.Play();
            DrumsLayer.volume = 0f;
        }
        
        // Scene 3 = Day 2
        if (StatManager.SceneNumber == 2){
            // activated layers at the start of scene = Base, Motion, Subtle Bass, Distorted Guitar
            Base_Layer.SetActive(true);
            BaseLayer.Play();
            BaseLayer.volume = 0.18f;

            DistortedGuitar_Layer.SetActive(true);
            DistortedGuitarLayer.Play();
            DistortedGuitarLayer.volume = 0.18f;

            SubtleBass_Layer.SetActive(true);
            SubtleBassLayer.Play();
            SubtleBassLayer.volume = 0.2f;

            Motion_Layer.SetActive(true);
            MotionLayer.Play();
            MotionLayer.volume = 0f;

            // Drums start silent so FadeInDrums or PlayDrums can raise them later.
            DrumsLayer.Play();
            DrumsLayer.volume = 0f;
        }

        // Scene 5 = Day 2 / Scene 6 = Day 3 / Scene 7 = Day 4
        if (StatManager.SceneNumber == 4 || StatManager.SceneNumber == 5 || StatManager.SceneNumber == 6){
            // activated layers at the start of scene = Base, Subtle Bass, Melody
            Base_Layer.SetActive(true);
            BaseLayer.Play();
            BaseLayer.volume = 0.2f;

            SubtleBass_Layer.SetActive(true);
            SubtleBassLayer.Play();
            SubtleBassLayer.volume = 0.2f;

            Meody_Layer.SetActive(true);
            MelodyLayer.Play();
            MelodyLayer.volume = 0.2f;
        }

        if (StatManager.SceneNumber == 8){
            // activated layers at the start of scene
            Base_Layer.SetActive(true);
            BaseLayer.Play();
            BaseLayer.volume = 0.2f;

            SubtleBass_Layer.SetActive(true);
            SubtleBassLayer.Play();
            SubtleBassLayer.volume = 0f;
            
            Meody_Layer.SetActive(true);
            MelodyLayer.Play();
            MelodyLayer.volume = 0f;

            PluckedSequence_Layer.SetActive(true);
            PluckedSequenceLayer.Play();
            PluckedSequenceLayer.volume = 0.2f;

            Motion_Layer.SetActive(true);
            MotionLayer.Play();
            MotionLayer.volume = 0f;

            Drums_Layer.SetActive(true);
            DrumsLayer.Play();
            DrumsLayer.volume = 0f;
        }
        if (StatManager.SceneNumber == 9){
            DistortedGuitar_Layer.SetActive(true);
            DistortedGuitarLayer.Play();
            DistortedGuitarLayer.volume = 0.15f;

            SubtleBass_Layer.SetActive(true);
            SubtleBassLayer.Play();
            SubtleBassLayer.volume = 0.2f;

            Meody_Layer.SetActive(true);
            MelodyLayer.Play();
            MelodyLayer.volume = 0.2f;

            Drums_Layer.SetActive(true);
            DrumsLayer.Play();
            DrumsLayer.volume = 0.23f;
        }
        // control room by itself
        if (StatManager.SceneNumber == 10){
            // activate major track for day 2
            Major_Track_Object.SetActive(true);
            // GameObject.Find only returns active objects, which is why Major_Track_Object is
            // activated on the line above before the lookup.
            Major_Track = GameObject.Find("7 - CR - Major Track").GetComponent<AudioSource>();
            Major_Track.volume = 0.15f;
            Major_Track.Play();
        }
    }

    // fade out handler
    void Update(){
        // Each frame subtracts 0.2 × deltaTime, which is 0.2 per second. Over the 1.8 s window
        // that totals 0.36, so a layer at 0.2 reaches zero after about one second.
        if (isFadeOutTiming){
            fadeOutTimer += Time.deltaTime;

            BaseLayer.volume -= 0.2f * Time.deltaTime;
            MotionLayer.volume -= 0.2f * Time.deltaTime;
            DrumsLayer.volume -= 0.2f * Time.deltaTime;
            DistortedGuitarLayer.volume -= 0.2f * Time.deltaTime;
            SubtleBassLayer.volume -= 0.2f * Time.deltaTime;
            PluckedSequenceLayer.volume -= 0.2f * Time.deltaTime;
            MelodyLayer.volume -= 0.2f * Time.deltaTime;

            // && binds tighter than ||, so this reads as (scene 3 and day 2) or scene 10, the two
            // cases in which Major_Track is assigned.
            if (StatManager.SceneNumber == 3 && TimeManager.DaysPassedStat == 2 || StatManager.SceneNumber == 10){
                Major_Track.volume -= 0.2f * Time.deltaTime;
            }
            
            // The check comes after this frame's decrement, so the last frame can carry the fade
            // slightly past 1.8 s.
            if (fadeOutTimer >= 1.8f){
                isFadeOutTiming = false;
            }
        }
    }

    // called when all layers need to be faded out i.e. going into slate animations
    public void FadeOutAll(){
        // Resetting the timer lets a new call restart a full 1.8 s fade, even while an earlier
        // fade is still running.
        fadeOutTimer = 0f;
        isFadeOutTiming = true;
    }

// day 1 scripts

    // plays base layer
    public void TurnOnBaseLayer(){
        // The on-volume is the master music level minus 0.1, so a level of 0.5 gives 0.4. Unlike
        // the subtle bass and plucked versions, this sets the volume even when the layer is
        // already audible.
        BaseLayer.volume = OptionManager.MasterMusicLevel - 0.1f;
    }
    public void TurnOffBaseLayer(){
        BaseLayer.volume = 0f;
    }

    // plays subtle bass
    public void TurnOnSubtleBassLayer(){
        // The layer is only raised when it is exactly silent, so one already playing (for example
        // at 0.2 from Start) keeps its level.
        if (SubtleBassLayer.volume == 0f){
            SubtleBassLayer.volume = OptionManager.MasterMusicLevel - 0.1f;
        }
    }
    public void TurnOffSubtleBassLayer(){
        SubtleBassLayer.volume = 0f;
    }

    // plays plucked layer
    public void TurnOnPluckedLayer(){
            if (PluckedSequenceLayer.volume == 0f){
                PluckedSequenceLayer.volume = OptionManager.MasterMusicLevel - 0.1f;
        }
    }
    public void TurnOffPluckedLayer(){
        PluckedSequenceLayer.volume = 0f;
    }

    // plays motion layer
    public void TurnOnMotionLayer(){
        MotionLayer.volume = OptionManager.MasterMusicLevel - 0.1f;
    }
    public void TurnOffMotionLayer(){
        MotionLayer.volume = 0f;
    }

    // plays distorted guitar
    public void TurnOnDistortedGuitar(){
        // The distorted guitar uses the full master level, without the 0.1 reduction the other
        // TurnOn methods apply.
        DistortedGuitarLayer.volume = OptionManager.MasterMusicLevel;
    }

// day 2 drum script

    // play/fade in
    public void PlayDrums(){
        // Play restarts the clip from the beginning, while FadeInDrums only changes the volume and
        // keeps the current playback position.
        DrumsLayer.Play();
        DrumsLayer.volume = OptionManager.MasterMusicLevel;
    }
    public void FadeInDrums(){
        DrumsLayer.volume = OptionManager.MasterMusicLevel;
    }
    public void FadeOutDrums(){
        DrumsLayer.volume = 0f;
    }
    // added check for scene as control room is handled in this manager now
    public void PlayMajorTrack(){
        // Only scene 3 starts the track here; in scene 10, Start has already started it.
        if (StatManager.SceneNumber == 3){
            Major_Track_Object.SetActive(true);
            Major_Track = GameObject.Find("7 - CR - Major Track").GetComponent<AudioSource>();
            Major_Track.volume = 0.15f;
            Major_Track.Play();
        }
    }

// day 4 more layers

public void Scene7_StartMusic(){
     // Subtle bass and motion start audible at 0.23, while drums and distorted guitar start
     // silent, ready for FadeInDrums or TurnOnDistortedGuitar.
     SubtleBass_Layer.SetActive(true);
            SubtleBassLayer.Play();
            SubtleBassLayer.volume = 0.23f;

            Motion_Layer.SetActive(true);
            MotionLayer.Play();
            MotionLayer.volume = 0.23f;

            Drums_Layer.SetActive(true);
            DrumsLayer.Play();
            DrumsLayer.volume = 0f;

            DistortedGuitar_Layer.SetActive(true);
            DistortedGuitarLayer.Play();
            DistortedGuitarLayer.volume = 0f;
}

}
