/*
 * Checks MyAnimatedButton in both press modes and MyToggle. Button builds a button that counts its
 * clicks, and Press sends a pointer-down and then a click so either mode gets its trigger.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ButtonTests : GameTest
{
	/// <summary>
	/// Counts onClick calls; reset for each mode in the loop below.
	/// </summary>
	int clicks;

	/// <summary>
	/// Adds an Animator with the button, sets the click sound and a counting listener, then runs
	/// one frame before the button is used.
	/// </summary>
	MyAnimatedButton Button(bool onDown)
	{
		MyAnimatedButton b = Ui("Button", null, typeof(Animator), typeof(MyAnimatedButton)).GetComponent<MyAnimatedButton>();
		b.pressOnPointerDown = onDown;
		b.clickSound = Clip("click");
		b.onClick.AddListener(() => clicks++);
		Host.Frame();
		return b;
	}

	[Fact]
	public void AnimatedButtonClicksOnPointerDownAfterDelay()
	{
		MyAnimatedButton b = Button(true);
		Animator anim = b.GetComponent<Animator>();
		Press(b, Pointer(5, 5));
		Assert.True(anim.GetBool("Pressed"));
		Assert.True(Logged("* AudioSource.Play: click"));
		// The Pressed flag and the sound come at once, but the click itself comes between 0.05 s
		// and 0.15 s after the press.
		Frames(0.05f);
		Assert.Equal(0, clicks);
		Frames(0.1f);
		Assert.Equal(1, clicks);
		b.HideButton();
		Assert.True(anim.GetBool("Hide"));
	}

	/// <summary>
	/// One press is the down event and then the click event, in that order, whatever the button's
	/// mode.
	/// </summary>
	static void Press(MyAnimatedButton b, PointerEventData e)
	{
		((IPointerDownHandler)b).OnPointerDown(e);
		((IPointerClickHandler)b).OnPointerClick(e);
	}

	[Fact]
	public void AnimatedButtonPressesOnceInEitherModeOnlyForLeftButtonWhenInteractable()
	{
		// A right-button press and a press while not interactable must give no click. A left press
		// while interactable must give exactly one, so the down and click pair is counted once.
		foreach (bool onDown in new[] { true, false }) {
			clicks = 0;
			MyAnimatedButton b = Button(onDown);
			PointerEventData right = Pointer(5, 5);
			right.button = PointerEventData.InputButton.Right;
			Press(b, right);
			b.interactable = false;
			Press(b, Pointer(5, 5));
			Frames(0.2f);
			Assert.Equal(0, clicks);
			b.interactable = true;
			Press(b, Pointer(5, 5));
			Frames(0.2f);
			Assert.Equal(1, clicks);
		}
	}

	[Fact]
	public void ToggleShowsOnOrOffObject()
	{
		MyToggle m = Ui("Toggle", null, typeof(Toggle), typeof(MyToggle)).GetComponent<MyToggle>();
		m.isOnGameObject = Ui("On");
		m.isOffGameObject = Ui("Off");
		Host.Frame();
		Assert.False(m.isOnGameObject.activeSelf);
		Assert.True(m.isOffGameObject.activeSelf);
		// Setting isOn swaps the two objects without a frame.
		m.GetComponent<Toggle>().isOn = true;
		Assert.True(m.isOnGameObject.activeSelf);
		Assert.False(m.isOffGameObject.activeSelf);
	}
}
