/*
 * Spins the object about its local up axis at speed degrees per second.
 */
using UnityEngine;

public class Rotaion : MonoBehaviour {

	public float speed = 250;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void Update () 
	{
		transform.Rotate (Vector3.up * Time.deltaTime*speed,Space.Self);
	}
}
