// Stand-ins for the three ad SDKs that the game calls (Unity Ads, Heyzap, StartApp): no network, no
// ad is ready unless the start program or a test says so; showing or loading an ad prints a line.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;
		public static bool IsReady() { return ready; }
		public static void Show() { Console.WriteLine("Ad: Unity Ads shown"); }
	}
}

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static bool available;
		public static bool IsAvailable() { return available; }
		public static void Show() { Console.WriteLine("Ad: Heyzap interstitial shown"); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showAd() { Console.WriteLine("Ad: StartApp shown"); }
		public static void loadAd() { Console.WriteLine("Ad: StartApp loaded"); }
	}
}
