using UnityEngine;

public class Grenade : MonoBehaviour {

    public GameObject explosionObj;
	private int Damage = 10;
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// On any hit, it scans a 5-unit sphere, damages the root of each Player-tagged collider in it
	/// (Enemy-tagged ones are skipped), then explodes once.
	/// </summary>
	void OnCollisionEnter () {

		Collider[] detected = Physics.OverlapSphere (transform.position, 5);
		foreach (Collider col in detected)
		{
			if (col.gameObject.transform.tag.Equals ("Enemy")) {
				continue;
			}
			if (col.gameObject.transform.tag.Equals ("Player")) {
				col.gameObject.transform.root.SendMessage ("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
			}
		}
            explosionObj.gameObject.transform.parent = null;
            explosionObj.GetComponent<Detonator>().enabled = true;
            explosionObj.GetComponent<DetonatorForce>().enabled = true;
            Destroy(gameObject);

	}
}
