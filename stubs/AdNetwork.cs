// Plain stand-in for the game's wrapper of its ad networks (an ad service): no ad is shown. Each call prints and
// records what was asked; the links are placeholder store addresses.
using UnityEngine;

public static class AdNetwork
{
	public static bool bannerShown;
	public static string lastAd;

	public static void IronSource_Banner_Load() { bannerShown = true; Ask("banner"); }
	public static void Chartboost_Interstitial_Show() { Ask("interstitial"); }
	public static void Game_Over_Pause_Ads() { Ask("pause ad"); }
	public static void hideAdmob() { bannerShown = false; Ask("banner hidden"); }
	public static string rateUsLink() { return "https://play.google.com/store/apps/details?id=com.example.cheetah"; }
	public static string moreAppsLink() { return "https://play.google.com/store/apps/developer?id=developer.example"; }

	static void Ask(string ad) { lastAd = ad; Debug.Log("ad: " + ad); }
}
