/*
 * Keeps one persistent GameObject that starts the ad, analytics, billing, notification, sharing
 * and game-service plugins enabled by its inspector flags, and routes game calls to them. Start
 * runs the enabled providers' start routines, seeds the "RemoveAds" preference and subscribes to
 * interstitial and Chartboost rewarded-video events. Billing, rewarded-video and notification
 * results are reported through a GenericPopUp prefab placed under CanvasObj, mostly gated by
 * NeedPopup. Purchase handlers write unlock flags into PlayerPrefs, and
 * ShowChartBoost_Interstitial reads "RemoveAds" back to suppress ads. Chartboost callbacks are
 * logged to the console and to a short newest-first history list.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using ChartboostSDK;

/// <summary>
/// MonoBehaviour meant to exist once per running game; the static Instance accessor and the
/// ObjCreated flag together keep a single copy alive across scene loads.
/// </summary>
public class IntegrationManager : MonoBehaviour
{
	/// <summary>
	/// Gates nearly every popup in this class; the Chartboost rewarded-completion popup in
	/// didCompleteRewardedVideo is created without checking it.
	/// </summary>
	public bool NeedPopup = false;
	public GameObject CanvasObj;
	public GameObject PopUpObj;
	
	protected static IntegrationManager _instance = null;

    public static IntegrationManager Instance
    {
        get
        {
            // Unity overloads the bool test on objects, so this is also true after the cached
            // instance was destroyed, forcing a fresh scene search; if none exists the getter
            // returns null.
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(IntegrationManager)) as IntegrationManager;
            }

            return _instance;
        }
    }

	#region Private Integration Ads Behaviours

	public bool hasUnityAds;
	public bool hasGoogleMobileAds;
    public bool hasHeyzappAds;
    public bool hasChartboostAds;
	public bool hasLocalNotification;
	public bool hasAnalytics;
	public bool hasInappPurchases;
	
	#endregion

	/// <summary>
	/// The first copy to wake sets the static flag and survives scene changes; any copy created
	/// later, for example when its scene is loaded again, destroys its own GameObject.
	/// </summary>
	private void Awake()
	{
		if(!ObjCreated)
		{
			DontDestroyOnLoad(gameObject);
			ObjCreated = true;
		}
		else
		{
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Static, so it outlives scene loads; nothing resets it, so after the first Awake every later
	/// IntegrationManager is destroyed.
	/// </summary>
	private static bool ObjCreated = false;
	
	private void Start()
	{
        // Seeds the string "false" on first run so ShowChartBoost_Interstitial always finds a
        // value to compare; the remove_ads and unlock_all purchases overwrite it with "true".
        if(!PlayerPrefs.HasKey("RemoveAds")) { PlayerPrefs.SetString("RemoveAds", "false"); }

		if(hasAnalytics) {
			StartGoogleAnalytics();
		}

        if (hasGoogleMobileAds) {
			StartAdmob ();

		}

		if(hasUnityAds) {
			StartUnityAds();
		}

        if (hasHeyzappAds) {
			StartHeyzApp();
		}

		if (hasLocalNotification) {
			LoadLaunchNotification();
		}

		if (hasInappPurchases) {
			// Opens the billing connection early so the IsConnected checks in the purchase methods
			// can pass by the time a player buys.
			UM_InAppPurchaseManager.Client.Connect();
		}
		
		if (hasChartboostAds) {
            StartChartboost();
            
            // Subscribed after StartChartboost so the completion popup and re-cache run whenever a
            // Chartboost rewarded video finishes.
            Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        }
        
        
        if(hasServices) {
            // Connect is requested only when the service is not already connected, avoiding a
            // second sign-in attempt.
            if (UM_GameServiceManager.Instance.ConnectionSate != UM_ConnectionState.CONNECTED) {
                UM_GameServiceManager.Instance.Connect ();
            }
        }


		// These static UM_AdManager events drive isInterstitialsAvailable and the automatic reload
		// of the next interstitial.
		UM_AdManager.OnInterstitialClosed += InterstitialsClosed;
		UM_AdManager.OnInterstitialLoaded += InterstitialsLoaded;
	}

	#region Google Ads

	[Header("	***Google Ads Settings***")]
	public myPlatform[] Settings;
	/// <summary>
	/// Serializable so the Settings array shows up in the inspector; each entry holds one
	/// platform's three ad unit IDs, which its getters return unchanged.
	/// </summary>
	[Serializable]
	public class myPlatform
	{
		public enum typeOfPlatform
		{
			Google,
			Windows,
			IOS,
		}
		public typeOfPlatform PlatformType;

		[HideInInspector]
		public string Name = "Google Mobile Ads";
		[Tooltip("Please enter the Banner ads ID ~AldeVia")]
		[Space (10)]
		public string AdmobBannerID = string.Empty;

		[Space (10)]
		[Tooltip("Please enter the Admob interstitial ads ID ~AldeVia")]
		public string AdmobInterstetialID = string.Empty;
		[Space (10)]
		[Tooltip("Please enter the Admob rewarded video ads ID ~AldeVia")]
		public string AdmobRewardedVideoID = string.Empty;

		public string getBannerID() {
			return AdmobBannerID;
		}

		public string getInterstitialID() {
			return AdmobInterstetialID;
		}

		public string getRewardedID() {
			return AdmobRewardedVideoID;
		}

	}

	/// <summary>
	/// Banner handle passed to UM_AdManager.HideBanner.
	/// </summary>
	private int banner;

    public void StartAdmob()
    {
	}

	/// <summary>
	/// Both RewardedLoaded and RewardedClosed end in LoadRewardedVideoAd, so another rewarded video
	/// is requested from AndroidAdMobController after each of those events.
	/// </summary>
	public void RewardedLoaded()
	{
		LoadRewardedVideoAd();
	}

	public void RewardedClosed()
	{
		LoadRewardedVideoAd();
	}

	public void ShowBanner()
    {
    }

	public void HideBanner()
    {
	 	UM_AdManager.HideBanner(banner);
	}

	/// <summary>
	/// Set true by the UM_AdManager loaded event and false by the closed event.
	/// </summary>
	private bool isInterstitialsAvailable;
	private void InterstitialsLoaded() {
		isInterstitialsAvailable = true;
	}
	
	/// <summary>
	/// Clears the flag before requesting the next interstitial, so it stays false until the new
	/// ad's loaded event arrives.
	/// </summary>
	private void InterstitialsClosed() {
		isInterstitialsAvailable = false;
		UM_AdManager.LoadInterstitialAd();
	}

	public void ShowAdmobInterstetials()
    {
    }



	public void LoadRewardedVideoAd()
    {
		AndroidAdMobController.Instance.LoadRewardedVideo();
	}

	public void ShowRewardedVideoAd()
    {
    }

	#endregion Google Ads

	#region Unity Ads

		[Tooltip("Please enter the Unity ID according to your plateform ~AldeVia")]
		public string UnityAds_AndroidID = string.Empty;
		public string UnityAds_iOSID = string.Empty;
		public string UnityAds_zoneID = string.Empty;
		[Header("	***Unity Ads Settings***")]
		[Space (10)]
		public bool UnityTestAds = false;

	public void StartUnityAds()
    {
    }

	/// <summary>
	/// IsReady without an argument checks the default placement, while the rewarded variant below
	/// checks the placement named in UnityAds_zoneID.
	/// </summary>
	public bool hasUnityAds_SkippableVideo()
    {
		return Advertisement.IsReady();
	}

	public bool hasUnityAds_RewardedVideo()
    {
		return Advertisement.IsReady(UnityAds_zoneID);
	}

	public void ShowUnity_SkipableVideo()
    {
	}

	/// <summary>
	/// Reward type and amount recorded by the two-argument ShowChartBoost_RewardedVideo before the
	/// video is shown.
	/// </summary>
	private int _value;
	private string _reward;

	public void ShowUnityAds_RewardedVideo(string typeOfReward, int valueOfReward)
    {
    }

	public void ShowUnityAds_RewardedVideo()
    {
    }

    /// <summary>
    /// Maps each Unity Ads outcome to a log at matching severity (info, warning, error) and, when
    /// NeedPopup is set, a popup; only Finished passes "MissileReward" as the last setPopUp
    /// argument, the others pass "ok".
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
        case ShowResult.Finished:
			Debug.Log ("Video completed. User rewarded credits.");
			if(NeedPopup) {
				GameObject PopUp = Instantiate (PopUpObj);
				PopUp.name = "MyPopup";
				PopUp.transform.SetParent (CanvasObj.transform, false);
				PopUp.GetComponent<GenericPopUp> ().setPopUp ("Get your Reward", "You have completed the Video, collect 3 Missles", "Collect", "MissileReward");
			}
            break;
        case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			if(NeedPopup) {
				GameObject PopUp = Instantiate (PopUpObj);
				PopUp.name = "MyPopup";
				PopUp.transform.SetParent (CanvasObj.transform, false);
				PopUp.GetComponent<GenericPopUp> ().setPopUp ("Video Skipped", "You have skipped the video, try again (Unity)", "OK", "ok");
			}
            break;
        case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			if(NeedPopup) {
				GameObject PopUp = Instantiate (PopUpObj);
				PopUp.name = "MyPopup";
				PopUp.transform.SetParent (CanvasObj.transform, false);
				PopUp.GetComponent<GenericPopUp> ().setPopUp ("Video Failed", "Check you internet connection (Unity)", "OK", "ok");
			}
            break;
        }
    }
	#endregion Unity Ads

	#region Heyzapp Ads

		[Header("	***Heyzapp Ads Settings***")]
		[Space (10)]
		[TextArea]
		public string HeyzappID = string.Empty;

	public void StartHeyzApp()
    {
		// An empty ID skips both the SDK start and the prefetch, so no Heyzap ads are ever
		// requested.
		if(HeyzappID != string.Empty) {
			Heyzap.HeyzapAds.Start (HeyzappID, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
			HeyzappFetch ();
		}
    }

	/// <summary>
	/// Prefetches one interstitial and one incentivized ad so each is already loaded when asked to
	/// show.
	/// </summary>
	public void HeyzappFetch() {
		Heyzap.HZInterstitialAd.Fetch();
		Heyzap.HZIncentivizedAd.Fetch();
	}

	public void ShowHeyzApp_SkipableVideo_Or_Interstitial()
    {
    }

	public void ShowHeyzApp_RewardsVideo(string typeOfReward, int valueOfReward)
    {
    }

	public void ShowHeyzApp_RewardsVideo()
    {
    }

	#endregion Heyzapp Ads

	#region Special Calls take place here

		public void SpecialAdsCalling()
		{
		}

		public void SpecialStaticAds()
		{
		}

		/// <summary>
		/// Goes straight to Chartboost, independent of hasChartboostAds and the RemoveAds
		/// preference.
		/// </summary>
		public void SpecialRewardedAds()
		{
			ShowChartBoost_RewardedVideo ();
		}

	public void EveryLoadingScreen()
	{
	}

		public void GamePausePanel() {
		}

		public void GameFailPanel() {
		}

		public void GameCompletePanel() {
		}

		public void MoreGameExitPanel() {
		}

		public void ExitGamePanel() {
		}

		public void ReplayButton() {
		}

		public void HomeButton() {
		}

		public void SettingsGamePanel() {
		}

	#endregion Special Calls take place here

	#region Google Analytics Code
	[Header("	***Google Analytics Settings***")]
	[Tooltip("Please enter the Google Analytics Tracking ID ~AldeVia")]
	[Space (10)]
	public string AnalyticsID = string.Empty;

	public void StartGoogleAnalytics()
	{
        // The tracking ID has to be set before StartTracking so hits are sent to the right
        // property.
        SA.Analytics.Google.Manager.SetTrackingId (AnalyticsID);
        SA.Analytics.Google.Manager.StartTracking ();
	}

	public void UpdateAnalytics(string ScreenName)
	{
		// Reports a screen view under the given name.
		SA.Analytics.Google.Manager.Client.SendScreenHit (ScreenName);	
	}

	public void UpdateAnalytics(string Cat, string Act, string Label, int value = 1)
	{
		// Sends an event hit with the given category, action and label; value defaults to 1, and
		// false is passed as the final argument.
		SA.Analytics.Google.Manager.Client.SendEventHit (Cat, Act, Label, value, false);
	}

	#endregion Google Analytics Code

	#region InAppPurchases Code

	[Header("	***In-App Purchases Settings***")]
	[Space (10)]
	private int inapp;

	[Serializable]
	public class InAppsManager
	{
		public Consumable[] Consumable;
		public NonConsumable[] NonConsumable;
	}

	/// <summary>
	/// Pairs a store product ID with the cash and coin amounts the item grants.
	/// </summary>
	[Serializable]
	public class Consumable
	{
		public string BundleID;
		public int Cash;
		public int Coins;
	}

	/// <summary>
	/// Pairs a store product ID with a preference key name; inside this class the field name hides
	/// UnityEngine.PlayerPrefs.
	/// </summary>
	[Serializable]
	public class NonConsumable
	{
		public string BundleID;
		public string PlayerPrefs;
	}

	/// <summary>
	/// Reports the billing connection result as a success or failure popup, and only when NeedPopup
	/// is set.
	/// </summary>
	void OnConnectFinished (UM_BillingConnectionResult result) {
		if(result.isSuccess) {
			  if(NeedPopup) {
				GameObject PopUp = Instantiate (PopUpObj);
				PopUp.name = "MyPopup";
				PopUp.transform.SetParent (CanvasObj.transform, false);
				PopUp.GetComponent<GenericPopUp> ().setPopUp ("Billing Initiated Success", "Successful to purchased (inapp)", "OK", "ok");
			  }
		} else {
			  if(NeedPopup) {
				GameObject PopUp = Instantiate (PopUpObj);
				PopUp.name = "MyPopup";
				PopUp.transform.SetParent (CanvasObj.transform, false);
				PopUp.GetComponent<GenericPopUp> ().setPopUp ("Billing Initiated Failed", "Failed to purchased (inapp)", "OK", "ok");
			  }
		}
	}


	void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {
		// Unsubscribes first, so each += in the purchase methods is matched by exactly one run;
		// without this, repeated purchases would stack handlers and grant the same result several
		// times.
		UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
		if(result.isSuccess) {
			// The PlayerPrefs writes below sit inside this check, so with NeedPopup off a
			// successful purchase writes no flag and shows nothing.
			if (NeedPopup) {
				string bText = string.Empty;
				GameObject PopUp = Instantiate (PopUpObj);
				PopUp.name = "MyPopup";
				// car1 through car4 each set their matching VehicleBuy_n key to 0, e.g. "car3"
				// writes VehicleBuy_3 = 0; remove_ads and unlock_all both set RemoveAds to "true",
				// and unlock_all also passes "unlock_all" as the last setPopUp argument.
				if (result.product.id =="car1") {
					bText = "Car unlock";
					PlayerPrefs.SetInt ("VehicleBuy_1", 0);
					PopUp.transform.SetParent (CanvasObj.transform, false);
					PopUp.GetComponent<GenericPopUp> ().setPopUp ("Purchase Success", bText, "OK", "ok");
				} else if (result.product.id == "car2") {
					bText = "Car unlock";
					PlayerPrefs.SetInt ("VehicleBuy_2", 0);
					PopUp.transform.SetParent (CanvasObj.transform, false);
					PopUp.GetComponent<GenericPopUp> ().setPopUp ("Purchase Success", bText, "OK", "ok");
				} else if (result.product.id == "car3") {
					bText = "Car unlock";
					PlayerPrefs.SetInt ("VehicleBuy_3", 0);
					PopUp.transform.SetParent (CanvasObj.transform, false);
					PopUp.GetComponent<GenericPopUp> ().setPopUp ("Purchase Success", bText, "OK", "ok");
				} else if (result.product.id == "car4") {
					bText = "Car unlock";
					PlayerPrefs.SetInt ("VehicleBuy_4", 0);
					PopUp.transform.SetParent (CanvasObj.transform, false);
					PopUp.GetComponent<GenericPopUp> ().setPopUp ("Purchase Success", bText, "OK", "ok");
				} else if (result.product.id == "remove_ads") {
					bText = "Now Enjoy Ads Free Game";
					PlayerPrefs.SetString("RemoveAds","true") ;
					PopUp.transform.SetParent (CanvasObj.transform, false);
					PopUp.GetComponent<GenericPopUp> ().setPopUp ("Purchase Success", bText, "OK", "ok");
				} else if (result.product.id == "unlock_all") {
					bText = "Now Enjoy Ads Free Game and all Cars unlock";
					PlayerPrefs.SetString("RemoveAds","true") ;
					PopUp.transform.SetParent (CanvasObj.transform, false);
					PopUp.GetComponent<GenericPopUp> ().setPopUp ("Purchase Success", bText, "OK", "unlock_all");	
				}
			}
		} else {
			
		}
	}

	public void TestPurchase ()
	{
				// Subscribes the finish handler before buying so the result cannot arrive
				// unhandled; the purchase itself goes straight through the Android manager.
				if (UM_InAppPurchaseManager.Client.IsConnected) {

						UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
						AndroidInAppPurchaseManager.Instance.Purchase ("android.test.Purchased");

				} else {
					if (NeedPopup) {
						GameObject PopUp = Instantiate (PopUpObj);
						PopUp.name = "MyPopup";
						PopUp.transform.SetParent (CanvasObj.transform, false);
						string bText = "Inapp manager not initiated (Inapp)";
						PopUp.GetComponent<GenericPopUp> ().setPopUp ("Error", bText, "OK", "ok");
					}
				}
	}

	public void Purchase_NonConsumable (string InAppID)
	{
		if (UM_InAppPurchaseManager.Client.IsConnected) {
			// Owned non-consumables are detected before purchasing, so the player sees "Already
			// purchased" instead of a store flow.
			if (UM_InAppPurchaseManager.Client.IsProductPurchased (InAppID)) {
				if (NeedPopup) {
					GameObject PopUp = Instantiate (PopUpObj);
					PopUp.name = "MyPopup";
					PopUp.transform.SetParent (CanvasObj.transform, false);
					string bText = "You have already purchased this product: " + InAppID + " (Inapp)";
					PopUp.GetComponent<GenericPopUp> ().setPopUp ("Already purchased", bText, "OK", "ok");
				}
			} else {
				UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
				UM_InAppPurchaseManager.Client.Purchase (InAppID);
			}
		} else {
			if (NeedPopup) {
				GameObject PopUp = Instantiate (PopUpObj);
				PopUp.name = "MyPopup";
				PopUp.transform.SetParent (CanvasObj.transform, false);
				string bText = "Inapp manager not initiated (Inapp)";
				PopUp.GetComponent<GenericPopUp> ().setPopUp ("Error", bText, "OK", "ok");
			}
		}
	}

	public void Purchase_Consumable (string InAppID)
	{
		// Consumables skip the ownership check because they can be bought repeatedly.
		if (UM_InAppPurchaseManager.Client.IsConnected) {
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.Client.Purchase (InAppID);
		} else {
			if (NeedPopup) {
				GameObject PopUp = Instantiate (PopUpObj);
				PopUp.name = "MyPopup";
				PopUp.transform.SetParent (CanvasObj.transform, false);
				string bText = "Inapp manager not initiated (Inapp)";
				PopUp.GetComponent<GenericPopUp> ().setPopUp ("Error", bText, "OK", "ok");
			}
		}
	}

	public string getLocalizePrice(string ProductID)
	{
			// Looks the product up in the Android client's loaded inventory and returns its
			// store-formatted price string.
			return AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails (ProductID).LocalizedPrice;
	}

	#endregion InAppPurchases Code

	#region Local Notification

	[Header("	***Local Notifications Settings***")]
	[Space (10)]
	[Tooltip("Please create the notification that you want to be in your game.Also it has settings fo rewards after this notification ~AldeVia")]
	public NotificationManager[] notificationmanager;

	/// <summary>
	/// Serializable so entries can be edited in the inspector; Description becomes the notification
	/// body and Seconds its delay.
	/// </summary>
	[Serializable]
	public class NotificationManager
	{
		public string Description;
		public int Seconds;
		public bool isRewarded;
		public enum rType
		{
			Cash,
			Gold,
			Coins,
		}

		public rType TypeOfReward;
		public int ValueRewards;
	}

		public void LocalNotifications()
		{
			// Schedules one notification per entry, each titled with the product name; an empty
			// array schedules nothing.
			for (int i = 0; i < notificationmanager.Length; i++) {
				UM_NotificationController.Instance.ScheduleLocalNotification (Application.productName,notificationmanager [i].Description, notificationmanager [i].Seconds);
			}
		}
		private void LoadLaunchNotification () {
			// The handler is attached before the lookup is requested so the result callback is not
			// missed.
			AndroidNotificationManager.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
			AndroidNotificationManager.Instance.LocadAppLaunchNotificationId ();
		}

		void OnNotificationIdLoaded (int notificationid)
		{
			// An ID of 1 or more is treated as a launch from a notification; 0 or below shows
			// nothing.
			if(NeedPopup && notificationid >= 1) {
				GameObject PopUp = Instantiate (PopUpObj);
				PopUp.name = "MyPopup";
				PopUp.transform.SetParent (CanvasObj.transform, false);
				string bText = "App was laucnhed with notification id: " + notificationid.ToString () + " (Local Notifications)";
				PopUp.GetComponent<GenericPopUp> ().setPopUp ("Notification ", bText, "OK", "ok");
			}
	}
	#endregion Local Notification

	#region Social Sharing

	[Header("	***Social Sharing Settings***")]
	[Space (10)]
	public bool CanShare = true;

	public enum typeOfSharing
	{
		Native_Text,
		Native_ScreenShot,
		Facebook_Text,
		Facebook_ScreenShot,
		Facebook_Texture,
		WhatsApp,
		Twitter_text,
		Twitter_ScreenShot
	}

	[TextArea]
	public string Description;
	public Texture2D ShareTexture;
	public typeOfSharing ShareType;

	/// <summary>
	/// Dispatches on ShareType; the three screenshot types run coroutines because capture must wait
	/// for the frame to finish. CanShare gates only this method, not the Share_ methods below.
	/// </summary>
	public void Share()
	{
		if(CanShare) {

			if(ShareType == typeOfSharing.Facebook_Text) {
				UM_ShareUtility.FacebookShare(Description);
			} else if(ShareType == typeOfSharing.Facebook_ScreenShot) {
				StartCoroutine (PostFBScreenshot ());		
			} else if(ShareType == typeOfSharing.Facebook_Texture) {
				UM_ShareUtility.FacebookShare(Description,ShareTexture);
			} else if(ShareType == typeOfSharing.Native_Text) {
				UM_ShareUtility.ShareMedia (Application.productName, Description);
			} else if(ShareType == typeOfSharing.Native_ScreenShot) {
				StartCoroutine (PostScreenshot ());
			} else if(ShareType == typeOfSharing.Twitter_text) {
				UM_ShareUtility.TwitterShare(Description);
			} else if(ShareType == typeOfSharing.Twitter_ScreenShot) {
				StartCoroutine (PostTwitterScreenshot ());
			} else if(ShareType == typeOfSharing.WhatsApp) {
				UM_ShareUtility.WhatsappShare(Description, ShareTexture);
			}		

		}
 	}

	public void Share_Facebook_Text()
	{
		UM_ShareUtility.FacebookShare(Description);
	}

	public void Share_Facebook_ScreenShot()
	{
		StartCoroutine (PostFBScreenshot ());
	}

	public void Share_Facebook_Texture()
	{
		UM_ShareUtility.FacebookShare(Description,ShareTexture);
	}

	public void Share_Native_Text()
	{
		UM_ShareUtility.ShareMedia (Application.productName, Description);
	}

	public void Share_Native_ScreenShot()
	{
		StartCoroutine (PostScreenshot ());
	}

	public void Share_Twitter_text()
	{
		UM_ShareUtility.TwitterShare(Description);
	}

	public void Share_Twitter_ScreenShot()
	{
		StartCoroutine (PostTwitterScreenshot ());
	}

	public void Share_WhatsApp_Texture()
	{
		UM_ShareUtility.WhatsappShare(Description, ShareTexture);
	}

	private IEnumerator PostScreenshot () {
     	// Waits until rendering of the current frame is complete, so ReadPixels copies a finished
     	// frame rather than a partly drawn one.
     	yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		// RGB24 without mipmaps gives a full-screen opaque copy; Apply pushes the read pixels into
		// the texture.
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect(0, 0, width, height), 0, 0);
		tex.Apply ();

		UM_ShareUtility.ShareMedia (Application.productName, Description, tex);
       	// The texture is destroyed right after the share call returns, so each capture is released
       	// after a single use.
       	Destroy (tex);
	}

	private IEnumerator PostTwitterScreenshot () {
     	yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect(0, 0, width, height), 0, 0);
		tex.Apply ();

		UM_ShareUtility.TwitterShare(Description,tex);
       	Destroy (tex);
	}

	private IEnumerator PostFBScreenshot () {
     	yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect(0, 0, width, height), 0, 0);
		tex.Apply ();

		UM_ShareUtility.FacebookShare(Description,tex);
       	Destroy (tex);
	}

	#endregion Social Sharing

	#region ChartBoost Showrooms and Interstial

	[Header("	***Chartboost***")]
	[Tooltip("Please Enter App ID & App Signature ~AldeVia")]
	[Space (10)]
	public string AppID = string.Empty;
	public string AppSignature = string.Empty;

	/// <summary>
	/// Registers with the app ID and signature, turns on automatic caching, pre-caches one
	/// interstitial and one rewarded video at the default location, and re-caches an interstitial
	/// after each close.
	/// </summary>
	private void StartChartboost() {
		Chartboost.CreateWithAppId(AppID, AppSignature);
		Chartboost.setAutoCacheAds(true);	
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		Chartboost.didCloseInterstitial += ClosedChartboostInterstitials;
	}

	private void ClosedChartboostInterstitials(CBLocation location) {
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	void didInitialize(bool status) {
		AddLog(string.Format("didInitialize: {0}", status));
    }
    
    public void ShowChartBoost_Interstitial() {
		// The string compare works because Start seeds the key; only the exact value "true"
		// suppresses the interstitial, while rewarded videos have no such check.
		if(PlayerPrefs.GetString("RemoveAds").Equals("true")) return;
		
		Chartboost.showInterstitial (CBLocation.Default);
	}
	
	public void ShowChartBoost_RewardedVideo() {
		Chartboost.showRewardedVideo (CBLocation.Default);
	}
	
	public void ShowChartBoost_RewardedVideo(string typeOfReward, int valueOfReward) {
	    // Reward type and amount are stored before the video is requested.
	    _value = valueOfReward;
        _reward = typeOfReward;
		Chartboost.showRewardedVideo (CBLocation.Default);
	}
	
	public void ShowMoreGames() {
		// Opens Chartboost's more-apps page at the default location.
		Chartboost.showMoreApps (CBLocation.Default);
	}
	
	/// <summary>
	/// Like the other Chartboost callbacks below, this only records the event through AddLog.
	/// </summary>
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
        AddLog(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
    }

    void didDismissRewardedVideo(CBLocation location) {
        AddLog("didDismissRewardedVideo: " + location);
    }

    void didCloseRewardedVideo(CBLocation location) {
        AddLog("didCloseRewardedVideo: " + location);
    }

    void didClickRewardedVideo(CBLocation location) {
        AddLog("didClickRewardedVideo: " + location);
    }

    void didCacheRewardedVideo(CBLocation location) {
        AddLog("didCacheRewardedVideo: " + location);
    }

    /// <summary>
    /// Logs the request, then returns showRewardedVideo as the answer on whether the video may be
    /// shown.
    /// </summary>
    bool shouldDisplayRewardedVideo(CBLocation location) {
        AddLog(string.Format("shouldDisplayRewardedVideo @{0} : {1}", location, showRewardedVideo));
        return showRewardedVideo;
    }

    /// <summary>
    /// Shows the reward popup without checking NeedPopup; the reward amount is only logged, and a
    /// new rewarded video is cached at the end for the next request.
    /// </summary>
    void didCompleteRewardedVideo(CBLocation location, int reward) {
        AddLog(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
        GameObject PopUp = Instantiate (PopUpObj);
        PopUp.name = "MyPopup";
        PopUp.transform.SetParent (CanvasObj.transform, false);
        PopUp.GetComponent<GenericPopUp> ().setPopUp ("Get your Reward", "You have completed the Video, collect 3 Missles", "Collect", "MissileReward");
		Chartboost.cacheRewardedVideo (CBLocation.Default);
    }

    void didDisplayRewardedVideo(CBLocation location) {
        AddLog("didDisplayRewardedVideo: " + location);
    }

	#endregion ChartBoost Showrooms and Interstial

	#region Play Services Controller
    
    [Header("	***Google Play Services***")]
	[Tooltip("Is this game has serviice then check it ~AldeVia")]
	[Space (10)]
    public bool hasServices;

	#endregion Play Services Controller
	private bool autocache = true;
	/// <summary>
	/// Returned by shouldDisplayRewardedVideo as its answer.
	/// </summary>
	private bool showRewardedVideo = true;
	private bool ageGate = false;
	
	/// <summary>
	/// Newest entry at index 0, capped at 20 entries by AddLog.
	/// </summary>
	private List<string> delegateHistory = new List<string>();
	
	private void AddLog(string text)
    {
        Debug.Log(text);
        // Inserting at the front then trimming keeps the latest 20: with 20 entries the insert
        // makes 21, count - 20 is 1, and RemoveRange(20, 1) drops the oldest, which sits at index
        // 20.
        delegateHistory.Insert(0, text + "\n");
        int count = delegateHistory.Count;
        if(count > 20) {
            delegateHistory.RemoveRange(20, count - 20);
        }
    }
}
