/*
 * Binds the toggle to AppSettings.MusicOn; each change saves the value, plays toggleSound and
 * calls MyMusic.MusicOnOff.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMusicOnOff : MonoBehaviour {

    private Toggle toggle;

    public AudioClip toggleSound;

	// Use this for initialization
	void Start () {
        toggle = GetComponent<Toggle>();
        toggle.isOn = AppSettings.MusicOn;

        // Subscribed after isOn is set, so the initial value plays no sound.
        toggle.onValueChanged.AddListener(OnValueChanged);
	}
	
	public void OnValueChanged (bool isOn) {
        AppSettings.MusicOn = isOn;
        MyUtils.PlayClip(toggleSound, false);
        MyMusic.MusicOnOff();
    }
}
