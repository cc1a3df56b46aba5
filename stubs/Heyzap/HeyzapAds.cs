// Stand-in for the Heyzap ads plugin: fetch makes an ad of that tag available, and show prints it
// and uses it up.
using System;
using System.Collections.Generic;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int flags)
	{
	}

	/// <summary>Ads close as soon as they are shown, so none is ever open for the back key.</summary>
	public static bool onBackPressed()
	{
		return false;
	}
}

/// <summary>The fetched ads of one kind, by tag.</summary>
public class HZAds<TKind>
{
	static readonly HashSet<string> available = new HashSet<string>();

	public static void fetch(string tag)
	{
		available.Add(tag);
	}

	public static bool isAvailable(string tag)
	{
		return available.Contains(tag);
	}

	public static void show(string tag)
	{
		if (available.Remove(tag))
		{
			Console.Out.WriteLine("[ad] " + (typeof(TKind) == typeof(HZVideoAd) ? "video" : "interstitial") + " shown");
		}
	}
}

public class HZInterstitialAd : HZAds<HZInterstitialAd>
{
}

public class HZVideoAd : HZAds<HZVideoAd>
{
}
