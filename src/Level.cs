/*
 * Activates pre-placed enemy vehicles in array order, with localCounter tracking the next one to
 * activate.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public GameObject[] TotalEnemyVehicles;
	int localCounter;
	// Use this for initialization
	void Start () {
		localCounter = 0;
		EnableDoubleVehicle ();
	}


	public void EnableDoubleVehicle () {
		// Activates vehicles until localCounter reaches 2: from 0 it enables indices 0 and 1, and
		// it stops early if fewer exist.
		for (int i = localCounter; i < 2; i++) {
			if (TotalEnemyVehicles.Length > localCounter) {
				TotalEnemyVehicles [localCounter].gameObject.SetActive (true);
				localCounter++;
			}
		}
	}

	public void EnableSingleVehicle (Transform currPos) {
		if (TotalEnemyVehicles.Length > localCounter) {
			TotalEnemyVehicles [localCounter].transform.position = currPos.position;
			TotalEnemyVehicles [localCounter].gameObject.SetActive (true);
			localCounter++;
		}
	}
}
