/*
 * Static helpers for the image cache folder, the cached app version string, and localized region
 * and weekday names.
 */
using UnityEngine;
using System.IO;

public class CommonInfo
{
	public static string appPersistentDataPath;
	
	public static string imageCachePath()
	{
		string path = Application.persistentDataPath + "/ImageCache/";
		// The folder is created on first request, so callers can write into the returned path
		// directly.
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}

		return path;

	}
	
	public static string getCachedVersion()
	{
		return PlayerPrefs.GetString("app version", "0.0.0.0");
	}

	public static string getRegionName(int regionId)
	{
		string key = string.Format("region{0}", regionId);
		if (Localization.Exists(key))
		{
			return Localization.Get(key);
		}
		else
		{
			return Localization.Get(LocalizationKey.Common.unknown);
		}
	}

	public static string getWeekDayStr(int dayOfWeek)
	{
		string str = string.Empty;
		if(dayOfWeek >= 7)
		{
			return str;
		}
		
		// Indexes 0 through 6 run Sunday to Saturday, the same order as System.DayOfWeek.
		string[] dayStrKey = {"Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday"};
		str = Localization.Get(dayStrKey[dayOfWeek]);
		
		return str;
	}




}
