using UnityEngine;

[RequireComponent (typeof(NativeShowToast))]
public class QuitOnDoubleBackKey : MonoBehaviour
{
	float startTime = -1f;

	void Start()
	{
		BackKeyEvent.backKeyLevel = 0;
	}

	void LateUpdate()
	{
		#if (UNITY_ANDROID || UNITY_IPHONE) && !UNITY_EDITOR
		if (startTime > 0f && MyUtils.IsTimeoutReached (ref startTime, 0.500f)) {
			startTime = -1f;
			NativeShowToast toast = GetComponent<NativeShowToast> (); 
			if (toast) {
				toast.ShowToast (MyLang.Get ("PressAgainToExit")); // "Press again to Exit"
			}
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (BackKeyEvent.backKeyLevel == 0) {
				if (startTime > 0f) {
					GA.LogScreen ("Application.Quit");
					Application.Quit ();
				} else {
					startTime = Time.realtimeSinceStartup;
				}
			}
		}
		#endif
	}
}
