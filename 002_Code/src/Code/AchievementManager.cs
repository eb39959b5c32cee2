/*
 * Steam achievements and stats for game-specific singletons: the Start coroutine waits frame by
 * frame until Steam is initialized, then requests the user's current stats. The unlock and stat
 * methods write a value through SteamUserStats and store it at once. Subclasses supply the
 * id-to-name mappings and the progress and stat hooks.
 */
using UnityEngine;
using System.Collections;
using Steamworks;

namespace DrabeLia.Achievements
{
	public abstract class AchievementManager<TAchievement, TStat, TClass> : DrabeLia.Core.MonoSingleton<TClass> where TClass : Component
	{
		public virtual IEnumerator Start()
		{
			// Wait for steam to initialize
			while (!SteamManager.Instance.Initialized) 
			{
				yield return null;
			}

			bool statsRequestResult = SteamUserStats.RequestCurrentStats();
			Debug.LogFormat("[AchievementManager] Steam RequestCurrentStats result: {0}", statsRequestResult);
		}
		
		public void UnlockAchievement(TAchievement AchievementId)
		{
			Debug.LogFormat("[AchievementManager] UnlockAchievement {0}", AchievementId);
			string achievementName = Steam_GetAchievementName(AchievementId);
			// A null or empty name from the subclass mapping returns before any Steam call, so
			// nothing is set or stored.
			if (string.IsNullOrEmpty(achievementName))
			{
				Debug.LogErrorFormat("[AchievementManager] Name not found for achievement {0}", AchievementId);
				return;
			}
			SteamUserStats.SetAchievement(achievementName);
			SteamUserStats.StoreStats();
		}

		protected abstract string Steam_GetAchievementName(TAchievement AchievementId);
		protected abstract int Xbox_GetAchievementId(TAchievement AchievementId);
		protected abstract int PS4_GetTrophyId(TAchievement AchievementId);
		
		public abstract void SetAchievementProgress(TAchievement AchievementId, uint Progress, uint Total);
		public abstract void UpdateStatValue(TStat StatId, int Value);

		/// <returns>
		/// True if progress is new best
		/// </returns>
		public bool SteamUpdateStatProgress(string StatId, uint Progress)
		{
			// Convert.ToInt32 throws OverflowException for a Progress above int.MaxValue, before
			// any stat is read or written.
			int ProgressAsInt = System.Convert.ToInt32(Progress);
			int ExistingProgress = 0;
			// The old value is read before SetStat overwrites it. For example, with 5 stored, a
			// Progress of 7 returns true, while a Progress of 3 still writes 3 and returns false.
			SteamUserStats.GetStat(StatId, out ExistingProgress);
			SteamUserStats.SetStat(StatId, ProgressAsInt);
			SteamUserStats.StoreStats();
			return ProgressAsInt > ExistingProgress;
		}

		public void SteamShowProgressPopup(string AchievementId, uint Progress, uint Max)
		{
			SteamUserStats.IndicateAchievementProgress(AchievementId, Progress, Max);
		}
	}
}
