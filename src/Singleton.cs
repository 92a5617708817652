using UnityEngine;

/// <summary>
/// Instance is the live T, found when first asked for; its object is kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (!instance) {
				instance = FindObjectOfType<T> ();
			}
			return instance;
		}
	}

	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}
}
