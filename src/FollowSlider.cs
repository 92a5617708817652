using UnityEngine;

/// <summary>
/// Re-aimed every frame so it keeps facing target as both move.
/// </summary>
public class FollowSlider : MonoBehaviour {
    public Transform target;
	
	// Update is called once per frame
	void Update () {
        transform.LookAt(target);
	}
}
