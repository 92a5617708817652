/*
 * A mine that removes itself after destroyTime seconds. When a Player-tagged collider enters its
 * trigger, it damages the player's root, stops its scripts, tosses it upward with a spin and
 * explodes.
 */
using UnityEngine;

public class Mine : MonoBehaviour {

    public GameObject explosionObj;
    public int Damage = 10;
    public float destroyTime = 30;
    // Use this for initialization
    void Start () {
		Destroy (gameObject, destroyTime);
	}

    void OnTriggerEnter(Collider coll)
    {

        if (coll.gameObject.tag.Equals("Player"))
        {
            print("mine collide with player");
            coll.gameObject.transform.root.SendMessage("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
			// Assumes the root carries a PlayerController and a Rigidbody.
			coll.gameObject.transform.root.GetComponent<PlayerController> ().DisableAllScripts ();
			coll.gameObject.transform.root.GetComponent<Rigidbody> ().AddRelativeForce (Vector3.up*100);
			coll.gameObject.transform.root.GetComponent<Rigidbody> ().AddTorque (Vector3.up*10);
            // The explosion is unparented so that it outlives Destroy(gameObject).
            explosionObj.gameObject.transform.parent = null;
            explosionObj.GetComponent<Detonator>().enabled = true;
            explosionObj.GetComponent<DetonatorForce>().enabled = true;
            Destroy(gameObject);
        }
    }
}
