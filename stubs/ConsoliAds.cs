// Stand-in for the ad service. No ad is shown: each request is printed and the last one kept in
// lastAd. A rewarded video counts as shown at once and raises ConsoliAds' event; after removeAds,
// banners and exit ads are no longer asked for.
using System;

public static class ConsoliAds
{
	public static event Action onRewardedVideoAdShownEvent;

	internal static void RewardedVideoShown()
	{
		onRewardedVideoAdShownEvent?.Invoke();
	}
}

public static class ConsoliGSSUtills
{
	public static string lastAd;
	public static bool adsRemoved;

	static void Ask(string ad)
	{
		lastAd = ad;
		Console.WriteLine("Ad: " + ad);
	}

	public static void showBanner()
	{
		if (!adsRemoved)
		{
			Ask("banner");
		}
	}

	public static void showExitAd()
	{
		if (!adsRemoved)
		{
			Ask("exit ad");
		}
	}

	public static void removeAds()
	{
		adsRemoved = true;
	}

	public static void logScreen(string screen)
	{
		Console.WriteLine("Screen logged: " + screen);
	}

	public static void showRewardedVideo()
	{
		Ask("rewarded video");
		ConsoliAds.RewardedVideoShown();
	}
}
