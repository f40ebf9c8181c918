// Stand-in for the banner ad plugin: no ad network here; it prints what it would show or hide.
public static class AdvertisementHandler
{
	public static void EnableAds() { System.Console.WriteLine("ADS: banner shown"); }

	public static void DisableAds() { System.Console.WriteLine("ADS: banner hidden"); }
}
