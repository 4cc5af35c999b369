/*
 * Checks the input setup components (drag threshold by dpi, multitouch off), the debug panel,
 * system info and frame-rate text. It also checks the pointer position reported inside a rect, and
 * the speed measured by MeasureUISpeed at two frame rates.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DeviceTests : GameTest
{
	[Fact]
	public void InputSetupScalesDragThresholdByDpiNeverLowerAndSetsMultitouch()
	{
		EventSystem es = Ui<EventSystem>("EventSystem");
		// At 80 dpi the threshold is expected to be 10; a second component added at 320 dpi raises
		// it to 20.
		Screen.dpi = 80;
		Ui<SetUIDragThreshold>("Low");
		Ui<SetUIMultitouch>("Touch");
		Host.Frame();
		Assert.Equal(10, es.pixelDragThreshold);
		Assert.False(Input.multiTouchEnabled);
		Screen.dpi = 320;
		Ui<SetUIDragThreshold>("High");
		Host.Frame();
		Assert.Equal(20, es.pixelDragThreshold);
	}

	[Fact]
	public void DebugInfoShowsMachineFrameRateAndLocalPoint()
	{
		DebugPanel panel = Ui<DebugPanel>("Panel");
		panel.panelText = Ui<Text>("Text");
		Ui<DebugPanel>("NoText");
		Ui<MySysInfo>("Info");
		Text fps = Ui("Fps", null, typeof(Text), typeof(MyFPS)).GetComponent<Text>();
		Canvas canvas = MainCanvas(1024, 768);
		RectTransform target = (RectTransform)Ui<PointerDownHandlerTest>("Target", canvas.transform).transform;
		target.sizeDelta = new Vector2(200, 100);
		// Frames of 1/30 s for 0.6 s, so MyFPS is expected to show "30".
		Host.Frames(0.6f, 1f / 30);

		Assert.Equal(SystemInfo.operatingSystem + "\n" + SystemInfo.deviceModel, panel.panelText.text);
		Assert.False(Logged("Exception"));
		Assert.True(Logged("* Device Model: " + SystemInfo.deviceModel));
		Assert.True(Logged("* systemMemorySize: " + SystemInfo.systemMemorySize));
		Assert.False(MySysInfo.IsNexus7_2012());
		Assert.Equal("30", fps.text);
		// The expected values fit a 200×100 target centred on the 1024×768 canvas. (562, 409) is
		// then 50, 25 from its centre, 150, 75 from its lower-left corner, and 0.75 of each side.
		target.GetComponent<PointerDownHandlerTest>().OnPointerDown(Pointer(562, 409));
		Assert.True(Logged("* Target local: (150.00, 75.00)  norm: (0.75, 0.75)"));
	}

	[Fact]
	public void MeasureUISpeedReadsTheRealSpeedAtAnyFrameRate()
	{
		MeasureUISpeed m = Ui<MeasureUISpeed>("Moving");
		m.smoothing = 5;
		// The object moves 120 units a second at both 60 and 30 fps; velocity.x must read 120 each
		// time, so the reading must not depend on frame length.
		foreach (float dt in new[] { 1f / 60, 1f / 30 })
		{
			for (int i = 0; i < 30; i++)
			{
				m.transform.position += new Vector3(120 * dt, 0, 0);
				Host.Frame(dt);
			}
			Assert.Equal(120f, m.velocity.x, 1);
		}
	}
}
