// Stand-in for Unity Ads (UnityEngine.Advertisements): never started here, so no ad is ready.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public static class Advertisement
	{
		public static bool IsReady () { return false; }
		public static bool IsReady (string placementId) { return false; }
	}
}
