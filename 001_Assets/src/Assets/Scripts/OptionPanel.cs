/*
 * Options panel that copies the saved options into its controls when activated. On submit or
 * cancel it writes the control values back, applies them to the audio mixer and screen, saves them
 * and returns to the pause menu or main menu. Controls are found by GameObject name in Awake. The
 * language control applies a new language as soon as it changes, so Activate remembers the
 * language to restore on cancel.
 */
using DrabeLia.Localization;
using DrabeLia.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using DrabeLia.Core;
using System;
using Resources2DDL;

public class OptionPanel : BasePanel
{
    #region Private
    private SliderControl _MasterVolume;
    private SliderControl _MusicVolume;
    private SliderControl _SFXVolume;
    private SliderControl _TextSpeed;
    private ToggleControl _Fullscreen;
    private ResolutionControl _Resolution;
    private ToggleControl _Subtitles;
    private LanguageControl _Language;
    private string _TempLanguage;
    #endregion

    #region Unity Methods
    protected override void Awake()
    {
        base.Awake();

        // Controls are matched by GameObject name; an unlisted name is ignored, and the as cast
        // leaves the field null if the control has another type.
        foreach (var control in ControlList)
        {
            switch (control.name)
            {
                case "Volume":
                    _MasterVolume = control as SliderControl;
                    break;
                case "Music":
                    _MusicVolume = control as SliderControl;
                    break;
                case "SFX":
                    _SFXVolume = control as SliderControl;
                    break;
                case "Text Speed":
                    _TextSpeed = control as SliderControl;
                    break;
                case "Fullscreen":
                    _Fullscreen = control as ToggleControl;
                    break;
                case "Resolution":
                    _Resolution = control as ResolutionControl;
                    break;
                case "Subtitles":
                    _Subtitles = control as ToggleControl;
                    break;
                case "Language":
                    _Language = control as LanguageControl;
                    // Language changes apply live through LanguageChanged, not only on submit.
                    _Language.OnChange += LanguageChanged;
                    break;
            }
        }
    }
    #endregion

    #region Public Methods
    public override void Activate()
    {
        var data = SaveLoad.saveload.Options;
        Debug.LogFormat("Current Options: {0}", data);
        _MasterVolume.FloatValue = data.MasterVolume;
        _MusicVolume.FloatValue = data.MasterMusicVolume;
        _SFXVolume.FloatValue = data.MasterSFXLevel;
        _TextSpeed.FloatValue = data.textSpeed;
        // Toggle index 1 means on; the resolution is given as a string such as "1920x1080", built
        // from the current screen size.
        _Fullscreen.Index = Screen.fullScreen ? 1 : 0;
        _Resolution.StringValue = string.Format("{0}x{1}", Screen.width, Screen.height);
        _Subtitles.Index = data.Subtitles ? 1 : 0;
        // Saved so OnCancel can undo a language picked while the panel was open.
        _TempLanguage = _Language.LanguageId;

        // The language control is hidden and disabled unless the HUD allows it;
        // MainMenuManager.ConfirmNewGame turns that on.
        _Language.gameObject.SetActive(WI_HUD.Instance.ShowLanguage);
        _Language.interactable = WI_HUD.Instance.ShowLanguage;

        base.Activate();
        ControlList[0].Select();
    }

    public override void OnSubmit(BaseEventData eventData)
    {
        Debug.Log("OnSubmit");
        SetOptions();
    }

    public override void OnCancel(BaseEventData eventData)
    {
        Debug.Log("OnCancel");
        //Set the language back to the temp variable.
        _Language.LanguageId = _TempLanguage;

        // Only the language is reverted; the current slider, toggle and resolution values are
        // still applied and saved by SetOptions.
        SetOptions();
    }

    public override void OnRestore(BaseEventData eventData)
    {
        // Only the controls change here; values reach the mixer, screen and save file on submit or
        // cancel. Fullscreen and resolution keep their current values.
        _MasterVolume.FloatValue = OptionManager.DEFAULT_MASTER_VOLUME;
        _MusicVolume.FloatValue = OptionManager.DEFAULT_MUSIC_VOLUME;
        _SFXVolume.FloatValue = OptionManager.DEFAULT_SFX_VOLUME;
        _TextSpeed.FloatValue = OptionManager.DEFAULT_TEXT_SPEED;

        _Subtitles.Index = OptionManager.DEFAULT_SUBTITLES ? 1 : 0;
        _Language.LanguageId = OptionManager.DEFAULT_LANGUAGE;
    }

    public void ShowOptions()
    {
        Manager.ShowPanel("Options");
    }

    public void HideOptions()
    {
        Manager.ShowPanel("MAIN_ELEMENTS");
    }
    #endregion

    #region Private Methods
    private bool _InsideLanguageChanged;
    private void LanguageChanged()
    {
        // The guard turns a call that arrives while the language is being assigned into a no-op,
        // so a change event raised by that assignment cannot recurse.
        if (!_InsideLanguageChanged)
        {
            _InsideLanguageChanged = true;
            MonoSingletonPrefab<LocalizationSystem>.Instance.CurrentLanguage = _Language.LanguageId;
            _InsideLanguageChanged = false;
        }
    }

    private void SetOptions()
    {

        Debug.Log("Setting Options");
        var data = SaveLoad.saveload.Options;
        data.MasterVolume = _MasterVolume.FloatValue;
        data.MasterMusicVolume = _MusicVolume.FloatValue;
        data.MasterSFXLevel = _SFXVolume.FloatValue;
        data.textSpeed = _TextSpeed.FloatValue;

        // SET AUDIO LEVELS
        float masterVol = _MasterVolume.FloatValue / 100;
        float musicVol = _MusicVolume.FloatValue / 100;
        float SFXvol = _SFXVolume.FloatValue / 100;

        // Mixer parameters take decibels: each 0–100 slider value is divided by 100 and converted,
        // e.g. 50 → 0.5 → 20·log10(0.5) ≈ −6 dB, and 100 → 0 dB.
        WI_HUD.Instance.MasterMixer.SetFloat("MasterVol", ScaleVolume(masterVol));
        WI_HUD.Instance.MasterMixer.SetFloat("MusicVol", ScaleVolume(musicVol));
        WI_HUD.Instance.MasterMixer.SetFloat("SFXVol", ScaleVolume(SFXvol));

        // SET RESOLUTION
        bool fullscreen = _Fullscreen.Index == 1;
        // Applied even when unchanged, so every submit sets the current resolution and fullscreen
        // mode again.
        var res = _Resolution.Value;
        Screen.SetResolution(res.width, res.height, fullscreen);

        data.Subtitles = _Subtitles.Index == 1;
        data.LanguageId = _Language.LanguageId;

        // Need to save options
        SaveLoad.saveload.SaveOptionsData();

        // If Pause Menu, show back
        if (WI_HUD.Instance.PauseMenuBackground.activeSelf)
        {
            // Returning to the pause menu also shows the pause text again, which
            // PausePanel.Options hid.
            Manager.ShowPanel("PauseMenu");
            WI_HUD.Instance.PauseText.SetActive(true);
        }
        else
        {
            HideOptions();
        }
    }

    private float ScaleVolume(float val)
    {
        // Log10(0) is negative infinity, so zero maps to −80 dB, the mixer's floor; 0.1 gives −20
        // dB.
        if (val == 0)
            return -80;
        return 20 * Mathf.Log10(val);
    }
    #endregion
}
