/*
 * Stores that the rating question was shown and whether the user answered yes or no;
 * HideRateButtonIfDisliked reads both flags.
 */
using UnityEngine;

public class DoYouLikeThisAppDialog : MonoBehaviour {
	// Use this for initialization
	void Start() {
		DoYouLikeThisApp.IsUserAskedForRating = true;
		GA.LogEvent("DoYouLikeDialog", "Show", string.Empty, 0);
	}
	
	public void YesPressed() {
		DoYouLikeThisApp.UserDislikeTheApp = false;
		GA.LogEvent("DoYouLikeDialog", "Button", "Yes", 0);
	}
	
	public void NoPressed() {
		DoYouLikeThisApp.UserDislikeTheApp = true;
		GA.LogEvent("DoYouLikeDialog", "Button", "No", 0);
	}
}
