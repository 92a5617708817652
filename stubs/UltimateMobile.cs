// Stand-in for the Ultimate Mobile and Android Native plug-ins (UM_*, Android*): billing,
// AdMob, local notifications, sharing and game services. Billing connects, but every purchase
// answers unpaid and nothing is owned, unless a test sets AnswerPaid or Owned; products carry no
// price; the app was not launched from a notification; game services connect. Each purchase,
// share and scheduled notification prints one line.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_InAppProduct { public string id; }
public class UM_PurchaseResult { public bool isSuccess; public UM_InAppProduct product; }
public class UM_BillingConnectionResult { public bool isSuccess; }

public class UM_InAppPurchaseManager
{
	public static readonly UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager ();
	public event Action<UM_PurchaseResult> OnPurchaseFinished;
	public bool IsConnected;
	/// <summary>Set by tests only: purchases answer paid.</summary>
	public bool AnswerPaid;
	/// <summary>Set by tests only: the products the player owns.</summary>
	public readonly HashSet<string> Owned = new HashSet<string> ();

	public void Connect ()
	{
		IsConnected = true;
		Debug.Log ("Billing: connected");
	}

	public bool IsProductPurchased (string id) { return Owned.Contains (id); }

	public void Purchase (string id)
	{
		Debug.Log ("Billing: purchase " + id + " answered " + (AnswerPaid ? "paid" : "unpaid"));
		OnPurchaseFinished?.Invoke (new UM_PurchaseResult { isSuccess = AnswerPaid, product = new UM_InAppProduct { id = id } });
	}
}

public class AndroidInAppPurchaseManager
{
	public static readonly AndroidInAppPurchaseManager Instance = new AndroidInAppPurchaseManager ();
	public static AndroidInAppPurchaseManager Client { get { return Instance; } }
	public readonly AndroidInventory Inventory = new AndroidInventory ();
	public void Purchase (string id) { UM_InAppPurchaseManager.Client.Purchase (id); }
}

public class AndroidInventory
{
	public GoogleProductTemplate GetProductDetails (string id) { return new GoogleProductTemplate (); }
}

public class GoogleProductTemplate
{
	public string LocalizedPrice = string.Empty;
}

public static class UM_AdManager
{
	public static event Action OnInterstitialClosed;
	public static event Action OnInterstitialLoaded;
	public static void HideBanner (int id) { }
	public static void LoadInterstitialAd () { }
}

public class AndroidAdMobController
{
	public static readonly AndroidAdMobController Instance = new AndroidAdMobController ();
	public void LoadRewardedVideo () { }
}

public class UM_NotificationController
{
	public static readonly UM_NotificationController Instance = new UM_NotificationController ();

	public void ScheduleLocalNotification (string title, string message, int seconds)
	{
		Debug.Log ("Notification scheduled: " + title + ": " + message + " in " + seconds + " s");
	}
}

public class AndroidNotificationManager
{
	public static readonly AndroidNotificationManager Instance = new AndroidNotificationManager ();
	public event Action<int> OnNotificationIdLoaded;
	public void LocadAppLaunchNotificationId () { OnNotificationIdLoaded?.Invoke (0); }
}

public static class UM_ShareUtility
{
	public static void FacebookShare (string text, Texture2D texture = null) { Share ("Facebook", text, texture); }
	public static void TwitterShare (string text, Texture2D texture = null) { Share ("Twitter", text, texture); }
	public static void WhatsappShare (string text, Texture2D texture) { Share ("WhatsApp", text, texture); }
	public static void ShareMedia (string caption, string message, Texture2D texture = null) { Share ("native (" + caption + ")", message, texture); }

	static void Share (string where, string text, Texture2D texture)
	{
		Debug.Log ("Shared to " + where + ": " + text + (texture != null ? " with image " + texture.width + "x" + texture.height : ""));
	}
}

public enum UM_ConnectionState { UNDEFINED, CONNECTED }

public class UM_GameServiceManager
{
	public static readonly UM_GameServiceManager Instance = new UM_GameServiceManager ();
	public UM_ConnectionState ConnectionSate { get; private set; }

	public void Connect ()
	{
		ConnectionSate = UM_ConnectionState.CONNECTED;
		Debug.Log ("Game services: connected");
	}
}
