/*
 * Shows the on object while the Toggle is checked and the off object otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyToggle : MonoBehaviour
{
	public GameObject  isOnGameObject;
	public GameObject  isOffGameObject;
	
	private Toggle toggle;
	
	// Use this for initialization
	void Start ()
	{
		toggle = GetComponent<Toggle>();
		
		// Applies the starting state before subscribing, so the pair matches even if the toggle
		// never changes.
		OnValueChanged(toggle.isOn);
		toggle.onValueChanged.AddListener(OnValueChanged);
	}
	
	public void OnValueChanged(bool isOn)
	{
		isOnGameObject.SetActive(isOn);
		isOffGameObject.SetActive(!isOn);
	}
}
