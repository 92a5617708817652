/*
 * Tracks the player car's health on the UIManager's scrollbar and handles death and repositioning.
 * TakeDamage lowers health and, at zero or below, reports game over once and destroys the car. The
 * last ResetPlayerPos trigger the car entered is where RefreshClicked puts it back.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour 
{
	public WeaponLauncher[] weaponLauncher;
	public int startingHealth = 100;
	public int currentHealth;
	public Scrollbar healthSlider;
	bool isDead;
	public RCC_CarControllerV3 rccCarController;
	public RCC_CameraConfig rccCarCameraConfig;
	public WeaponController weaponController;
	GameObject resetPoint;

	UIManager uiManager;

	void Awake()
	{
	
	}

	void Start()
	{
		uiManager=GameObject.FindObjectOfType<UIManager>();
		healthSlider = uiManager.playerHealthSlider;

		InitializeHealth ();
		// Until a reset trigger is entered the car is its own reset point, so RefreshClicked
		// leaves it where it is.
		resetPoint =this.gameObject;
	}

	void InitializeHealth()
	{
		currentHealth = startingHealth;
		// Scrollbar size runs from 0 to 1, so 75 health shows as 0.75.
		healthSlider.size = currentHealth / 100f;
	}

	void InitializePlayerResetPosition()
	{
		
	}
	public void TakeDamage(int amount)
	{
		print ("missile Damage");
		if (!isDead) 
		{
			currentHealth -= amount;
			healthSlider.size = currentHealth / 100f;	
		}

		if (currentHealth <= 0 && !isDead) 
		{
			// isDead stops later hits from raising GameOver a second time.
			isDead = true;
			uiManager.GameOver ();

			DestroyObject (this.gameObject);
		}
	}

	public void DisableAllScripts()
	{
		rccCarController.enabled = false;
		rccCarCameraConfig.enabled = false;
		weaponController.enabled = false;

		// After control is switched off, the body is stopped and then given an upward impulse and
		// a spin about z.
		this.gameObject.GetComponent<Rigidbody>().mass = 100;
		this.gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
		this.gameObject.GetComponent<Rigidbody>().angularVelocity=Vector3.zero;
		this.gameObject.GetComponent<Rigidbody>().AddForce(0,12,0,ForceMode.Impulse);
		this.gameObject.GetComponent<Rigidbody>().AddTorque(0,0,640);
		this.gameObject.GetComponent<PlayerController>().enabled=false;
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag.Equals ("ResetPlayerPos")) 
		{
			resetPoint=coll.gameObject;
		}
	}

	public void RefreshClicked()
	{
		this.gameObject.transform.localPosition = resetPoint.transform.localPosition;

		this.gameObject.transform.localEulerAngles = resetPoint.transform.localEulerAngles;

	}

}
