/*
 * Holds the subtitle switch and the per-movie watched flags. MarkMovieWatched needs movieWatched
 * allocated up to that index, and DoSteamAchievement sets one Steam achievement and then stores
 * it.
 */
using UnityEngine;

[System.Serializable]
public class NewUIDatabase : MonoBehaviour
{
	public bool subtitlesEnabled;

	public int lastMovieWatched;

	public bool[] movieWatched;

	public virtual void MarkMovieWatched(int index)
	{
		movieWatched[index] = true;
	}

	public virtual void DoSteamAchievement(string name)
	{
		Steamworks.SteamUserStats.SetAchievement(name);
		Steamworks.SteamUserStats.StoreStats();
	}
}
