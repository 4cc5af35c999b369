using System;
using System.Globalization;
using UnityEngine;

public static class DaysFromInstall
{
	private const string DateFormat = "yyyy-MM-dd";

	/// <summary>
	/// On how many different days the app has run, today counted.
	/// </summary>
	public static int GetRunDayCount()
	{
		GetFirstRunDate();

		string today = DateTime.Now.Date.ToString(DateFormat, CultureInfo.InvariantCulture);
		int count = PlayerPrefs.GetInt("RunDayCount", 0);
		if (PlayerPrefs.GetString("LastRunDay") != today) {
			count++;
			PlayerPrefs.SetInt("RunDayCount", count);
			PlayerPrefs.SetString("LastRunDay", today);
			Debug.Log("* RunDayCount: " + count);
		}
		return count;
	}

	/// <summary>
	/// Days since the first run, e.g. "0" on the first day.
	/// </summary>
	public static string GetDaysStr()
	{
		TimeSpan days = DateTime.Now.Date - GetFirstRunDate();
		return ((int)days.TotalDays).ToString(CultureInfo.InvariantCulture);
	}

	// The first call stores today as the first run date.
	private static DateTime GetFirstRunDate()
	{
		DateTime date;
		if (!DateTime.TryParseExact(PlayerPrefs.GetString("FirstRunDate"), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) {
			date = DateTime.Now.Date;
			PlayerPrefs.SetString("FirstRunDate", date.ToString(DateFormat, CultureInfo.InvariantCulture));
		}
		return date;
	}
}
