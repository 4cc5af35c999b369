/// <summary>
/// The number of open popups: MyPopup raises it on Open and lowers it on Close, so the Back key
/// can tell whether it closes a popup or the app.
/// </summary>
public static class BackKeyEvent
{
	public static int backKeyLevel;
}
