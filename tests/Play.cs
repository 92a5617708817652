using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host on the one engine of the process, as a player would.
/// </summary>
static class Play
{
	static StringWriter output;
	public static string BootLog;

	/// <summary>
	/// Starts afresh from the menu, then loads scene: prefs cleared, normal time, no key held,
	/// billing connected and unpaid, a new GameController.
	/// </summary>
	public static void Fresh (int scene = 0)
	{
		if (output == null) {
			Console.SetOut (output = new StringWriter ());
			Host.Boot ();
			Run ("show");
			BootLog = output.ToString ();
		} else {
			UnityEngine.Object.Destroy (GameController.Instance.gameObject);
			Engine.Frame ();
			Engine.Build (Scenes.Persistent);
		}
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Engine.HasQuit = false;
		foreach (KeyCode key in Enum.GetValues<KeyCode> ())
			Input.SetKey (key, false);
		UM_InAppPurchaseManager.Client.AnswerPaid = false;
		UM_InAppPurchaseManager.Client.IsConnected = true;
		UM_InAppPurchaseManager.Client.Owned.Clear ();
		Run ("load 0");
		if (scene != 0)
			Run ("load " + scene);
	}

	/// <summary>Runs host commands; returns what they printed.</summary>
	public static string Run (params string[] lines)
	{
		return Log (() => Array.ForEach (lines, Host.Run));
	}

	/// <summary>Returns what the action printed.</summary>
	public static string Log (Action action)
	{
		int start = output.GetStringBuilder ().Length;
		action ();
		return output.ToString ().Substring (start);
	}

	public static GameObject Obj (string name) { return Host.Find (name, false); }
	public static bool Exists (string name) { return Engine.Objects.Any (go => go.name == name); }
	public static bool Active (string name) { return Obj (name).activeInHierarchy; }
	public static string Text (string name) { return Obj (name).GetComponent<Text> ().text; }
	public static T Get<T> (string name) where T : Component { return Obj (name).GetComponent<T> (); }

	public static bool Near (string name, Vector3 at)
	{
		return Vector3.Distance (Obj (name).transform.position, at) < 0.5f;
	}
}
