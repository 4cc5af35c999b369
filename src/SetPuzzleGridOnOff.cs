/*
 * Binds the toggle to AppSettings.ShowPuzzleGrid; each user change saves the value and plays
 * toggleSound.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetPuzzleGridOnOff : MonoBehaviour {

    private Toggle toggle;

    public AudioClip toggleSound;

	// Use this for initialization
	void Start () {
        toggle = GetComponent<Toggle>();
        toggle.isOn = AppSettings.ShowPuzzleGrid;

        // Added after the initial isOn, so loading the stored value does not trigger a save or a
        // sound.
        toggle.onValueChanged.AddListener(OnValueChanged);
	}
	
	public void OnValueChanged (bool isOn) {
        AppSettings.ShowPuzzleGrid = isOn;
        MyUtils.PlayClip(toggleSound, false);
	}
}
