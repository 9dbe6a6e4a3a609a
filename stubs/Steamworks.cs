// Stand-in for Steam's achievements (Steamworks.SteamUserStats): keeps what is set in a list.
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamUserStats
	{
		public static List<string> achievements = new List<string>();

		public static bool SetAchievement(string name)
		{
			if (!achievements.Contains(name)) achievements.Add(name);
			return true;
		}

		public static bool StoreStats()
		{
			UnityEngine.Debug.Log("Steam: achievements stored: " + string.Join(", ", achievements));
			return true;
		}
	}
}
