// The start: a console host that does the engine's part. It builds the persistent objects and the
// scenes (Scenes.cs), loads the menu, then reads one command a line as a player's input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Engine.HasQuit is checked before each read, so a game that quits during a command ends the
	/// loop without waiting for more input; end of input or a line reading quit also ends it.
	/// </summary>
	public static void Main ()
	{
		Boot ();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Run (line);
	}

	public static void Boot ()
	{
		// Invariant culture makes float.Parse accept 1.5 and makes printed vectors use a point,
		// whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.RegisterScene (0, Scenes.Menu);
		Engine.RegisterScene (1, Scenes.Level);
		Engine.RegisterScene (2, Scenes.Race);
		Engine.Build (Scenes.Persistent);
		Application.LoadLevel (0);
		Engine.Frame ();
		Engine.Frame ();
	}

	public static void Run (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (w.Length == 0 ? "" : w[0]) {
			case "":
				break;
			case "wait":
				// A wait runs sixty frames per second of game time: wait 0.5 runs 30 frames, a
				// zero or negative time runs none, and a quit stops the loop early.
				for (int n = (int)Math.Round (float.Parse (w[1]) * 60); n > 0 && !Engine.HasQuit; n--)
					Engine.Frame ();
				break;
			case "call":
				// Every word after the method name is joined into one argument, so call X M a b
				// passes the single string "a b".
				Call (w[1], w[2], w.Length > 3 ? Arg (string.Join (" ", w.Skip (3))) : null);
				break;
			case "key":
			case "release":
				Input.SetKey (Enum.Parse<KeyCode> (w[1]), w[0] == "key");
				break;
			case "move":
				Find (w[1], true).transform.position = new Vector3 (float.Parse (w[2]), float.Parse (w[3]), float.Parse (w[4]));
				break;
			case "touch":
				Engine.Touch (Find (w[1], true), Find (w[2], true));
				break;
			case "show":
				// With a name, inactive objects are found too; without one, every active display
				// is listed.
				if (w.Length > 1)
					Show (Find (w[1], false));
				else
					Show ();
				break;
			case "load":
				Application.LoadLevel (int.Parse (w[1]));
				Engine.Frame ();
				Engine.Frame ();
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				break;
			}
		} catch (NoObject e) {
			Console.WriteLine ("no object named " + e.Message);
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
			Console.WriteLine ("can't read the command: " + line);
		}
	}

	class NoObject : Exception { public NoObject (string name) : base (name) { } }

	/// <summary>The first object of that name, active ones first; only active ones if activeOnly.</summary>
	public static GameObject Find (string name, bool activeOnly)
	{
		// OrderBy keeps list order among equals, so when several active objects share a name, the
		// earliest in Engine.Objects wins.
		GameObject go = Engine.Objects.Where (o => o.name == name && (o.activeInHierarchy || !activeOnly))
			.OrderBy (o => o.activeInHierarchy ? 0 : 1).FirstOrDefault ();
		if (go == null)
			throw new NoObject (name);
		return go;
	}

	static object Arg (string text)
	{
		// An int is tried before a bool, so 5 arrives as an int, and a method whose parameter is a
		// string can't receive it.
		if (int.TryParse (text, out int i))
			return i;
		if (bool.TryParse (text, out bool b))
			return b;
		return text;
	}

	static void Call (string objectName, string methodName, object arg)
	{
		foreach (MonoBehaviour mb in Find (objectName, true).GetComponents<MonoBehaviour> ())
			foreach (MethodInfo m in mb.GetType ().GetMethods (BindingFlags.Public | BindingFlags.Instance).Where (m => m.Name == methodName)) {
				ParameterInfo[] p = m.GetParameters ();
				if (arg == null ? p.Length == 0 : p.Length == 1 && p[0].ParameterType.IsInstanceOfType (arg)) {
					// A method that returns IEnumerator is started as a coroutine on its own
					// behaviour.
					if (Engine.Invoke (mb, m, arg == null ? new object[0] : new[] { arg }) is IEnumerator routine)
						mb.StartCoroutine (routine);
					return;
				}
			}
		Console.WriteLine ("no method " + methodName + (arg == null ? "" : "(" + arg + ")") + " on " + objectName);
	}

	static void Show ()
	{
		foreach (GameObject go in Engine.Objects.Where (o => o.activeInHierarchy).ToArray ())
			foreach (Behaviour b in go.GetComponents<Behaviour> ().Where (b => b.enabled)) {
				if (b is Text t)
					Console.WriteLine (go.name + ": " + t.text);
				else if (b is Image i)
					Console.WriteLine (go.name + " fill " + i.fillAmount);
				else if (b is Scrollbar s)
					Console.WriteLine (go.name + " size " + s.size);
			}
		Console.WriteLine ("timeScale " + Time.timeScale);
	}

	static void Show (GameObject go)
	{
		Console.WriteLine (go.name + " active " + go.activeInHierarchy.ToString ().ToLower () + " position " + go.transform.position
			+ " rotation " + go.transform.eulerAngles);
		foreach (Behaviour b in go.GetComponents<Behaviour> ())
			Console.WriteLine ("  " + b.GetType ().Name + (b.enabled ? " enabled" : " disabled"));
	}
}
