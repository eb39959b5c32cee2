using System;
using System.Collections;
using UnityEngine;
using DrabeLia.Core;
using DrabeLia.Save;
using DrabeLia.Localization;
using System.Collections.Generic;

/// <summary>
/// Handles saving and loading the file based game data.
/// </summary>
public class HS_SaveManager : MonoSingleton<HS_SaveManager>
{
    private const string OPTIONS_FILENAME = "OptionsData";
    private const string SAVE_FILENAME = "SaveData";

    public HS_OptionsData Options { get; set; }
    public HS_SaveData GameData { get; set; }

    private bool _SaveQueued;

    private void Awake()
    {
        StartCoroutine(DelayedSaveChecker());
    }

    private IEnumerator DelayedSaveChecker()
    {
        // Polls every 10 seconds, so any number of SaveGameData calls in that window produce one
        // write. Unity stops this coroutine when the object is disabled or destroyed, and a queued
        // save then waits for SaveStoryDataNow.
        while (true)
        {
            yield return new WaitForSeconds(10);

            if (_SaveQueued)
                SaveStoryDataNow();
        }
    }

    public void SaveStoryDataNow()
    {
        _SaveQueued = false;
        SaveGameDataInternal();
    }

    public IEnumerator WaitForInit()
    {
        yield return StartCoroutine(SaveManager.Instance.WaitForInit());
    }

    /// <summary>
    /// Loads the options settings from the file system and caches
    /// it in the Options property. If the options have already been
    /// loaded, there will be no extra processing.
    /// </summary>
    public IEnumerator LoadOptionsData()
    {
        // This early return also skips OptionsDataChanged.
        if (Options != null)
            yield break;

        // Defaults come first because FromJsonOverwrite only sets fields present in the JSON. A
        // missing or empty file keeps every default, and a failed parse keeps whatever was set
        // before the exception.
        Options = HS_OptionsData.Default();

        yield return StartCoroutine(SaveManager.Instance.LoadFromFile(OPTIONS_FILENAME, json =>
        {
            if(!string.IsNullOrEmpty(json))
                try { JsonUtility.FromJsonOverwrite(json, Options); }
                catch (Exception e) { Debug.LogException(e); }
        }));

        OptionsDataChanged.SafeInvoke(Options);
    }

    /// <summary>
    /// Saves the Options to file.
    /// </summary>
    public void SaveOptionsData()
    {
        Debug.Log("SaveDataOptions Start");
        
        var json = JsonUtility.ToJson(Options);
        SaveManager.Instance.SaveToFile(OPTIONS_FILENAME, "Options Data", json);

        OptionsDataChanged.SafeInvoke(Options);
        Debug.Log("SaveDataOptions End");
    }

    /// <summary>
    /// Loads the game data from file.
    /// </summary>
    public IEnumerator LoadGameData()
    {
       
        // Unlike options, game data is always rebuilt and reread, never cached.
        GameData = new HS_SaveData();

        yield return StartCoroutine(SaveManager.Instance.LoadFromFile(SAVE_FILENAME, json =>
        {
            if (!string.IsNullOrEmpty(json))
                try { JsonUtility.FromJsonOverwrite(json, GameData); }
                catch (Exception e) { Debug.LogException(e); }
        }));

        GameDataChanged.SafeInvoke(GameData);
    }

    /// <summary>
    /// Queues the game data to be saved to file.
    /// </summary>
    public void SaveGameData()
    {
        _SaveQueued = true;
    }

    private void SaveGameDataInternal()
    {
        var json = JsonUtility.ToJson(GameData);
        SaveManager.Instance.SaveToFile(SAVE_FILENAME, "Game Data", json);
    }

    /// <summary>
    /// Resets the system back to nothing loaded.
    /// </summary>
    public void ResetSystem()
    {
        GameData = null;
        Options = null;
    }

    /// <summary>
    /// Clears the game data
    /// </summary>
    public void ClearGameData()
    {
        GameData = new HS_SaveData();
        // The empty data reaches the file on the next 10-second check.
        SaveGameData();
    }

    /// <summary>
    /// Clears the options data
    /// </summary>
    public void ClearOptionsData()
    {
        // Only drops the cache so the next LoadOptionsData rereads the file. The file itself is
        // untouched.
        Options = null;
    }

    public event Action<HS_OptionsData> OptionsDataChanged;
    public event Action<HS_SaveData> GameDataChanged;
}
