// Plain stand-in for Unity Ads (not Unity's code): prints what the network is told and the ad a
// player would see.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize(string gameId, bool testMode) =>
			Console.WriteLine("Unity Ads: initialised with game id " + gameId + (testMode ? " in test mode" : ""));

		public static void Show() => Console.WriteLine("Unity Ads: ad shown");
	}
}
