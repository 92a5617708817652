/*
 * Checks IntegrationManager's services through the boot log, purchase outcomes, sharing,
 * notifications and ads, driven by the billing client flags that Play.Fresh resets. PopUpTitles
 * gathers the title of every MyPopup object in the engine, so tests can assert how many popups a
 * call created and in what order. Tests that change the manager's fields restore them at the end.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>IntegrationManager's services through the host.</summary>
public class ServicesTests
{
	const string Description = "Chase the suspects down and collect the cash!";

	static IntegrationManager Manager { get { return IntegrationManager.Instance; } }
	static string[] PopUpTitles () { return Engine.Objects.Where (go => go.name == "MyPopup").Select (go => go.GetComponent<GenericPopUp> ().title_txt.text).ToArray (); }

	[Fact]
	public void Services ()
	{
		// BootLog is captured only at the first Fresh of the process, so these lines come from the
		// initial boot whichever test runs first.
		Play.Fresh ();
		foreach (string line in new[] { "Analytics: tracking started with UA-00000000-1", "Billing: connected", "Chartboost: started with app id chartboost-app-id",
			"Chartboost: interstitial cached at Default", "Heyzap: started with id heyzap-publisher-id", "Heyzap: interstitial fetched", "Game services: connected" })
			Assert.Contains (line, Play.BootLog);
		Assert.Contains ("totalCash_txt: 0", Play.BootLog);
		Assert.Empty (PopUpTitles ());
	}

	[Fact]
	public void ASecondManagerDestroysItselfAndHeyzapNeedsAnId ()
	{
		Play.Fresh ();
		IntegrationManager first = Manager;
		// A second manager with in-app purchases enabled must be gone within 0.05 s, leaving the
		// first as Instance and never connecting billing.
		string log = Play.Log (() => Engine.Build (() => new GameObject ("IntegrationManager").AddComponent<IntegrationManager> ().hasInappPurchases = true));
		log += Play.Run ("wait 0.05");
		Assert.Single (Engine.Objects, go => go.name == "IntegrationManager");
		Assert.Same (first, Manager);
		Assert.DoesNotContain ("Billing: connected", log);

		// An empty id makes StartHeyzApp print nothing; the id is put back for later tests.
		first.HeyzappID = string.Empty;
		Assert.DoesNotContain ("Heyzap", Play.Run ("call IntegrationManager StartHeyzApp"));
		first.HeyzappID = "heyzap-publisher-id";
	}

	[Fact]
	public void UnpaidPurchasesUnlockNothing ()
	{
		Play.Fresh ();
		// An unpaid answer to the test product opens no popup.
		string log = Play.Run ("call IntegrationManager TestPurchase");
		Assert.Contains ("Billing: purchase android.test.Purchased answered unpaid", log);
		Assert.Empty (PopUpTitles ());
	}

	[Fact]
	public void PurchasesWithoutBillingOpenAnError ()
	{
		Play.Fresh ();
		UM_InAppPurchaseManager.Client.IsConnected = false;
		// With billing disconnected, all three purchase kinds skip the request and each opens an
		// Error popup.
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
		// Each key is first set to 1, so a paid purchase is seen turning it to 0 and adding one
		// success popup.
		for (int i = 1; i <= 4; i++) {
			PlayerPrefs.SetInt ("VehicleBuy_" + i, 1);
			Play.Run ("call IntegrationManager Purchase_Consumable car" + i);
			Assert.Equal (0, PlayerPrefs.GetInt ("VehicleBuy_" + i));
		}
		Assert.Equal (Enumerable.Repeat ("Purchase Success", 4), PopUpTitles ());
		Assert.Equal ("Car unlock", Play.Text ("message_txt"));

		// A paid remove_ads stores RemoveAds as "true", after which the interstitial call prints
		// nothing.
		Play.Run ("call IntegrationManager Purchase_NonConsumable remove_ads");
		Assert.Equal ("true", PlayerPrefs.GetString ("RemoveAds"));
		Assert.Equal ("", Play.Run ("call IntegrationManager ShowChartBoost_Interstitial"));

		// Once billing reports remove_ads as owned, a repeat purchase opens an "Already purchased"
		// popup.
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
		// A paid unlock-all leaves the shown key at 1 until the popup is collected; then keys 1–4
		// read 0, and two left presses (0 to 4 to 3) show no lock.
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
		string[] shared = { "native (Police Chase): " + Description, "native (Police Chase): " + Description + " with image 1280x720", "Facebook: " + Description,
			"Facebook: " + Description + " with image 1280x720", "Facebook: " + Description + " with image 512x512", "WhatsApp: " + Description + " with image 512x512",
			"Twitter: " + Description, "Twitter: " + Description + " with image 1280x720" };
		// The expected strings are indexed by each enum value's integer, so their order must
		// follow the typeOfSharing declaration.
		foreach (IntegrationManager.typeOfSharing type in Enum.GetValues<IntegrationManager.typeOfSharing> ()) {
			Manager.ShareType = type;
			Assert.Equal ("Shared to " + shared[(int)type], Play.Run ("call IntegrationManager Share", "wait 0.02").Trim ());
		}
		// With CanShare false nothing is shared; both fields are then restored.
		Manager.CanShare = false;
		Assert.Equal ("", Play.Run ("call IntegrationManager Share", "wait 0.02"));
		Manager.CanShare = true;
		Manager.ShareType = IntegrationManager.typeOfSharing.Native_Text;
	}

	[Fact]
	public void NotificationsAndAds ()
	{
		Play.Fresh ();
		// Two notifications are scheduled, one hour and one day ahead.
		Assert.Equal (new[] { "Notification scheduled: Police Chase: Suspects are on the loose! in 3600 s", "Notification scheduled: Police Chase: Your daily bonus is waiting. in 86400 s" },
			Play.Run ("call IntegrationManager LocalNotifications").Trim ().Split ('\n'));
		// Showing an interstitial is followed by caching the next one at the same location.
		Assert.Equal (new[] { "Chartboost: interstitial shown at Default", "Chartboost: interstitial cached at Default" },
			Play.Run ("call IntegrationManager ShowChartBoost_Interstitial").Trim ().Split ('\n'));
	}
}
