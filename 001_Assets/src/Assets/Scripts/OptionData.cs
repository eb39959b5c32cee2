using UnityEngine;
using Resources2DDL;

/// <summary>
/// Contains all the options currently in the game.
/// </summary>
public class OptionData : ScriptableObject
{
    /// <summary>
    /// Option for the volume level of the game.
    /// </summary>
    public float MasterVolume;
    
    /// <summary>
    /// speed for the text.
    /// </summary>
    public float textSpeed;

    /// <summary>
    /// Option for the music volume.
    /// </summary>
    public float MasterMusicVolume;
    
    /// <summary>
    /// Option for the Master SFX volume.
    /// </summary>
    public float MasterSFXLevel;
    
    /// <summary>
    /// Option for the subtitles.
    /// </summary>
    public bool Subtitles;
    
    /// <summary>
    /// The selected language Id used for localization.
    /// </summary>
    public string LanguageId;

    /// <summary>
    /// Builds an in-memory instance filled with OptionManager's defaults. CreateInstance makes a
    /// new object on each call that is not saved as an asset, so the caller holds the only
    /// reference.
    /// </summary>
    public static OptionData Default()
    {
        OptionData options = CreateInstance<OptionData>();

        options.MasterVolume   = OptionManager.DEFAULT_MASTER_VOLUME;
        options.MasterMusicVolume = OptionManager.DEFAULT_MUSIC_VOLUME;
        options.MasterSFXLevel =  OptionManager.DEFAULT_SFX_VOLUME;
        options.textSpeed      =  OptionManager.DEFAULT_TEXT_SPEED;
        options.Subtitles      =  OptionManager.DEFAULT_SUBTITLES;
        options.LanguageId     =  OptionManager.DEFAULT_LANGUAGE;

        return options;
    }
}
