// Stand-in for the Chartboost ad SDK (ChartboostSDK): no ads are fetched or drawn; each ad shown
// prints one line, an interstitial closes at once and a rewarded video plays to its end.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ("Default");
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public override string ToString () { return name; }
	}

	public enum CBImpressionError { }

	public static class Chartboost
	{
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static void CreateWithAppId (string appId, string appSignature) { Debug.Log ("Chartboost: started with app id " + appId); }
		public static void setAutoCacheAds (bool autoCacheAds) { }
		public static void cacheInterstitial (CBLocation location) { Debug.Log ("Chartboost: interstitial cached at " + location); }
		public static void cacheRewardedVideo (CBLocation location) { Debug.Log ("Chartboost: rewarded video cached at " + location); }
		public static void showMoreApps (CBLocation location) { Debug.Log ("Chartboost: more apps shown at " + location); }

		public static void showInterstitial (CBLocation location)
		{
			Debug.Log ("Chartboost: interstitial shown at " + location);
			didCloseInterstitial?.Invoke (location);
		}

		public static void showRewardedVideo (CBLocation location)
		{
			Debug.Log ("Chartboost: rewarded video played at " + location);
			didCompleteRewardedVideo?.Invoke (location, 1);
		}
	}
}
