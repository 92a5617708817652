// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, frames, time,
// invokes, coroutines, scenes, input and prefs, plainly and only as far as the game's scripts call
// them. No drawing, no sound, no physics simulation. Engine holds what the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public string name {
			get { return this is Component c ? c.gameObject.name : objectName; }
			set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
		}

		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public static bool operator == (Object a, Object b) { return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o == null ? IsNull (this) : o is Object other && this == other; }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static T Instantiate<T> (T original) where T : Object
		{
			// Only a GameObject can be cloned in this stub, and passing a component fails this
			// cast. Unity instead clones the component's object and returns the copied component.
			return (T)(Object)Engine.Clone ((GameObject)(Object)original);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Engine.Clone ((GameObject)(Object)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}

		public static void Destroy (Object obj, float t = 0) { Engine.destroys.Add (new KeyValuePair<Object, double> (obj, Engine.time + t)); }
		public static void DestroyObject (Object obj) { Destroy (obj); }
		/// <summary>
		/// Unity acts only on root objects and warns for any other. This stub instead marks the
		/// root of whatever object it is given, so the whole hierarchy is kept.
		/// </summary>
		public static void DontDestroyOnLoad (Object obj) { ((obj as Component)?.gameObject ?? (GameObject)obj).transform.root.gameObject.kept = true; }
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c) && !c.destroyed)
							return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal bool kept;
		internal List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = (Transform)Attach (typeof (Transform));
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { activeSelf = value; Engine.Refresh (this); }
		public T GetComponent<T> () where T : Component { return (T)components.FirstOrDefault (c => c is T && !c.destroyed); }
		public T[] GetComponents<T> () where T : Component { return components.Where (c => c is T && !c.destroyed).Cast<T> ().ToArray (); }

		public T AddComponent<T> () where T : Component
		{
			T c = (T)Attach (typeof (T));
			Engine.Refresh (this);
			return c;
		}

		internal Component Attach (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is Behaviour b)
				Engine.behaviours.Add (b);
			return c;
		}

		/// <summary>
		/// Only a method with one parameter that accepts value is called, and options is ignored.
		/// Unity also calls a matching method that has no parameters.
		/// </summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			foreach (MonoBehaviour mb in GetComponents<MonoBehaviour> ())
				foreach (MethodInfo m in Engine.Methods (mb.GetType (), methodName))
					if (m.GetParameters ().Length == 1 && m.GetParameters ()[0].ParameterType.IsInstanceOfType (value)) {
						Engine.Invoke (mb, m, value);
						break;
					}
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that is not defined simply finds nothing here, while Unity throws for it.
			return Engine.objects.FirstOrDefault (go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { gameObject.SendMessage (methodName, value, options); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started, live;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; Engine.Refresh (gameObject); } }
		internal bool enabledSilently { set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.invokes.Add (new Engine.Call { owner = this, method = methodName, due = Engine.time + time, repeat = repeatRate }); }

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add (c);
			Engine.Resume (c);
			return c;
		}

		/// <summary>
		/// Stops nothing in this stub, while Unity stops the coroutines started under that method
		/// name.
		/// </summary>
		public void StopCoroutine (string methodName) { }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double due;
		internal int frame;
		internal bool endOfFrame, done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class AsyncOperation { }

	public class Transform : Component
	{
		public Vector3 localPosition, localEulerAngles, localScale = new Vector3 (1, 1, 1);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			// Parent offsets are only added, with no parent rotation or scale, unlike Unity's
			// transforms. The eulerAngles property below is summed in the same way.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles {
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		public Quaternion rotation { get { return new Quaternion (eulerAngles); } set { eulerAngles = value.eulerAngles; } }
		public Quaternion localRotation { get { return new Quaternion (localEulerAngles); } set { localEulerAngles = value.eulerAngles; } }
		public Transform parent { get { return parentTransform; } set { SetParent (value, true); } }
		public Transform root { get { return parent == null ? this : parent.root; } }
		public void SetParent (Transform p) { SetParent (p, true); }

		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, angles = eulerAngles;
			parentTransform?.children.Remove (this);
			parentTransform = p;
			p?.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				eulerAngles = angles;
			}
			Engine.Refresh (gameObject);
		}

		public Transform FindChild (string childName) { return children.FirstOrDefault (c => c.name == childName && !c.destroyed); }

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt (d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3 ((float)(-Math.Atan2 (d.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (d.x, d.z) * 180 / Math.PI), 0);
		}

		/// <summary>
		/// relativeTo is ignored and the angles are added to the local Euler angles, instead of
		/// being composed as a rotation as Unity does.
		/// </summary>
		public void Rotate (Vector3 eulers, Space relativeTo) { localEulerAngles = localEulerAngles + eulers; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z); }
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x + 0f, y + 0f, z + 0f); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	/// <summary>Rotations are kept as Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public Quaternion (Vector3 eulerAngles) { this.eulerAngles = eulerAngles; }
		public static Quaternion identity { get { return new Quaternion (); } }
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion (new Vector3 (x, y, z)); }
	}

	public enum Space { Self }
	public enum SendMessageOptions { DontRequireReceiver }
	public enum ForceMode { Impulse }
	public enum TextureFormat { RGB24 }
	public enum KeyCode { F, G, Escape, Menu, Home }

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Always a fixed 1/60 s scaled by timeScale, not the measured frame time Unity reports.
		/// </summary>
		public static float deltaTime { get { return (float)(Engine.Frame60 * timeScale); } }
		public static float time { get { return (float)Engine.time; } }
		public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in memory for the process and are never written out, unlike Unity, which
		/// saves them between runs.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key, string defaultValue = "") { return prefs.TryGetValue (key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		static List<KeyValuePair<KeyCode, bool>> pending = new List<KeyValuePair<KeyCode, bool>> ();
		public static bool GetKey (KeyCode key) { return held.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }

		/// <summary>Host: holds (true) or lets go of (false) a key from the next frame.</summary>
		public static void SetKey (KeyCode key, bool down) { pending.Add (new KeyValuePair<KeyCode, bool> (key, down)); }

		internal static void NextFrame ()
		{
			down.Clear ();
			up.Clear ();
			foreach (var p in pending)
				if (p.Value && held.Add (p.Key))
					down.Add (p.Key);
				else if (held.Remove (p.Key))
					up.Add (p.Key);
			pending.Clear ();
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, while Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static string productName = "Police Chase";
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) { Engine.pendingLevel = index; }
		public static AsyncOperation LoadLevelAsync (int index) { LoadLevel (index); return new AsyncOperation (); }
		public static void Quit () { Engine.HasQuit = true; }
		/// <summary>
		/// Only logs the URL, while Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("open URL " + url); }
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object> ();
		public static Object Load (string path) { return assets.TryGetValue (path, out Object o) ? o : null; }
		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation (); }
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere (Vector3 position, float radius)
		{
			// Measures the distance to each active object's position, not to collider shapes as
			// Unity does, and returns every collider on each object in range.
			return Engine.objects.Where (go => go.activeInHierarchy && Vector3.Distance (go.transform.position, position) <= radius)
				.SelectMany (go => go.GetComponents<Collider> ()).ToArray ();
		}

		public static void IgnoreCollision (Collider a, Collider b) { }
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity, angularVelocity;
		/// <summary>
		/// The force goes straight into velocity, scaled by 1/mass as an impulse whatever the mode.
		/// Unity's default mode spreads a force over the physics step.
		/// </summary>
		public void AddForce (Vector3 force) { velocity = velocity + force * (1 / mass); }
		public void AddForce (float x, float y, float z, ForceMode mode) { AddForce (new Vector3 (x, y, z)); }
		public void AddRelativeForce (Vector3 force) { AddForce (force); }
		public void AddTorque (Vector3 torque) { angularVelocity = angularVelocity + torque * (1 / mass); }
		public void AddTorque (float x, float y, float z) { AddTorque (new Vector3 (x, y, z)); }

		public void AddExplosionForce (float force, Vector3 explosionPosition, float radius)
		{
			Vector3 d = transform.position - explosionPosition;
			float distance = Vector3.Distance (transform.position, explosionPosition);
			// Pushes with the full force away from the centre, with no falloff with distance as in
			// Unity. An object at the centre or beyond the radius gets nothing.
			if (distance <= radius && distance > 0)
				AddForce (d * (force / distance));
		}
	}

	public class Animator : Behaviour
	{
		public void SetBool (string name, bool value) { }
		public void SetTrigger (string name) { }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
		public void ReadPixels (Rect source, int destX, int destY) { }
		public void Apply () { }
	}

	public struct Rect
	{
		public Rect (float x, float y, float width, float height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset (string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material () };
		public Material material { get { return materials[0]; } }
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play () { }
		public void PlayOneShot (AudioClip oneShot) { }
		public void Stop () { }
	}

	[AttributeUsage (AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	[AttributeUsage (AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)] public class SpaceAttribute : Attribute { public SpaceAttribute (float height) { } }
	[AttributeUsage (AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public class HideInInspectorAttribute : Attribute { }

	/// <summary>
	/// The engine's loop, driven by the host: frames, messages to scripts, scene loads, contacts.
	/// </summary>
	public static class Engine
	{
		internal const double Frame60 = 1.0 / 60;
		internal static double time, realtime;
		internal static int frame, pendingLevel = -1;
		internal static bool building;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Behaviour> behaviours = new List<Behaviour> ();
		internal static List<Call> invokes = new List<Call> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();

		internal class Call { public MonoBehaviour owner; public string method; public double due; public float repeat; }

		/// <summary>True once Application.Quit was called.</summary>
		public static bool HasQuit { get; set; }
		/// <summary>Every object alive, in creation order.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where (go => !go.destroyed); } }
		public static void RegisterScene (int index, Action build) { scenes[index] = build; }
		public static void RegisterAsset (string path, Object asset) { Resources.assets[path] = asset; }

		/// <summary>Builds objects without waking them; the wake-up comes when build returns.</summary>
		public static void Build (Action build)
		{
			building = true;
			try { build (); } finally { building = false; }
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					Refresh (go);
		}

		/// <summary>Reports a contact: trigger and collision messages to both sides.</summary>
		public static void Touch (GameObject a, GameObject b)
		{
			Contact (a, b.GetComponent<Collider> ());
			Contact (b, a.GetComponent<Collider> ());
		}

		static void Contact (GameObject go, Collider other)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ())
				foreach (string message in new[] { "OnTriggerEnter", "OnCollisionEnter" })
					Message (mb, message, other);
		}

		public static void Frame ()
		{
			frame++;
			time += Frame60 * Time.timeScale;
			realtime += Frame60;
			Input.NextFrame ();
			for (int i = 0; i < behaviours.Count; i++) {
				Behaviour b = behaviours[i];
				if (b.live && !b.started && !b.destroyed && !destroys.Any (d => ReferenceEquals (d.Key, b.gameObject) && d.Value <= time)) {
					b.started = true;
					Message (b, "Start");
				}
			}
			foreach (Behaviour b in behaviours.ToArray ())
				if (b.live && b.started && !b.destroyed)
					Message (b, "Update");
			foreach (Call call in invokes.Where (c => c.due <= time + 1e-6).ToArray ()) {
				if (call.repeat > 0) call.due += call.repeat; else invokes.Remove (call);
				MethodInfo m = Methods (call.owner.GetType (), call.method).FirstOrDefault (mi => mi.GetParameters ().Length == 0);
				if (m == null)
					Debug.LogError ("Trying to Invoke method: " + call.owner.GetType ().Name + "." + call.method + " couldn't be called.");
				else
					Invoke (call.owner, m);
			}
			foreach (Coroutine c in routines.Where (r => !r.endOfFrame && r.frame < frame && r.due <= time + 1e-6).ToArray ())
				Resume (c);
			foreach (Coroutine c in routines.Where (r => r.endOfFrame).ToArray ())
				Resume (c);
			foreach (var d in destroys.Where (d => d.Value <= time + 1e-6).ToArray ()) {
				destroys.Remove (d);
				Remove (d.Key);
			}
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				foreach (GameObject go in objects.ToArray ())
					if (go.transform.parent == null && !go.kept)
						Remove (go);
				Application.loadedLevel = level;
				Build (scenes[level]);
			}
		}

		internal static void Resume (Coroutine c)
		{
			if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) {
				routines.Remove (c);
				return;
			}
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				LogException (e);
				more = false;
			}
			if (!more) {
				c.done = true;
				routines.Remove (c);
				return;
			}
			object y = c.routine.Current;
			c.frame = frame;
			c.endOfFrame = y is WaitForEndOfFrame;
			c.due = time + (y is WaitForSeconds w ? w.seconds : 0);
		}

		internal static GameObject Clone (GameObject original)
		{
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Copy (original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map)
				for (Type t = pair.Key.GetType (); t != typeof (Component) && t != typeof (GameObject); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						f.SetValue (pair.Value, Remap (f.GetValue (pair.Key), map));
			Refresh (copy);
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (original.name) { tag = original.tag, activeSelf = original.activeSelf };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.SetParent (parent, false);
			foreach (Component c in original.components.Where (c => !(c is Transform) && !c.destroyed)) {
				Component cc = copy.Attach (c.GetType ());
				map[c] = cc;
				if (c is Behaviour b)
					((Behaviour)cc).enabledSilently = b.enabled;
			}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out Object mapped))
				return mapped;
			if (value is Array a) {
				Array copy = (Array)a.Clone ();
				for (int i = 0; i < a.Length; i++)
					copy.SetValue (Remap (a.GetValue (i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>Awake when first active; OnEnable/OnDisable as the active-and-enabled state flips.</summary>
		internal static void Refresh (GameObject go)
		{
			if (building)
				return;
			bool active = go.activeInHierarchy;
			foreach (Behaviour b in go.GetComponents<Behaviour> ()) {
				if (active && !b.awoken) {
					b.awoken = true;
					Message (b, "Awake");
				}
				bool live = active && b.enabled && !b.destroyed;
				if (live != b.live) {
					b.live = live;
					Message (b, live ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray ())
				Refresh (child.gameObject);
		}

		static void Remove (Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject go) {
				go.transform.parent?.children.Remove (go.transform);
				Sweep (go);
			}
		}

		static void Sweep (GameObject go)
		{
			go.destroyed = true;
			objects.Remove (go);
			foreach (Component c in go.components) {
				c.destroyed = true;
				behaviours.Remove (c as Behaviour);
			}
			invokes.RemoveAll (c => ReferenceEquals (c.owner.gameObject, go));
			foreach (Transform child in go.transform.children)
				Sweep (child.gameObject);
		}

		internal static IEnumerable<MethodInfo> Methods (Type type, string name)
		{
			for (Type t = type; t != null && t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (m.Name == name)
						yield return m;
		}

		/// <summary>Calls an engine message (Start, Update, OnTriggerEnter...) if the script has it.</summary>
		static void Message (Behaviour b, string name, params object[] args)
		{
			foreach (MethodInfo m in Methods (b.GetType (), name)) {
				int n = m.GetParameters ().Length;
				if (n == 0 || n == args.Length) {
					Invoke (b, m, n == 0 ? new object[0] : args);
					return;
				}
			}
		}

		/// <summary>Calls a script's method; what it throws is printed as an error line and the frame goes on.</summary>
		public static object Invoke (Behaviour b, MethodInfo m, params object[] args)
		{
			try {
				return m.Invoke (b, args);
			} catch (TargetInvocationException e) {
				LogException (e.InnerException);
				return null;
			}
		}

		static void LogException (Exception e)
		{
			Debug.LogError (e.GetType ().Name + ": " + e.Message + " " + e.StackTrace?.Split ('\n').FirstOrDefault ()?.Trim ());
		}
	}
}
