/*
 * Plays the clip through MyUtils on each enable, at once for delays under 0.01 seconds and
 * otherwise through Invoke.
 */
using UnityEngine;

public class PlaySoundOnEnable : MonoBehaviour
{
	public AudioClip audioClip;
	public float delay = 0f;

	void OnEnable()
	{
		if (delay < 0.01) {
			PlaySound ();
		} else {
			Invoke ("PlaySound", delay);
		}
	}

	private void PlaySound()
	{
		MyUtils.PlaySound (audioClip);
	}
}
