/// <summary>
/// One compile-time constant holding the app's version string.
/// </summary>
public static class AppVersion
{
	public const string Version = "1.0.0";
}
