/*
 * Static option values shared across scenes: defaults and current values for master, music and SFX
 * volume, text speed, cursor visibility, subtitles and a default language. The current values take
 * their defaults once, at type initialization, because the DEFAULT_ fields are declared first.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.Audio;

namespace Resources2DDL
{
	public class OptionManager : MonoBehaviour
	{

	    public static float DEFAULT_MASTER_VOLUME = 50f;
	    public static float DEFAULT_MUSIC_VOLUME = 60f;
	    public static float DEFAULT_SFX_VOLUME = 50f;
	    public static float DEFAULT_TEXT_SPEED = 0f;

	    public static bool DEFAULT_CURSOR = false;

	    public static bool DEFAULT_SUBTITLES = false;

	    public static string DEFAULT_LANGUAGE = "en";

	    /// <summary>
	    /// These are copies taken at initialization, so later changes to a DEFAULT_ field do not
	    /// change the current value.
	    /// </summary>
	    public static float MasterVolumeLevel = DEFAULT_MASTER_VOLUME;
	    public static float MasterMusicLevel = DEFAULT_MUSIC_VOLUME;
	    public static float MasterSFXLevel = DEFAULT_SFX_VOLUME;

	    public static float textSpeed = DEFAULT_TEXT_SPEED;

	    public static bool CursorVisible = DEFAULT_CURSOR;

		public static bool  SubtitlesEnabled= DEFAULT_SUBTITLES;
	}
}
