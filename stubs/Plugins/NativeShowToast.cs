// Stand-in for Android's toast (NativeShowToast): logs the text instead of showing it.
using UnityEngine;

public class NativeShowToast : MonoBehaviour
{
	public void ShowToast(string text)
	{
		Debug.Log("* NativeShowToast.ShowToast: " + text);
	}
}
