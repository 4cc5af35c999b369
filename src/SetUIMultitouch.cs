using UnityEngine;

public class SetUIMultitouch : MonoBehaviour
{
	public bool multiTouchEnabled = false;

	// Use this for initialization
	void Start ()
	{
		// This is a global input setting, affecting the whole app, not just this object.
		Input.multiTouchEnabled = multiTouchEnabled;
	}
}
