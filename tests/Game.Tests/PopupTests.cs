using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
	[Fact]
	public void OpenerMakesPopupUnderMainCanvasAndCloseDestroysIt()
	{
		Canvas canvas = MainCanvas();
		MyPopupOpener opener = Ui<MyPopupOpener>("Opener");
		opener.popupPrefab = PopupPrefab("Popup");
		Host.Frame();

		bool closed = false;
		opener.OpenPopup("", () => closed = true);
		MyPopup popup = canvas.GetComponentInChildren<MyPopup>();
		Frames(0.5f);
		Assert.Equal(Vector3.one, popup.transform.localScale);
		Assert.Equal(1, BackKeyEvent.backKeyLevel);

		popup.Close();
		Frames(0.5f);
		Assert.False(popup);
		Assert.Equal(0, BackKeyEvent.backKeyLevel);
		Assert.True(closed);
	}

	[Fact]
	public void OpenerWithoutMainCanvasLogsIt()
	{
		Ui<MyPopupOpener>("Opener");
		Host.Frame();
		Assert.True(Logged("Main Canvas tag not found!"));
	}
}
