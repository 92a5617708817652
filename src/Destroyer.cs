/*
 * Turns a defeated enemy into debris and a cash drop. Unity runs Start only once the component is
 * first enabled, and EnemyController.TakeDamage enables it at zero health. Start looks up the
 * scene's GameSceneController and UIManager, switches off the enemy's controller, AI, map marker,
 * animator and camera components, then calls DestroyEnemy. That method scatters the listed parts
 * as physics pieces, lowers the wave count, spawns cash, asks the UI for the next enemy and
 * removes the enemy object.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	public GameObject[] Obj;
	public GameObject explosionObj;

	public RCC_CarControllerV3 rccCarControllerV3;
	public EnemyController enemyControlller;
	public MapMarker mapMarker;
	public RCC_CharacterController rccCharacterController;
	public Animator anim;
	public RCC_AICarController rccAICarController;
	public RCC_CameraConfig rccCameraConfig;
	[HideInInspector]
	public GameSceneController gameSceneController;
	[HideInInspector]
	public UIManager uiManager;
	public GameObject cashPrefab;
	public int CashPrice;

	// Use this for initialization
	void Start () {
		gameSceneController = FindObjectOfType<GameSceneController> ();
		uiManager = FindObjectOfType<UIManager> ();
		DisableAllScripts ();
		DestroyEnemy ();
	}
	
	void DisableAllScripts () {
		rccCarControllerV3.enabled = false;
		enemyControlller.enabled = false;
		mapMarker.enabled = false;
		rccCharacterController.enabled = false;
		anim.enabled = false;
		rccAICarController.enabled = false;
		rccCameraConfig.enabled = false;
	}

	public void DestroyEnemy () {
		// The explosion and each piece are unparented before Destroy(gameObject) so that they are
		// not removed along with the enemy.
		explosionObj.gameObject.transform.parent = null;
		explosionObj.GetComponent<Detonator> ().enabled = true;
		explosionObj.GetComponent<DetonatorForce> ().enabled = true;
		for (int i = 0; i < Obj.Length; i++) {
			Obj [i].AddComponent<BoxCollider>();
			Obj [i].AddComponent<Rigidbody>();
			Obj [i].GetComponent<Rigidbody> ().mass = 20;
			// The centre is the enemy, radius 10, so pieces within 10 units of it get pushed.
			Obj [i].GetComponent<Rigidbody> ().AddExplosionForce (100, transform.position, 10);
			Obj [i].transform.SetParent (null);
			Destroy (Obj[i], 5.0f);
		}
		// When this reaches zero, comp ends the level after its 5-second delay.
		gameSceneController.enemyWaveCount--;
		if (gameSceneController.enemyWaveCount == 0) {
			gameSceneController.comp ();
		}

		uiManager.UITargetStatus (1);

		GameObject cashObj = Instantiate (cashPrefab);
		cashObj.transform.position = Vector3.zero;
		cashObj.transform.position = this.gameObject.transform.position;
		// Drops this enemy type's CashPrice, which SetBehavior sets.
		cashObj.transform.FindChild ("MoneyStack").GetComponent<MoneyPack> ().SpecificCarCash = CashPrice;
		uiManager.EnableNextSingleEnemy (this.gameObject.transform);
		Destroy (gameObject);
	}

}
