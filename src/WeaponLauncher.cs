using UnityEngine;

/// <summary>
/// A gun or missile launcher: each shot hits the nearest active target within range and sends it
/// TakeDamage. A missile launcher uses one saved missile a shot. Nothing fires while the root's
/// WeaponController is disabled.
/// </summary>
public class WeaponLauncher : MonoBehaviour
{
	public string[] TargetTag;
	public int Damage = 10;
	public float Distance = 100;
	public bool isFireMissile;

	public void Shoot ()
	{
		WeaponController weapons = transform.root.GetComponent<WeaponController> ();
		if (weapons && !weapons.enabled) {
			return;
		}
		if (isFireMissile) {
			Constants.SetTotalMissile (Constants.GetTotalMissile () - 1);
		}
		GameObject target = null;
		float nearest = Distance;
		foreach (Collider coll in Physics.OverlapSphere (transform.position, Distance)) {
			float dist = Vector3.Distance (coll.transform.position, transform.position);
			if (System.Array.IndexOf (TargetTag, coll.gameObject.tag) >= 0 && dist <= nearest) {
				target = coll.gameObject;
				nearest = dist;
			}
		}
		if (target) {
			target.transform.root.SendMessage ("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
