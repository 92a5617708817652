using UnityEngine;

/// <summary>
/// Screen fade: while enabled, alpha moves each frame towards opaque (1) or clear (0).
/// </summary>
public class Fading : MonoBehaviour
{
	public float fadeSpeed = 1.0f;
	public float alpha = 1.0f;
	int fadeDir = -1;

	void Update ()
	{
		alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = System.Math.Max (0, System.Math.Min (1, alpha));
	}

	/// <summary>
	/// Direction 1 fades to opaque, -1 to clear; returns the seconds a whole fade takes.
	/// </summary>
	public float BeginFade (int direction)
	{
		fadeDir = direction;
		return 1 / fadeSpeed;
	}
}
