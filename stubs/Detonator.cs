// Stand-in for the Detonator explosion package: enabling a Detonator sets the explosion off, which
// here is one printed line, since nothing is drawn; DetonatorForce is only switched on.
using UnityEngine;

public class Detonator : MonoBehaviour
{
	void OnEnable ()
	{
		print ("Explosion at " + transform.position);
	}
}

public class DetonatorForce : MonoBehaviour { }
