using UnityEngine;

/// <summary>
/// One instance per edition. This build is the free SafariPuzzles edition; the full edition is a
/// separate app on the store, so nothing here turns this build into the full one.
/// </summary>
public class AppInfo
{
	public enum ID {
		SafariPuzzles,
		SafariPuzzlesFull
	}

	public static readonly bool IsAmazonBuild = false;

	/// <summary>
	/// The full edition is sold as its own app, not unlocked by a purchase inside this one.
	/// </summary>
	public static readonly bool IsInAppPurchaseSupported = false;

	public static readonly string AllAppsUrl = "https://play.google.com/store/apps/developer?id=Torvotor";

	private static readonly AppInfo safariPuzzlesFull = new AppInfo(ID.SafariPuzzlesFull, true,
		"com.torvotor.example.puzzlesfull", "Safari Puzzles", "SafariPuzzlesFull", null);

	public static readonly AppInfo CurrentAppInfo = new AppInfo(ID.SafariPuzzles, false,
		"com.torvotor.example.puzzles", "Safari Puzzles FREE", "SafariPuzzlesFree", safariPuzzlesFull);

	public readonly ID id;
	public readonly bool isFullVersion;
	public readonly string websiteLink = "https://torvotor.example";
	/// <summary>
	/// Null for the full edition itself.
	/// </summary>
	public readonly AppInfo fullVersionAppInfo;

	// the Android package id
	private readonly string storeId;
	private readonly string longAppName;
	private readonly string appNameExt;

	private AppInfo(ID id, bool isFullVersion, string storeId, string longAppName, string appNameExt, AppInfo fullVersionAppInfo)
	{
		this.id = id;
		this.isFullVersion = isFullVersion;
		this.storeId = storeId;
		this.longAppName = longAppName;
		this.appNameExt = appNameExt;
		this.fullVersionAppInfo = fullVersionAppInfo;
	}

	public bool isAppInstalled {
		get {
			return InstalledApps.IsInstalled(storeId);
		}
	}

	public void StartAppIfInstalled()
	{
		if (isAppInstalled) {
			Debug.Log("* StartAppIfInstalled: " + storeId);
			InstalledApps.Launch(storeId);
		}
	}

	public static ID Id {
		get {
			return CurrentAppInfo.id;
		}
	}

	public static bool IsFullVersion {
		get {
			return CurrentAppInfo.isFullVersion;
		}
	}

	public static bool IsProfilerOn {
		get {
			return PlayerPrefs.GetInt("IsProfilerOn", 0) != 0;
		}
		set {
			PlayerPrefs.SetInt("IsProfilerOn", value ? 1 : 0);
		}
	}

	public static string AppRateURL {
		get {
			return GetStoreURL(CurrentAppInfo.storeId);
		}
	}

	public static string AppPurchaseURL {
		get {
			return GetStoreURL(CurrentAppInfo.fullVersionAppInfo.storeId);
		}
	}

	public static string LongAppNameStr {
		get {
			return CurrentAppInfo.longAppName;
		}
	}

	/// <summary>
	/// Used as utm_medium in store referrers.
	/// </summary>
	public static string AppNameExt {
		get {
			return CurrentAppInfo.appNameExt;
		}
	}

	private static string GetStoreURL(string storeId)
	{
		if (IsAmazonBuild) {
			return "amzn://apps/android?p=" + storeId;
		}
		return "https://play.google.com/store/apps/details?id=" + storeId;
	}
}
