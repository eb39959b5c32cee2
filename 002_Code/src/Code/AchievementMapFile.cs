/*
 * Editor-created asset that pairs each achievement's internal name with its Steam, Xbox and PS4
 * identifiers and its localization keys. It also holds paths to per-platform definition files,
 * extra localized strings and a localization file.
 */
using System.Collections.Generic;
using DrabeLia.Localization;
using UnityEngine;

namespace DrabeLia.Achievements
{
	[System.Serializable]
	public class AchievementMapEntry
	{
		public string Name;
		public string LocalizationIdName;
		public string LocalizationIdDesc;
		public int PS4Id;
		public string SteamId;
		public string XboxGuid;
	}

	[System.Serializable]
	public class LocalizedString
	{
		public string Name;
		public string LocalizationId;
		public string XboxGuid;
	}

	[CreateAssetMenu (menuName="DrabeLia/Achievement Map File")]
	public class AchievementMapFile : ScriptableObject 
	{
		public string GameName;
		public string SteamVDFPath;
		public string PS4SFMPath;
		public string XboxXMLPath;

		/// <summary>
		/// The lists are initialized so that a new asset starts with empty lists rather than null.
		/// </summary>
		public List<AchievementMapEntry> Entries = new List<AchievementMapEntry>();
		public List<LocalizedString> Strings = new List<LocalizedString>();
		public LocalizationFile LocalizationFile;
	}
}
