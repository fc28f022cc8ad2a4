// Stand-in for the game's ad service, which is not rebuilt here: HideAds hides the banner, a flag.
public static class AdvertisementHandler
{
	public static bool BannerHidden;

	public static void HideAds () { BannerHidden = true; }
}
