// Stand-in for Steamworks.NET's SteamUserStats: stats and achievements kept in stats.txt in the remote-storage folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Steamworks
{
    public static class SteamUserStats
    {
        // stats.txt holds lines "achievement NAME" and "stat NAME VALUE".
        static HashSet<string> s_Achievements;
        static Dictionary<string, int> s_Stats;

        static string StatsPath
        {
            get { return Path.Combine(SteamRemoteStorage.Folder, SteamRemoteStorage.StatsFileName); }
        }

        // Reads stats.txt the first time it's needed.
        static void EnsureLoaded()
        {
            if (s_Achievements != null) return;
            s_Achievements = new HashSet<string>(StringComparer.Ordinal);
            s_Stats = new Dictionary<string, int>(StringComparer.Ordinal);
            string path = StatsPath;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2 && parts[0] == "achievement")
                {
                    s_Achievements.Add(parts[1]);
                }
                else if (parts.Length == 3 && parts[0] == "stat"
                    && int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
                {
                    s_Stats[parts[1]] = value;
                }
            }
        }

        public static bool RequestCurrentStats()
        {
            // Loads stats.txt at once. Steam delivers the stats later through a UserStatsReceived
            // callback, which is never posted here.
            EnsureLoaded();
            return true;
        }

        public static bool SetAchievement(string pchName)
        {
            if (string.IsNullOrEmpty(pchName)) return false;
            EnsureLoaded();
            // Any non-empty name is accepted, here and in SetStat, whereas Steam refuses
            // achievements and stats that are not defined for the app.
            s_Achievements.Add(pchName);
            UnityEngine.Debug.Log("[Steam] SetAchievement " + pchName);
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            EnsureLoaded();
            if (pchName != null && s_Stats.TryGetValue(pchName, out pData)) return true;
            pData = 0;
            return false;
        }

        public static bool SetStat(string pchName, int nData)
        {
            if (string.IsNullOrEmpty(pchName)) return false;
            EnsureLoaded();
            s_Stats[pchName] = nData;
            UnityEngine.Debug.Log("[Steam] SetStat " + pchName + " " + nData.ToString(CultureInfo.InvariantCulture));
            return true;
        }

        // Writes stats.txt.
        public static bool StoreStats()
        {
            EnsureLoaded();
            var names = new List<string>(s_Achievements);
            names.Sort(StringComparer.Ordinal);
            var statNames = new List<string>(s_Stats.Keys);
            statNames.Sort(StringComparer.Ordinal);
            var lines = new List<string>();
            foreach (string name in names) lines.Add("achievement " + name);
            foreach (string name in statNames) lines.Add("stat " + name + " " + s_Stats[name].ToString(CultureInfo.InvariantCulture));
            // Written to disk at once. Steam stores the stats asynchronously and reports back
            // through a UserStatsStored callback, which is never raised here.
            File.WriteAllLines(StatsPath, lines);
            return true;
        }

        // Steam would show a progress pop-up; nothing to show here.
        public static bool IndicateAchievementProgress(string pchName, uint nCurProgress, uint nMaxProgress)
        {
            return !string.IsNullOrEmpty(pchName);
        }
    }
}
