using System;
using System.Collections;
using System.Reflection;
using DrabeLia.Core;
using DrabeLia.Save;
using UnityEngine;

/// <summary>
/// Saves and loads the game: the state of the game's managers (their public fields, static ones and those
/// of the manager in the scene) goes into HS_SaveManager's game data under "Manager.Field", and the options
/// into their own file.
/// GameData is null while there is no save, and the managers then stand at a new game.
/// </summary>
public class SaveLoad : MonoSingleton<SaveLoad>
{
    private const string OPTIONS_FILENAME = "Options";
    private const string SAVE_FILENAME = "SaveData";
    private const string SAVED_KEY = "SaveLoad.Saved";

    private static readonly Type[] _Managers =
    {
        typeof(StatManager), typeof(TimeManager), typeof(RennovationManager), typeof(JobManager),
        typeof(StaffManager), typeof(TutorialManager), typeof(CharacterDialogueManager), typeof(TieManager),
        typeof(MemoDisplayManager), typeof(LocationManager), typeof(OverworldStaffSpawner), typeof(RandD_StaffManager),
        typeof(TaskManager)
    };

    [Serializable]
    private class Box<T>
    {
        public T Value;
    }

    public static SaveLoad saveload
    {
        get { return Instance; }
    }

    public OptionData Options { get; private set; }
    public HS_SaveData GameData { get; private set; }
    public event Action<OptionData> OptionsDataChanged;

    private void Awake()
    {
        // The save system reads at once, so the options and the save are here when Awake returns.
        Options = OptionData.Default();
        StartCoroutine(SaveManager.Instance.LoadFromFile(OPTIONS_FILENAME, json =>
        {
            if (!string.IsNullOrEmpty(json))
                JsonUtility.FromJsonOverwrite(json, Options);
        }));
        StartCoroutine(ReadGameData());
    }

    private void Start()
    {
        OptionsDataChanged.SafeInvoke(Options);
    }

    private IEnumerator ReadGameData()
    {
        var saves = HS_SaveManager.Instance;
        var load = StartCoroutine(saves.LoadGameData());
        GameData = saves.GameData.GetBool(SAVED_KEY) ? saves.GameData : null;
        if (GameData == null)
            WI_HUD.Instance.ResetManagers();
        yield return load;
    }

    /// <summary>
    /// Writes the state of the game's managers to the save.
    /// </summary>
    public void Save()
    {
        Debug.Log("[SaveLoad] Save");
        GameData = new HS_SaveData();
        GameData.SetBool(SAVED_KEY, true);

        foreach (var manager in _Managers)
        {
            var instance = FindObjectOfType(manager);
            foreach (var field in StateFields(manager, instance))
            {
                string key = manager.Name + "." + field.Name;
                object value = field.GetValue(instance);
                if (value is bool)
                    GameData.SetBool(key, (bool)value);
                else if (value is int)
                    GameData.SetInt(key, (int)value);
                else if (value is float)
                    GameData.SetFloat(key, (float)value);
                else if (field.FieldType == typeof(string))
                    GameData.SetString(key, (string)value);
                else
                    GameData.SetString(key, JsonUtility.ToJson(BoxOf(field.FieldType, value)));
            }
        }

        HS_SaveManager.Instance.GameData = GameData;
        HS_SaveManager.Instance.SaveStoryDataNow();
    }

    /// <summary>
    /// Reads the save back into the game's managers.
    /// </summary>
    public IEnumerator Load()
    {
        Debug.Log("[SaveLoad] Load");
        yield return StartCoroutine(ReadGameData());
        if (GameData == null)
            yield break;

        foreach (var manager in _Managers)
        {
            var instance = FindObjectOfType(manager);
            foreach (var field in StateFields(manager, instance))
            {
                string key = manager.Name + "." + field.Name;
                var type = field.FieldType;
                if (type == typeof(bool))
                    field.SetValue(instance, GameData.GetBool(key, (bool)field.GetValue(instance)));
                else if (type == typeof(int))
                    field.SetValue(instance, GameData.GetInt(key, (int)field.GetValue(instance)));
                else if (type == typeof(float))
                    field.SetValue(instance, GameData.GetFloat(key, (float)field.GetValue(instance)));
                else if (type == typeof(string))
                    field.SetValue(instance, GameData.GetString(key, (string)field.GetValue(instance)));
                else
                {
                    string json = GameData.GetString(key, null);
                    if (json == null)
                        continue;
                    var box = BoxOf(type, null);
                    JsonUtility.FromJsonOverwrite(json, box);
                    field.SetValue(instance, box.GetType().GetField("Value").GetValue(box));
                }
            }
        }
    }

    /// <summary>
    /// Saves the options and applies them.
    /// </summary>
    public void SaveOptionsData()
    {
        SaveManager.Instance.SaveToFile(OPTIONS_FILENAME, "Options Data", JsonUtility.ToJson(Options));
        OptionsDataChanged.SafeInvoke(Options);
    }

    /// <summary>
    /// Deletes the save and puts the game's managers back to a new game.
    /// </summary>
    public void DeleteSavedData()
    {
        Debug.Log("[SaveLoad] DeleteSavedData");
        SaveManager.Instance.DeleteFile(SAVE_FILENAME);
        HS_SaveManager.Instance.GameData = null;
        GameData = null;
        WI_HUD.Instance.ResetManagers();
    }

    private static FieldInfo[] StateFields(Type manager, UnityEngine.Object instance)
    {
        var flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly | (instance ? BindingFlags.Instance : 0);
        return Array.FindAll(manager.GetFields(flags), field =>
            !field.IsInitOnly && !field.IsLiteral &&
            !typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType) &&
            !typeof(Delegate).IsAssignableFrom(field.FieldType));
    }

    private static object BoxOf(Type type, object value)
    {
        var box = Activator.CreateInstance(typeof(Box<>).MakeGenericType(type));
        box.GetType().GetField("Value").SetValue(box, value);
        return box;
    }
}
