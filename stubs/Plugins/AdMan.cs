// Stand-in for the ad service (AdMan): cross-promotion is off unless a test turns it on.
public static class AdMan
{
	/// <summary>
	/// Off by default; only tests set it (and set it back).
	/// </summary>
	public static bool crossPromoEnabled = false;

	public static bool IsCrossPromoEnabled()
	{
		return crossPromoEnabled;
	}
}
