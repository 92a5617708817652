using UnityEngine;

public class Grenade : MonoBehaviour {

    public GameObject explosionObj;
	private int Damage = 10;
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// On any hit, it scans a 5-unit sphere. An Enemy-tagged collider returns at once, but
	/// colliders met before it may already have taken damage or triggered the explosion.
	/// </summary>
	void OnCollisionEnter () {

		Collider[] detected = Physics.OverlapSphere (transform.position, 5);
		foreach (Collider col in detected)
		{
			if (col.gameObject.transform.tag.Equals ("Enemy")) {
				return;
			}
			if (col.gameObject.transform.tag.Equals ("Player")) {
				col.gameObject.transform.root.SendMessage ("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
			}
            explosionObj.gameObject.transform.parent = null;
            explosionObj.GetComponent<Detonator>().enabled = true;
            explosionObj.GetComponent<DetonatorForce>().enabled = true;
            Destroy(gameObject);
        }

	}
}
