/*
 * Holds a delay field and a static first-start flag, and has no methods.
 */
using UnityEngine;

public class IosRequestReview : MonoBehaviour {

	public float RequestReviewDelay = 1.0f;

    private static bool isFirstStart = true;

    
}
