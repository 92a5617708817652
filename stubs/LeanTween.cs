// Stand-in for the LeanTween tweening package: moves or turns an object to a target over a time,
// linearly, in scaled time, advanced each frame by a hidden runner object.
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
	class Tween { public GameObject target; public bool rotate; public Vector3 from, to; public float duration, elapsed; public bool begun; }

	static LeanTween runner;
	List<Tween> tweens = new List<Tween> ();

	public static void move (GameObject target, Vector3 to, float time) { Add (target, false, to, time); }
	public static void rotate (GameObject target, Vector3 to, float time) { Add (target, true, to, time); }

	static void Add (GameObject target, bool rotate, Vector3 to, float time)
	{
		if (!runner) {
			GameObject go = new GameObject ("~LeanTween");
			DontDestroyOnLoad (go);
			runner = go.AddComponent<LeanTween> ();
		}
		runner.tweens.Add (new Tween { target = target, rotate = rotate, to = to, duration = time });
	}

	void Update ()
	{
		foreach (Tween t in tweens.ToArray ()) {
			if (!t.target) {
				tweens.Remove (t);
				continue;
			}
			if (!t.begun) {
				t.from = t.rotate ? t.target.transform.eulerAngles : t.target.transform.position;
				t.begun = true;
			}
			t.elapsed += Time.deltaTime;
			float k = t.duration <= 0 ? 1 : System.Math.Min (1, t.elapsed / t.duration);
			Vector3 v = t.from + (t.to - t.from) * k;
			if (t.rotate)
				t.target.transform.eulerAngles = v;
			else
				t.target.transform.position = v;
			if (k >= 1)
				tweens.Remove (t);
		}
	}
}
