/*
 * Holds game options in a ScriptableObject and save values in four typed, string-keyed
 * dictionaries. Unity's serializer does not store Dictionary, so HS_SaveData mirrors each
 * dictionary into a list of key/value pair objects. OnBeforeSerialize copies the dictionaries into
 * the lists, and OnAfterDeserialize rebuilds the dictionaries from them. Game code reads and
 * writes only through the typed Get and Set methods.
 */
using System.Collections.Generic;
using UnityEngine;
using Resources2DDL;
using UnityEngine.Serialization;

[System.Serializable]
public class HS_OptionsData : ScriptableObject
{
    public float Volume;
    public float SFX;
    public float Brightness;
    public float Gamma;
    public string Language;
    public bool Subtitles;
    public bool BrightnessScreenShown;

    /// <summary>
    /// Only volume, SFX, subtitles and language get defaults from OptionManager; brightness and
    /// gamma stay 0 and BrightnessScreenShown stays false.
    /// </summary>
    public static HS_OptionsData Default()
    {
        var result = ScriptableObject.CreateInstance<HS_OptionsData>();
        result.Volume = OptionManager.DEFAULT_MUSIC_VOLUME;
        result.SFX = OptionManager.DEFAULT_SFX_VOLUME;
        result.Subtitles = OptionManager.DEFAULT_SUBTITLES;
        result.Language = OptionManager.DEFAULT_LANGUAGE;
        return result;
    }
}

[System.Serializable]
public class SerializedPair<T>
{
	public string Key;
	public T Value;
}

/// <summary>
/// Closed subclasses give each list a concrete element type that meets the SerializedPair and new()
/// constraints of the conversion helpers.
/// </summary>
[System.Serializable]
public class SerializedBool : SerializedPair<bool> {}
[System.Serializable]
public class SerializedInt : SerializedPair<int> {}
[System.Serializable]
public class SerializedFloat : SerializedPair<float> {}
[System.Serializable]
public class SerializedString : SerializedPair<string> {}

[System.Serializable]
public class HS_SaveData : ISerializationCallbackReceiver
{

	[SerializeField] List<SerializedBool> _BoolList = new List<SerializedBool>();
	[SerializeField] List<SerializedInt> _IntList = new List<SerializedInt>();
	[SerializeField] List<SerializedFloat> _FloatList = new List<SerializedFloat>();
	[SerializeField] List<SerializedString> _StringList = new List<SerializedString>();

	Dictionary<string, bool> _BoolDict = new Dictionary<string, bool>();
	Dictionary<string, int> _IntDict = new Dictionary<string, int>();
	Dictionary<string, float> _FloatDict = new Dictionary<string, float>();
	Dictionary<string, string> _StringDict = new Dictionary<string, string>();

    /// <summary>
    /// Each type has its own dictionary, so a key stored with SetInt is not found by GetBool.
    /// Missing keys return the caller's default without storing it.
    /// </summary>
    public bool GetBool(string key, bool defaultValue = false)
    {
		return GetValue<bool>(_BoolDict, key, defaultValue);
	}

	public int GetInt(string key, int defaultValue = 0)
    {
		return GetValue<int>(_IntDict, key, defaultValue);
	}

	public float GetFloat(string key, float defaultValue = 0)
    {
		return GetValue<float>(_FloatDict, key, defaultValue);
	}

	public string GetString(string key, string defaultValue = "")
    {
		return GetValue<string>(_StringDict, key, defaultValue);
	}

	T GetValue<T>(Dictionary<string, T> dict, string key, T defaultValue)
    {
		T result;
		if (dict.TryGetValue(key, out result))
        {
			return result;
		}
		return defaultValue;
	}

	/// <summary>
	/// Indexer assignment adds or overwrites, so setting a key twice keeps the last value.
	/// </summary>
	public void SetBool(string key, bool value)
    {
		_BoolDict[key] = value;
	}

	public void SetInt(string key, int value)
    {
		_IntDict[key] = value;
	}

	public void SetFloat(string key, float value)
    {
		_FloatDict[key] = value;
	}

	public void SetString(string key, string value)
    {
		_StringDict[key] = value;
	}

	/// <summary>
	/// The dictionaries are not serialized, so after loading they are rebuilt here from the lists.
	/// </summary>
	public void OnAfterDeserialize()
	{
		ConvertListToDictionary(_BoolList, _BoolDict);
		ConvertListToDictionary(_IntList, _IntDict);
		ConvertListToDictionary(_FloatList, _FloatDict);
		ConvertListToDictionary(_StringList, _StringDict);
	}

	public void OnBeforeSerialize()
	{
		ConvertDictionaryToList(_BoolDict, _BoolList);
		ConvertDictionaryToList(_IntDict, _IntList);
		ConvertDictionaryToList(_FloatDict, _FloatList);
		ConvertDictionaryToList(_StringDict, _StringList);
	}

	/// <summary>
	/// Clearing the list first stops repeated serialization from piling up duplicate entries.
	/// </summary>
	static void ConvertDictionaryToList<T1, T2>(Dictionary<string, T1> dict, List<T2> list) where T2: SerializedPair<T1>, new ()
    {
		list.Clear();
		foreach (var pair in dict)
        {
			list.Add(new T2()
            {
				Key = pair.Key,
				Value = pair.Value
			});
		}
	}

	/// <summary>
	/// If the list holds duplicate keys, the later entry wins because assignment overwrites.
	/// </summary>
	static void ConvertListToDictionary<T1, T2>(List<T2> list, Dictionary<string, T1> dict) where T2: SerializedPair<T1>, new ()
    {
		dict.Clear();
		foreach (var pair in list)
        {
			dict[pair.Key] = pair.Value;
		}
	}
}
