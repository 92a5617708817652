using UnityEngine;

/// <summary>
/// Instance is the live T, found when first asked for, else a new object carrying T that is kept
/// across scene loads.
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
				if (!instance) {
					GameObject obj = new GameObject (typeof (T).Name);
					instance = obj.AddComponent<T> ();
					DontDestroyOnLoad (obj);
				}
			}
			return instance;
		}
	}
}
