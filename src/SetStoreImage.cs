/*
 * At start, shows the Amazon sprite on this Image for Amazon builds, else the Google Play sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetStoreImage : MonoBehaviour {

	public Sprite imgGooglePlay, imgAppStore, imgAmazon;
	
	// Use this for initialization
	void Start () {
		Image img = GetComponent<Image>();
		if (AppInfo.IsAmazonBuild)
			img.sprite = imgAmazon;
		else
			img.sprite = imgGooglePlay;
	}
}
