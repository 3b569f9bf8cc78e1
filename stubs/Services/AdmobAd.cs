// Stand-in for the AdMob ad plug-in: no ad is shown or loaded; it prints which ad the game asked for.
using System;

public class AdmobAd
{
	private static readonly AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void ShowBannerAd()
	{
		Console.WriteLine("ad: banner");
	}

	public void LoadInterstitialAd()
	{
		Console.WriteLine("ad: interstitial");
	}
}
