/*
 * Checks TweenOnEnableDelay hiding an image and shrinking it to zero on enable, then tweening it
 * in after its delay. DisableAnimObjectsOnStart must turn it off under a new parent.
 * MenuItemResizer must make items square at the row height.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LayoutTests : GameTest
{
	[Fact]
	public void HiddenOnEnableThenTweenedInAfterDelay()
	{
		GameObject panel = Ui("Panel", null, typeof(EasyTween));
		panel.SetActive(false);
		Image image = Ui<Image>("Image", panel.transform);
		panel.GetComponent<EasyTween>().rectTransform = image.rectTransform;
		TweenOnEnableDelay show = panel.AddComponent<TweenOnEnableDelay>();
		show.EasyTweenStart = panel.GetComponent<EasyTween>();
		show.delay = 0.5f;
		show.hideObjOnEnable = show.zeroScaleOnEnable = true;
		panel.SetActive(true);
		// The alpha is zeroed as soon as the panel is enabled, before any frame runs.
		Assert.Equal(0f, image.color.a);
		Frames(0.4f);
		// Within the 0.5 s delay the scale stays zero; by 0.9 s it has tweened to one with full
		// alpha.
		Assert.Equal(Vector3.zero, image.transform.localScale);
		Frames(0.5f);
		Assert.Equal(Vector3.one, image.transform.localScale);
		Assert.Equal(1f, image.color.a);
		panel.SetActive(false);
		panel.SetActive(true);
		Frames(0.9f);
		Assert.True(image.gameObject.activeSelf);
		Assert.Equal(Vector3.one, image.transform.localScale);

		// Once the panel is under this menu, one frame is expected to turn the image off.
		GameObject menu = Ui("Menu", null, typeof(DisableAnimObjectsOnStart));
		panel.transform.SetParent(menu.transform);
		Host.Frame();
		Assert.False(image.gameObject.activeSelf);
	}

	[Fact]
	public void ItemsGoSquareWithRowHeightAndRowRebuiltNextFrame()
	{
		RectTransform row = (RectTransform)Ui("Row").transform;
		row.sizeDelta = new Vector2(900, 200);
		RectTransform a = (RectTransform)Ui<MenuItemResizer>("A", row).transform;
		RectTransform b = (RectTransform)Ui<MenuItemResizer>("B", row).transform;
		// In a 900×200 row each item becomes 200×200; the direct call resizes only A, and B
		// follows after the next frame.
		a.GetComponent<MenuItemResizer>().SetLayoutVertical();
		Assert.Equal(new Vector2(200, 200), a.sizeDelta);
		Assert.NotEqual(a.sizeDelta, b.sizeDelta);
		Host.Frame();
		Assert.Equal(new Vector2(200, 200), b.sizeDelta);
	}
}
