/*
 * Runs one spawned enemy: it sets up the health bar, weapon and textures, checks the player's
 * distance each frame, fires on a frame-count timer and hands its death to Destroyer.
 * GameSceneController calls SetBehavior right after Instantiate, which is before Start runs. So
 * selectedType and the Destroyer's CashPrice are already chosen when Start configures weapons from
 * them. Gun and missile types shoot through a WeaponLauncher after an animation delay, while
 * grenade and mine types throw a prefab themselves in Shoot.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyController : MonoBehaviour {

	public Animator enemyAnimator;
	public GameObject Enemy;
	public GameObject Player;
	public WeaponLauncher[] weaponLauncher;
	bool isAlert;
	public int startingHealth = 100;
	public int currentHealth;
	public Image healthSlider;
	bool isDead;
	public GameObject enemyCollider;

	public enum EnemyType {
		None = 0,
		EnemyWithCar = 1,
		EnemyWithGun = 2,
		EnemyWithMissile = 3,
		EnemyWithGrenade = 4,
		EnemyWithMine = 5
	}


	//SPAWNED ENEMY BARMESH BEHAVIOR TYPE AND REST OF CONTROLS
	public EnemyType selectedType;
	public GameObject enemyPanel;
	public GameObject rifle;
	public GameObject rocket;
	/// <summary>
	/// Gun uses launcher 0 and missile uses launcher 1; for grenade (1) and mine (2) the same value
	/// picks the prefab in Shoot instead.
	/// </summary>
	private int weaponLauncherIndex;
	int distanceToAttach;
	/// <summary>
	/// Number of in-range frames counted before each shot.
	/// </summary>
	int fireRate;
	public GameObject minePrefab;
	public GameObject grenadePrefab;
	public GameObject enemyHandPos;
	bool animationType;
	public Texture[] vehicleTextures;
	public Texture[] enemyTextures;
	public GameObject enemyModel;	//the enemy model with mesh for changing texture

	public Destroyer destroyer;
	// Use this for initialization
	void Start () {
		InitializeHealth ();
		InitializeEnemyBehavior ();
		InitializeCarsOrEnemyTextures ();

		if (Singleton<GameController>.Instance.player) {
			Player = FindObjectOfType<PlayerController> ().gameObject;
		}


			destroyer = gameObject.GetComponent<Destroyer> ();
	}

	void InitializeCarsOrEnemyTextures () {
		// Random.Range with ints excludes the upper bound, so every index of enemyTextures can be
		// picked; the texture goes on the third material slot.
		enemyModel.GetComponent<SkinnedMeshRenderer> ().materials [2].mainTexture = enemyTextures [Random.Range (0, enemyTextures.Length)];
	}

	/// <summary>
	/// Unknown values leave selectedType and CashPrice unchanged. destroyer must already reference
	/// the Destroyer here, since this runs before Start assigns it.
	/// </summary>
	public void SetBehavior (string val) {
		if (val == "A") {
			selectedType = EnemyType.EnemyWithCar;
			destroyer.CashPrice = 100;
		} else if (val == "B") {
			selectedType = EnemyType.EnemyWithGun;
			destroyer.CashPrice = 200;
		} else if (val == "C") {
			selectedType = EnemyType.EnemyWithMissile;
			destroyer.CashPrice = 300;
		} else if (val == "D") {
			selectedType = EnemyType.EnemyWithGrenade;
			destroyer.CashPrice = 400;
		} else if (val == "E") {
			selectedType = EnemyType.EnemyWithMine;
			destroyer.CashPrice = 500;
		}
	}

	void InitializeEnemyBehavior () {
		if (selectedType == EnemyType.EnemyWithCar) {
			enemyPanel.SetActive (false);//setbehaviour A
			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture = vehicleTextures[0];

		} else if (selectedType == EnemyType.EnemyWithGun) {
			enemyPanel.SetActive (true);
			rifle.SetActive(true);
			rocket.SetActive(false);
			weaponLauncherIndex = 0;
			distanceToAttach = 80;
			fireRate = 30;
			animationType = true;
			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture = vehicleTextures[1];

		} else if (selectedType == EnemyType.EnemyWithMissile) {
			enemyPanel.SetActive (true);
			rifle.SetActive(false);
			rocket.SetActive(true);
			weaponLauncherIndex = 1;
			distanceToAttach = 80;
			fireRate = 50;
			animationType = true;
			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture = vehicleTextures[2];

		} else if (selectedType == EnemyType.EnemyWithGrenade) {
			enemyPanel.SetActive (true);
			rifle.SetActive(false);
			rocket.SetActive(false);
			weaponLauncherIndex = 1;
			distanceToAttach = 50;
			fireRate = 200;
			animationType = false;
			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture = vehicleTextures[3];

		} else if (selectedType == EnemyType.EnemyWithMine) {
			enemyPanel.SetActive (true);
			rifle.SetActive(false);
			rocket.SetActive(false);
			weaponLauncherIndex = 2;
			distanceToAttach = 50;
			fireRate = 200;
			animationType = false;
			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture = vehicleTextures[4];
		}
	}

	void InitializeHealth (){
		currentHealth = startingHealth;
		// The bar fills relative to 100, not startingHealth: with the default of 100 it starts
		// full, and 70 health shows as 0.7.
		healthSlider.fillAmount = currentHealth / 100f;
	}
	
	// Update is called once per frame
	void Update () {
		if (!Player) {
				if(Singleton<GameController>.Instance.player){
				Player = Singleton<GameController>.Instance.player;
				}
			return;
		}

		if (Player.gameObject == null) {
			gameObject.GetComponent<EnemyController> ().enabled = false;
			return;
		}

		if (selectedType == EnemyType.EnemyWithGun || selectedType == EnemyType.EnemyWithMissile) {
			float dist = Vector3.Distance (Player.transform.position, transform.position);
			if (dist < distanceToAttach) {
				enemyAnimator.SetBool ("FireReady", false);
				enemyAnimator.SetBool ("Fire", true);
				CanFire (weaponLauncherIndex);//enemy weapon index script works // gun/rocket
				Enemy.transform.LookAt (Player.transform);

			}
		}

		if (selectedType == EnemyType.EnemyWithGrenade || selectedType == EnemyType.EnemyWithMine) {
			float dist = Vector3.Distance (Player.transform.position, transform.position);
			if (dist < distanceToAttach) {
				enemyAnimator.SetBool ("FireReady", true);
				CanFire (weaponLauncherIndex);
				Enemy.transform.LookAt (Player.transform);
			}
		}
	}



	void goFire () {
		weaponLauncher [weaponIndex].Shoot ();
	}

	int fireFrameCount;
	int weaponIndex;

	public void CanFire (int index) {	//enemy weapon index script works // gun/rocket
		// The counter keeps its value while the player is out of range and resets only on firing.
		// With fireRate 30, a shot starts on the 31st counted frame and then every 31 frames.
		fireFrameCount++;
		weaponIndex = index;
		if (fireFrameCount > fireRate) {
			fireFrameCount = 0;
			enemyAnimator.SetTrigger ("canFire");
			if(animationType == true)
			{
				// Invoke looks methods up by name, so goFire and Shoot must keep these names; the
				// delays let the fire animation play first.
				Invoke ("goFire", 0.4f);
			}else if(animationType == false)
			{
				Invoke ("Shoot", 1.2f);
			}
			print ("Shoot");
		}
	}

	//THIEF TYPE MINE AND GRENADE NON-ANIMATION SCRIPTS
	int force;
	public void Shoot () {
	
		GameObject grenadeObj = grenadePrefab;
		if (weaponIndex == 1) {
			grenadeObj = grenadePrefab;
			force = 250;
		} else if (weaponIndex == 2) {
			grenadeObj = minePrefab;
			force = 100;
		}
		// The projectile spawns 2 units above the hand and ignores the enemy's own collider, so it
		// does not hit its thrower.
		GameObject bullet = Instantiate (grenadeObj, new Vector3 (enemyHandPos.transform.position.x, enemyHandPos.transform.position.y + 2, enemyHandPos.transform.position.z), Enemy.transform.localRotation);
		Physics.IgnoreCollision (bullet.GetComponent<BoxCollider> (), enemyCollider.GetComponent<BoxCollider> ());
		// The force is the unnormalised offset times force, so it grows with distance: a player 20
		// units away gets a push of 5000 from a grenade (force 250).
		bullet.GetComponent<Rigidbody>().AddForce((Player.transform.position - Enemy.transform.position) * force);
	}



	public void TakeDamage(int amount){
		if (!isDead) {
			currentHealth -= amount;
			healthSlider.fillAmount = currentHealth / 100f;
		}
		// isDead makes the death branch run once; health may drop below zero, but later hits
		// change nothing.
		if (currentHealth <= 0 && !isDead) {
			isDead = true;
			gameObject.GetComponent<Destroyer> ().enabled = true;
			if (Singleton<GameController>.Instance.soundController != null) {
				Singleton<GameController>.Instance.soundController.VoiceSound ();
			}
		}


	}

}
