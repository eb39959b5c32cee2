using UnityEngine;

namespace Resources2DDL
{
    /// <summary>Music day and night overworld handler
    /// </summary>
	public class MusicManager : MonoBehaviour
    {

        public GameObject OverworldMusic;
        public GameObject OverworldMusicNight;

        // Use this for initialization
        void Start()
        {
            // Checked only at Start: night music replaces the day track only if sleeping at that
            // moment.
            if (TimeManager.Sleeping == true)
            {
                OverworldMusic.SetActive(false);
                OverworldMusicNight.SetActive(true);
            }
        }
    }
}
