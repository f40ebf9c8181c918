// Stand-in for the full-screen ad plugin: no ad network here; it prints what it would show.
public static class AdBuddizBinding
{
	public static void showAd() { System.Console.WriteLine("ADS: full-screen ad shown"); }
}
