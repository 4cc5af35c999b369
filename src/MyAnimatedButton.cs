/*
 * A UI button that drives an Animator and fires its onClick event after a short delay, with a
 * click sound. Pointer down always sets the animator's Pressed flag. pressOnPointerDown then
 * decides whether the press is handled on pointer down or on click, never both. Press checks that
 * the component is active, schedules the listeners after pressEventDelay and plays the sound at
 * once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Кнопка, которая имеет поддержку анимации
/// </summary>
public class MyAnimatedButton : UIBehaviour, IPointerDownHandler, IPointerClickHandler
{
	[System.Serializable]
	public class ButtonClickedEvent : UnityEvent { }

	public AudioClip clickSound;
	private Animator m_animator;

	public bool interactable = true;
	public bool pressOnPointerDown = true;
	[SerializeField]
	public ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
	public float pressEventDelay = 0.1f;

	public MyAnimatedButton.ButtonClickedEvent onClick
	{
		get { return m_OnClick; }
		set { m_OnClick = value; }
	}        

	override protected void Start() {
		base.Start ();
		// The Animator must be on the same object, because the pointer handlers and HideButton use
		// it.
		m_animator = GetComponent<Animator>();
	}


	void Press()
	{
		if (!IsActive())
			return;

		// Invoke looks the method up by name, so renaming InvokeOnClickAction breaks the delayed
		// call; with the default 0.1 the listeners run a tenth of a second after the press.
		Invoke("InvokeOnClickAction", pressEventDelay);

		MyUtils.PlayClip (clickSound, false);
	}

	private void InvokeOnClickAction()
	{
		m_OnClick.Invoke();
	}		        

	void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
	{
		Debug.Log("MyAnimatedButton.OnPointerDown " + eventData.pointerId);
		m_animator.SetBool ("Pressed", true);
		if (!pressOnPointerDown) {
			return;
		}

		// The Pressed animation is set before this check, so right clicks and non-interactable
		// buttons still animate without firing onClick.
		if (eventData.button != PointerEventData.InputButton.Left || !interactable)
			return;
		
		Press();
	}

	// Trigger all registered callbacks.
	void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
	{
		if (pressOnPointerDown) 
		{                
			return;
		}            

		if (eventData.button != PointerEventData.InputButton.Left || !interactable)
			return;

		Debug.Log("MyAnimatedButton.OnPointerClick: p:" + eventData.position + " pp:" + eventData.pressPosition);


		Press();
	}
	
	bool IsPointerMoved(PointerEventData eventData) {
		Debug.Log("MyAnimatedButton.IsPointerMoved p:" + eventData.position + " pp:" + eventData.pressPosition);
		// Screen.width / 100 is integer division, e.g. a width of 1080 gives a 10 pixel threshold.
		return Mathf.Abs(eventData.position.x - eventData.pressPosition.x) > Screen.width / 100 || 
			Mathf.Abs(eventData.position.y - eventData.pressPosition.y) > Screen.height / 100;
	}

	// Вызывается как SendMessage - так что имя метода важно.
	public void HideButton()
	{
		m_animator.SetTrigger ("Hide");
	}

}
