/*
 * At start, fills this object's Text with one of two music credit texts, chosen by the
 * MyMusic.IzSafariPuzzles check. Only the track title differs between them.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetCreditsText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Text tt = GetComponent<Text>();
		if (MyMusic.IzSafariPuzzles())
			tt.text = "Music: \"Cheery Monday\" Kevin MacLeod (incompetech.com)\nLicensed under Creative Commons:\nBy Attribution 3.0 License\nhttp://creativecommons.org/licenses/by/3.0/";
		else
			tt.text = "Music: \"Zazie\" Kevin MacLeod (incompetech.com)\nLicensed under Creative Commons:\nBy Attribution 3.0 License\nhttp://creativecommons.org/licenses/by/3.0/";
	}
}
