// Plain stand-in for the Chartboost SDK (not Chartboost's code): prints the interstitial a player
// would see.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name) => this.name = name;

		public override string ToString() => name;
	}

	public static class Chartboost
	{
		static bool autoCache;

		public static void setAutoCacheAds(bool autoCacheAds) => autoCache = autoCacheAds;

		public static void showInterstitial(CBLocation location) =>
			Console.WriteLine("Chartboost: interstitial shown at " + location + (autoCache ? " (another one cached)" : ""));
	}
}
