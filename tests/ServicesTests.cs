using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Job 21: IntegrationManager's services through the host.</summary>
public class ServicesTests
{
	const string Description = "Chase the suspects down and collect the cash!";

	static IntegrationManager Manager { get { return IntegrationManager.Instance; } }
	static string[] PopUpTitles () { return Engine.Objects.Where (go => go.name == "MyPopup").Select (go => go.GetComponent<GenericPopUp> ().title_txt.text).ToArray (); }

	[Fact]
	public void Services ()
	{
		Play.Fresh ();
		foreach (string line in new[] { "Analytics: tracking started with UA-00000000-1", "Billing: connected", "Chartboost: started with app id chartboost-app-id",
			"Chartboost: interstitial cached at Default", "Heyzap: started with id heyzap-publisher-id", "Heyzap: interstitial fetched", "Game services: connected" })
			Assert.Contains (line, Play.BootLog);
		Assert.Empty (PopUpTitles ());

		string log = Play.Run ("call IntegrationManager UpdateAnalytics Main Menu", "call IntegrationManager Share_Facebook_Text",
			"call IntegrationManager LocalNotifications", "call IntegrationManager Purchase_Consumable car1", "call IntegrationManager ShowChartBoost_RewardedVideo");
		Assert.Contains ("Analytics: screen hit Main Menu", log);
		Assert.Contains ("Shared to Facebook: " + Description, log);
		Assert.Contains ("Notification scheduled: Police Chase: Suspects are on the loose! in 3600 s", log);
		Assert.Contains ("Billing: purchase car1 answered unpaid", log);
		Assert.Equal (new[] { "Get your Reward" }, PopUpTitles ());
	}

	[Fact]
	public void ASecondManagerDestroysItselfAndHeyzapNeedsAnId ()
	{
		Play.Fresh ();
		IntegrationManager first = Manager;
		string log = Play.Log (() => Engine.Build (() => new GameObject ("IntegrationManager").AddComponent<IntegrationManager> ().hasInappPurchases = true));
		log += Play.Run ("wait 0.05");
		Assert.Single (Engine.Objects, go => go.name == "IntegrationManager");
		Assert.Same (first, Manager);
		Assert.DoesNotContain ("Billing: connected", log);

		first.HeyzappID = string.Empty;
		Assert.DoesNotContain ("Heyzap", Play.Run ("call IntegrationManager StartHeyzApp"));
		first.HeyzappID = "heyzap-publisher-id";
	}

	[Fact]
	public void AnalyticsEventHit ()
	{
		Play.Fresh ();
		Assert.Contains ("Analytics: event hit Level, Click, True, 2", Play.Log (() => Manager.UpdateAnalytics ("Level", "Click", "True", 2)));
	}

	[Fact]
	public void UnpaidPurchasesUnlockNothing ()
	{
		Play.Fresh ();
		string log = Play.Run ("call IntegrationManager Purchase_NonConsumable remove_ads", "call IntegrationManager TestPurchase", "call IntegrationManager Purchase_Consumable car2");
		Assert.Contains ("Billing: purchase remove_ads answered unpaid", log);
		Assert.Contains ("Billing: purchase android.test.Purchased answered unpaid", log);
		Assert.False (PlayerPrefs.HasKey ("VehicleBuy_2"));
		Assert.NotEqual ("true", PlayerPrefs.GetString ("RemoveAds"));
		Assert.Empty (PopUpTitles ());
	}

	[Fact]
	public void PurchasesWithoutBillingOpenAnError ()
	{
		Play.Fresh ();
		UM_InAppPurchaseManager.Client.IsConnected = false;
		string log = Play.Run ("call IntegrationManager Purchase_NonConsumable remove_ads", "call IntegrationManager TestPurchase", "call IntegrationManager Purchase_Consumable car2");
		Assert.DoesNotContain ("Billing: purchase", log);
		Assert.Equal (new[] { "Error", "Error", "Error" }, PopUpTitles ());
		Assert.Equal ("Inapp manager not initiated (Inapp)", Play.Text ("message_txt"));
	}

	[Fact]
	public void PaidPurchasesUnlock ()
	{
		Play.Fresh ();
		UM_InAppPurchaseManager.Client.AnswerPaid = true;
		for (int i = 1; i <= 4; i++) {
			PlayerPrefs.SetInt ("VehicleBuy_" + i, 1);
			Play.Run ("call IntegrationManager Purchase_Consumable car" + i);
			Assert.Equal (0, PlayerPrefs.GetInt ("VehicleBuy_" + i));
		}
		Assert.Equal (Enumerable.Repeat ("Purchase Success", 4), PopUpTitles ());
		Assert.Equal ("Car unlock", Play.Text ("message_txt"));

		Play.Run ("call IntegrationManager Purchase_NonConsumable remove_ads");
		Assert.Equal ("true", PlayerPrefs.GetString ("RemoveAds"));
		Assert.Equal ("", Play.Run ("call IntegrationManager ShowChartBoost_Interstitial"));

		UM_InAppPurchaseManager.Client.Owned.Add ("remove_ads");
		Play.Run ("call IntegrationManager Purchase_NonConsumable remove_ads");
		Assert.Equal ("Already purchased", PopUpTitles ().Last ());
	}

	[Fact]
	public void UnlockAllUnlocksTheOpenVehicleScreen ()
	{
		Play.Fresh ();
		PlayerPrefs.SetInt ("VehicleBuy_3", 1);
		UM_InAppPurchaseManager.Client.AnswerPaid = true;
		Play.Run ("call UIController DelayNextScreen 6", "wait 0.2", "call VehicleSelection UnlockAllBtn");
		Assert.Equal (1, PlayerPrefs.GetInt ("VehicleBuy_3"));
		Play.Run ("call MyPopup ButtonPressed", "call VehicleSelection LeftArrowPressed", "call VehicleSelection LeftArrowPressed");
		Assert.All (Enumerable.Range (1, 4), i => Assert.Equal (0, PlayerPrefs.GetInt ("VehicleBuy_" + i)));
		Assert.False (Play.Active ("unlockAllBtn"));
		Assert.False (Play.Active ("lockImg"));
	}

	[Fact]
	public void Sharing ()
	{
		Play.Fresh ();
		string log = Play.Run ("call IntegrationManager Share_Facebook_Texture", "call IntegrationManager Share_Native_Text", "call IntegrationManager Share_Twitter_text",
			"call IntegrationManager Share_WhatsApp_Texture", "call IntegrationManager Share_Native_ScreenShot", "call IntegrationManager Share_Twitter_ScreenShot",
			"call IntegrationManager Share_Facebook_ScreenShot");
		Assert.Equal (new[] { "Facebook: " + Description + " with image 512x512", "native (Police Chase): " + Description, "Twitter: " + Description,
			"WhatsApp: " + Description + " with image 512x512" }, log.Split ('\n').Where (l => l.StartsWith ("Shared to ")).Select (l => l.Substring (10)));
		log = Play.Run ("wait 0.02");
		Assert.Equal (3, log.Split ('\n').Count (l => l.StartsWith ("Shared to ") && l.EndsWith (Description + " with image 1280x720")));

		foreach (IntegrationManager.typeOfSharing type in Enum.GetValues<IntegrationManager.typeOfSharing> ()) {
			Manager.ShareType = type;
			Assert.Contains ("Shared to ", Play.Run ("call IntegrationManager Share", "wait 0.02"));
		}
		Manager.CanShare = false;
		Assert.Equal ("", Play.Run ("call IntegrationManager Share", "wait 0.02"));
		Manager.CanShare = true;
		Manager.ShareType = IntegrationManager.typeOfSharing.Native_Text;
	}

	[Fact]
	public void NotificationsAndAds ()
	{
		Play.Fresh ();
		Assert.Equal (new[] { "Notification scheduled: Police Chase: Suspects are on the loose! in 3600 s", "Notification scheduled: Police Chase: Your daily bonus is waiting. in 86400 s" },
			Play.Run ("call IntegrationManager LocalNotifications").Trim ().Split ('\n'));
		Assert.Equal (new[] { "Chartboost: interstitial shown at Default", "Chartboost: interstitial cached at Default" },
			Play.Run ("call IntegrationManager ShowChartBoost_Interstitial").Trim ().Split ('\n'));
		Assert.Equal ("Chartboost: more apps shown at Default", Play.Run ("call IntegrationManager ShowMoreGames").Trim ());
		Assert.Contains ("Chartboost: rewarded video played at Default", Play.Run ("call IntegrationManager ShowChartBoost_RewardedVideo"));
		Assert.Equal (new[] { "Get your Reward" }, PopUpTitles ());
	}
}
