/*
 * Binds the toggle to AppSettings.ShowPuzzleBackground; each change saves the new value and plays
 * toggleSound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetPuzzleBackgroundOnOff : MonoBehaviour {

    private Toggle toggle;

    public AudioClip toggleSound;

	// Use this for initialization
	void Start () {
        toggle = GetComponent<Toggle>();
        toggle.isOn = AppSettings.ShowPuzzleBackground;

        // Subscribing after isOn is set keeps the initial value from being saved again or playing
        // the sound.
        toggle.onValueChanged.AddListener(OnValueChanged);
	}
	
	public void OnValueChanged (bool isOn) {
        AppSettings.ShowPuzzleBackground = isOn;
        MyUtils.PlayClip(toggleSound, false);
	}
}
