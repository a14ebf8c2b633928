// Stands in for the AdMob banner plug-in (an ad service): it only keeps whether the banner shows.
using UnityEngine;

public static class AdMobPlugin
{
	public static bool bannerShown;

	public static void ShowBannerView() { bannerShown = true; EngineHost.Record("banner shown"); }
	public static void HideBannerView() { bannerShown = false; EngineHost.Record("banner hidden"); }
}
