/*
 * Hides this object when the rating prompt is enabled but the user was never asked, or said they
 * dislike the app.
 */
using UnityEngine;

public class HideRateButtonIfDisliked : MonoBehaviour {

    // Use this for initialization
    void Start() {
        if (DoYouLikeThisApp.DoYouLikeThisGameRundays > 0) {
            if (!DoYouLikeThisApp.IsUserAskedForRating || DoYouLikeThisApp.UserDislikeTheApp) {
                gameObject.SetActive(false);
            }
        }
    }
}
