// Stand-in for the ad service (interstitials and the banner), which is not rebuilt here: it never
// has an ad ready, so no interstitial is ever shown, and it only records the banner's state.
public static class Interstitial
{
	public static bool InterstitialShownInThisLoop2;
	public static bool BannerShown;

	public static void ShowBanner()
	{
		BannerShown = true;
	}

	public static void HideBanner()
	{
		BannerShown = false;
	}

	/// <summary>A loop's interstitial turn: no ad is ever ready, so none is shown.</summary>
	public static void Show(int loop)
	{
	}
}
