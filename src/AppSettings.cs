using UnityEngine;

/// <summary>
/// Settings kept in PlayerPrefs as 0 or 1; all are on until the player turns them off.
/// </summary>
public static class AppSettings {

	/// <summary>
	/// Sends outside links through the parental gate.
	/// </summary>
	public static bool UseParentalGate {
		get {
			return PlayerPrefs.GetInt("UseParentalGate", 1) != 0;
		}
		set {
			PlayerPrefs.SetInt("UseParentalGate", value ? 1 : 0);
		}
	}

	public static bool MusicOn {
		get {
			return PlayerPrefs.GetInt("MusicOn", 1) != 0;
		}
		set {
			PlayerPrefs.SetInt("MusicOn", value ? 1 : 0);
		}
	}

	public static bool ShowPuzzleBackground {
		get {
			return PlayerPrefs.GetInt("ShowPuzzleBackground", 1) != 0;
		}
		set {
			PlayerPrefs.SetInt("ShowPuzzleBackground", value ? 1 : 0);
		}
	}

	public static bool ShowPuzzleGrid {
		get {
			return PlayerPrefs.GetInt("ShowPuzzleGrid", 1) != 0;
		}
		set {
			PlayerPrefs.SetInt("ShowPuzzleGrid", value ? 1 : 0);
		}
	}
}
