using UnityEngine;

public class Heli : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Resets rotation to identity relative to the parent.
	/// </summary>
	public void SetRotaion () {
		gameObject.transform.localRotation = Quaternion.identity;
	}
}
