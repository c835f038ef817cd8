/// <summary>
/// The menus' way to the ad service and the rating screen.
/// </summary>
public class InterstitialAndRating
{
	public static void ShowBanner()
	{
		Interstitial.ShowBanner();
	}

	public static void HideBanner()
	{
		Interstitial.HideBanner();
	}

	/// <summary>
	/// One turn of loop id: the interstitial's turn first, then the rating screen's, which pops on
	/// interstitial turns and, in loop 2, only when no interstitial was shown.
	/// </summary>
	public static void ShowInterstitialOrRatingScreen(int id)
	{
		Interstitial.Show(id);
		RatingScreen.Show(id);
	}
}
