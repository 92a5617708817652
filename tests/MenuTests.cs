/*
 * Drives the menu scene through Play and checks camera position, panels, PlayerPrefs and printed
 * log as a player would meet them. Each test begins with Play.Fresh, which clears prefs, resets
 * time, keys and the billing client, and reloads scene 0. Play.Run executes host commands in order
 * and returns only what those commands printed, so each log assertion covers just that slice.
 * Screens are opened with "call UIController DelayNextScreen n" followed by a short wait for the
 * switch to take effect.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu, scene 0.</summary>
public class MenuTests
{
	[Fact]
	public void MenuOpening ()
	{
		Play.Fresh ();
		// The log from both waits is kept together, so the later check can confirm that the screen
		// change had not been announced by about 2.05 s after load.
		string log = Play.Run ("wait 1");
		// Play.Near accepts any distance under 0.5 units: the camera sits at PanelPos8 after 1 s
		// and at PanelPos0 after 2.05 s.
		Assert.True (Play.Near ("mainCam", Play.Obj ("PanelPos8").transform.position));
		log += Play.Run ("wait 1.05");
		Assert.True (Play.Near ("mainCam", Play.Obj ("PanelPos0").transform.position));
		Assert.DoesNotContain ("Next Screen Calling", log);
		// The announcement must arrive in the next 2.1 s, so it falls between about 2.05 s and
		// 4.15 s after load.
		Assert.Contains ("Next Screen Calling", Play.Run ("wait 2.1"));
		Assert.True (Play.Active ("titlePanel") && Play.Active ("mainMenuPanel"));
		// Only the title and main menu are up; every panel from index 2 of PanelList onwards must
		// be inactive.
		Assert.DoesNotContain (Play.Get<UIController> ("UIController").PanelList.Skip (2), p => p.activeSelf);
		// A freshly cleared prefs store yields 10 missiles.
		Assert.Equal (10, Constants.GetTotalMissile ());
		// IntegrationManager's canvas is the overlay object, which later tests expect popups to be
		// parented to.
		Assert.Same (Play.Obj ("overlayObj"), IntegrationManager.Instance.CanvasObj);

		// DelayNextScreen 3 moves the camera to PanelPos3 within 1.2 s and swaps the main menu for
		// menuPanel3.
		Play.Run ("call UIController DelayNextScreen 3", "wait 1.2");
		Assert.True (Play.Near ("mainCam", Play.Obj ("PanelPos3").transform.position));
		Assert.True (Play.Active ("menuPanel3"));
		Assert.False (Play.Active ("mainMenuPanel"));
	}

	[Fact]
	public void VehicleBrowsing ()
	{
		Play.Fresh ();
		// Vehicle 4 is stored as 1 and selection is preset to 3 before the screen opens, so the
		// test can see that opening resets the selection to 0 and that one existing key stops
		// first-run seeding.
		PlayerPrefs.SetInt ("VehicleBuy_4", 1);
		GameController.Instance.SelectedVehicle = 3;
		Play.Run ("call UIController DelayNextScreen 6", "wait 0.2");
		Assert.Equal ("0$", Play.Text ("price_txt"));
		Assert.Equal (0, GameController.Instance.SelectedVehicle);
		// Going left from vehicle 0 wraps to vehicle 4, the last of five, and only that model and
		// its stats are shown.
		Play.Run ("call VehicleSelection LeftArrowPressed");
		Assert.Equal (new[] { false, false, false, false, true }, Enumerable.Range (0, 5).Select (i => Play.Active ("vehicle" + i)));
		Assert.True (Play.Active ("vehicleStats4") && !Play.Active ("vehicleStats0"));
		Assert.Equal ("2000$", Play.Text ("price_txt"));
		Assert.Equal (4, GameController.Instance.SelectedVehicle);
		// A key value of 1 is shown as locked: the buy button and lock image appear and the race
		// button is disabled.
		Assert.True (Play.Active ("BuyBtn") && Play.Active ("lockImg"));
		Assert.False (Play.Get<Button> ("raceBtn").interactable);

		// Going right from 4 wraps back to 0, whose price is 0$ and whose unlocked state enables
		// racing.
		Play.Run ("call VehicleSelection RightArrowPressed");
		Assert.True (Play.Active ("vehicle0") && !Play.Active ("vehicle4") && Play.Active ("vehicleStats0"));
		Assert.Equal ("0$", Play.Text ("price_txt"));
		Assert.Equal (0, GameController.Instance.SelectedVehicle);
		Assert.False (Play.Active ("BuyBtn") || Play.Active ("lockImg"));
		Assert.True (Play.Get<Button> ("raceBtn").interactable);
		// A key that exists keeps the others from being seeded.
		Assert.Equal (1, PlayerPrefs.GetInt ("VehicleBuy_4"));
		Assert.False (PlayerPrefs.HasKey ("VehicleBuy_1"));
	}

	[Fact]
	public void VehicleKeysAreSeededOnFirstRun ()
	{
		Play.Fresh ();
		// With no VehicleBuy key present, opening the vehicle screen writes all five keys, 0 to 4,
		// with value 0.
		Play.Run ("call UIController DelayNextScreen 6", "wait 0.2");
		Assert.All (Enumerable.Range (0, 5), i => Assert.True (PlayerPrefs.HasKey ("VehicleBuy_" + i) && PlayerPrefs.GetInt ("VehicleBuy_" + i) == 0));
	}

	[Fact]
	public void VehicleScreenButtons ()
	{
		Play.Fresh ();
		// Play opens the missile screen and hides vehicle selection within 0.3 s.
		Play.Run ("call UIController DelayNextScreen 6", "wait 0.2", "call VehicleSelection PlayBtnPressed", "wait 0.3");
		Assert.True (Play.Active ("MissileScreen"));
		Assert.False (Play.Active ("VehicleSelection"));

		// Back starts a fade: at 0.5 s alpha is between 0.2 and 0.8 and the main menu is not yet
		// shown; 0.7 s later alpha is 1 and the menu is back.
		Play.Run ("call UIController DelayNextScreen 6", "wait 0.2", "call VehicleSelection BackBtnPressed", "wait 0.5");
		Fading fading = Play.Get<Fading> ("GameController");
		Assert.InRange (fading.alpha, 0.2f, 0.8f);
		Assert.False (Play.Active ("mainMenuPanel"));
		Play.Run ("wait 0.7");
		Assert.Equal (1f, fading.alpha, 3);
		Assert.True (Play.Active ("mainMenuPanel"));
		Assert.False (Play.Active ("VehicleSelection"));

		Play.Run ("call UIController DelayNextScreen 6", "wait 0.2");
		// When the billing client answers unpaid, both purchase buttons only log their request: no
		// popup opens and the unlock-all button stays visible.
		string log = Play.Run ("call VehicleSelection VehiclePurchasedPressed", "call VehicleSelection UnlockAllBtn");
		Assert.Contains ("Billing: purchase car0 answered unpaid", log);
		Assert.Contains ("Billing: purchase unlock_all answered unpaid", log);
		Assert.False (Play.Exists ("MyPopup"));
		Assert.True (Play.Active ("unlockAllBtn"));
	}

	[Fact]
	public void MissileScreen ()
	{
		Play.Fresh ();
		// The 5 s wait places the screen switch after the opening announcement, which comes within
		// about 4.15 s.
		Play.Run ("wait 5", "call UIController DelayNextScreen 6", "wait 1", "call VehicleSelection PlayBtnPressed", "wait 1");
		Assert.Equal ("10", Play.Text ("missile_txt"));
		Play.Run ("call MissileScreen BackMissileBtn", "wait 0.2");
		Assert.True (Play.Active ("VehicleSelection"));
		Assert.False (Play.Active ("MissileScreen"));
		// Watching a video and collecting from its popup adds 3 missiles, so the reopened missile
		// screen shows 13.
		Play.Run ("call TopBarUI WatchVideo", "call MyPopup ButtonPressed", "call VehicleSelection PlayBtnPressed", "wait 1");
		Assert.Equal ("13", Play.Text ("missile_txt"));

		// PlayBtn loads level 1 within 3 s; the show dump carries the 13 missiles into the level
		// HUD alongside 0 of 5 targets.
		string log = Play.Run ("call MissileScreen PlayBtn", "wait 3", "show");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("TargetStatus_lbl: 0/5", log);
		Assert.Contains ("missileCount_txt: 13", log);
		Assert.InRange (int.Parse (Play.Text ("timer_lbl")), 110, 119);
		Assert.DoesNotContain ("Error", log);
	}

	[Fact]
	public void RewardedVideo ()
	{
		Play.Fresh ();
		// DelayNextScreen 7 opens the missile screen directly; its missile button opens a reward
		// popup under the overlay.
		Play.Run ("call UIController DelayNextScreen 7", "wait 0.2", "call MissileScreen GetMissileBtnClicked", "wait 0.1");
		GameObject popUp = Play.Obj ("MyPopup");
		Assert.Same (Play.Obj ("overlayObj").transform, popUp.transform.parent);
		Assert.Equal ("Get your Reward", Play.Text ("title_txt"));
		Assert.Equal ("Collect", Play.Text ("button_txt"));

		// Collecting raises the stored total from 10 to 13, refreshes the label and removes the
		// popup.
		Play.Run ("call MyPopup ButtonPressed", "wait 0.1");
		Assert.Equal (13, Constants.GetTotalMissile ());
		Assert.Equal ("13", Play.Text ("missile_txt"));
		Assert.False (Play.Exists ("MyPopup"));

		Assert.Contains ("Chartboost: rewarded video played", Play.Run ("call TopBarUI WatchVideo"));
		Assert.True (Play.Exists ("MyPopup"));
	}

	[Fact]
	public void TopBarAndStore ()
	{
		Play.Fresh ();
		// Cash stored before scene 0 is reloaded is read into totalCash_txt on load.
		PlayerPrefs.SetInt ("TotalCash", 250);
		Play.Run ("load 0");
		Assert.Equal ("250", Play.Text ("totalCash_txt"));

		Play.Run ("call TopBarUI StoreBtnPressed");
		Assert.True (Play.Active ("InAppScreenUI") && Play.Active ("backBtn"));
		Assert.False (Play.Active ("mainCam"));
		// Both purchase routes reach billing; remove_ads must be requested exactly once, and
		// unpaid it leaves RemoveAds unset.
		string log = Play.Run ("call InAppScreenUI PurchaseConsumable coins_1", "call TopBarUI PurchaseNonConsumable remove_ads");
		Assert.Contains ("Billing: purchase coins_1 answered unpaid", log);
		Assert.Single (log.Split ('\n'), line => line == "Billing: purchase remove_ads answered unpaid");
		Assert.NotEqual ("true", PlayerPrefs.GetString ("RemoveAds"));
		Play.Run ("call InAppScreenUI BackBtn");
		Assert.False (Play.Active ("InAppScreenUI") || Play.Active ("backBtn"));
		Assert.True (Play.Active ("mainCam"));

		Play.Run ("call TopBarUI MoreGames");
		Assert.True (Play.Active ("MoreGamesPanel") && Play.Active ("backMoreGame"));
		// Exiting hides both the panel and its back button.
		Play.Run ("call TopBarUI ExitMoreGamePanel");
		Assert.False (Play.Active ("MoreGamesPanel") || Play.Active ("backMoreGame"));
		Play.Run ("call TopBarUI dailyBonus");
		Assert.True (Play.Active ("dailybonus"));
		Assert.Contains ("open URL https://play.google.com/store/apps/details?id=com.example.policechase.shootwar", Play.Run ("call TopBarUI RateUs"));
	}
}
