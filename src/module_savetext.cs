/*
 * Thin PlayerPrefs helpers for plain strings, an app-open counter and a rating state kept under
 * the mark-rated key.
 */
using UnityEngine;
public static class module_savetext  {

	public static void save(string key,string value)
	{
		PlayerPrefs.SetString(key,value);
	}
	public static string load(string key)
	{
		return PlayerPrefs.GetString(key);
	}
	/// <summary>
	/// GetInt returns 0 for a missing key, so the first call stores 1 and each later call adds one.
	/// </summary>
	public static void saveOpenAppTime()
	{
        if (loadOpenAppTime() == 0)
			PlayerPrefs.SetInt("open-app-time",1);
		else
		{
			PlayerPrefs.SetInt("open-app-time",loadOpenAppTime() + 1);
		}
	}
	public static int loadOpenAppTime()
	{
		return PlayerPrefs.GetInt("open-app-time");
	}
	public static void saveRated()
	{
		PlayerPrefs.SetInt("mark-rated",1);
	}
	public static void saveNeverRated()
	{
		// Stored as 2 so loadRated tells it apart from rated (1) and not asked yet (0).
		PlayerPrefs.SetInt("mark-rated",2);
	}
	/// <summary>
	/// Returns 0 when no rating choice has been saved yet.
	/// </summary>
	public static int loadRated()
	{
		return PlayerPrefs.GetInt("mark-rated");
	}
}
