// Stand-in for the Google Analytics plug-in (SA.Analytics.Google): each hit prints one line.
using UnityEngine;

namespace SA.Analytics.Google
{
	public static class Manager
	{
		static string trackingId;
		public static readonly AnalyticsClient Client = new AnalyticsClient ();
		public static void SetTrackingId (string id) { trackingId = id; }
		public static void StartTracking () { Debug.Log ("Analytics: tracking started with " + trackingId); }
	}

	public class AnalyticsClient
	{
		public void SendScreenHit (string screenName) { Debug.Log ("Analytics: screen hit " + screenName); }
		public void SendEventHit (string category, string action, string label, int value, bool interactionHit) { Debug.Log ("Analytics: event hit " + category + ", " + action + ", " + label + ", " + value); }
	}
}
