// Stand-in for the Heyzap ad SDK: starting and fetching print one line each; no ads are fetched.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void Start (string publisherId, int options) { Debug.Log ("Heyzap: started with id " + publisherId); }
	}

	public static class HZInterstitialAd
	{
		public static void Fetch () { Debug.Log ("Heyzap: interstitial fetched"); }
	}

	public static class HZIncentivizedAd
	{
		public static void Fetch () { Debug.Log ("Heyzap: incentivized ad fetched"); }
	}
}
