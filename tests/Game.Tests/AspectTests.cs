/*
 * Puts an AspectScaleMove and an AspectScaler on a canvas. It checks that each picks its first or
 * second scale and y for a 1024×768 or 2100×1000 canvas, follows a resize at once, and tweens its
 * scale by a factor.
 */
using UnityEngine;
using Xunit;

public class AspectTests : GameTest
{
	/// <summary>
	/// Checks only localScale.x and localPosition.y, each to three decimals.
	/// </summary>
	static void Is(Component c, float scale, float y)
	{
		Assert.Equal(scale, c.transform.localScale.x, 3);
		Assert.Equal(y, c.transform.localPosition.y, 3);
	}

	[Fact]
	public void ScaleAndPositionFollowCanvasAspectAndTweenScaleK()
	{
		Canvas canvas = MainCanvas(1024, 768);
		canvas.gameObject.AddComponent<OnRectTransformResizeEvent>();
		AspectScaleMove move = Ui<AspectScaleMove>("Move", canvas.transform);
		move.SetScale(1f, 0.5f);
		move.pos_iPad = new Vector2(0, 10);
		move.pos_S8 = new Vector2(0, 50);
		AspectScaler scaler = Ui<AspectScaler>("Scaler", canvas.transform);
		scaler.SetPosScale(new Vector3(0, 10, 1f), new Vector3(0, 50, 0.5f));
		Host.Frame();
		Is(move, 1f, 10);
		Is(scaler, 1f, 10);

		((RectTransform)canvas.transform).sizeDelta = new Vector2(2100, 1000);
		Is(move, 0.5f, 50);
		Is(scaler, 0.5f, 50);

		// From 0.5, a factor of 2 is expected to reach 1 in 0.5 s, so at 0.25 s the scale lies
		// between 0.6 and 0.9.
		move.TweenScaleK(2f, 0.5f);
		scaler.TweenScaleK(2f, 0.5f);
		Frames(0.25f);
		Assert.InRange(move.transform.localScale.x, 0.6f, 0.9f);
		Assert.InRange(scaler.transform.localScale.x, 0.6f, 0.9f);
		Frames(0.3f);
		Is(move, 1f, 50);
		Is(scaler, 1f, 50);

		// The assert expects 0.5, that is the second scale 0.25 with the third argument 2.
		move.SetScale(1f, 0.25f, 2f);
		Host.Frame();
		Is(move, 0.5f, 50);
	}
}
