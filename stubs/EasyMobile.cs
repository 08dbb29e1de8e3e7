// Stand-in for the Easy Mobile plug-in: game services, ads, in-app purchase and native share, kept in memory.
// The store answers every purchase unpaid; only a test may set paid.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace EasyMobile
{
	public static class GameServiceManager
	{
		class Score : IScore
		{
			public long value { get; set; }
		}

		internal static bool initialized;
		public static event Action UserLoginSucceeded;
		static Dictionary<string, long> best = new Dictionary<string, long>();

		public static bool IsInitialized() { return initialized; }
		public static void Init() { UnityEngine.PlayerLoop.Run(Login()); }

		static System.Collections.IEnumerator Login()
		{
			yield return null;
			initialized = true;
			UserLoginSucceeded?.Invoke();
		}

		public static void ReportScore(string leaderboardName, long score)
		{
			// Keeps only the higher of each leaderboard's scores in memory, whereas Easy Mobile
			// submits the score to the platform's game service.
			best[leaderboardName] = Math.Max(score, best.GetValueOrDefault(leaderboardName, score));
		}

		public static void LoadLocalUserScore(string leaderboardName, Action<string, IScore> callback)
		{
			callback(leaderboardName, initialized && best.ContainsKey(leaderboardName) ? new Score { value = best[leaderboardName] } : null);
		}
	}

	public static class AdManager
	{
		static bool removed;
		public static event Action AdsRemoved;

		public static bool IsAdRemoved() { return removed; }
		public static void HideBannerAd() { Console.WriteLine("Banner ad hidden"); }

		public static void RemoveAds()
		{
			removed = true;
			Console.WriteLine("Ads removed");
			AdsRemoved?.Invoke();
		}

		internal static void Reset()
		{
			removed = false;
			AdsRemoved = null;
		}
	}

	public class IAPProduct
	{
		public string Name;
	}

	public static class IAPManager
	{
		internal static bool paid;
		public static event Action<IAPProduct> PurchaseCompleted;

		public static void Purchase(string productName)
		{
			if (paid)
				PurchaseCompleted?.Invoke(new IAPProduct { Name = productName });
			else
				Console.WriteLine("Purchase of " + productName + " failed: not paid");
		}
	}

	public static class MobileNativeShare
	{
		public static void ShareText(string text) { Console.WriteLine("Share: " + text); }
	}
}
