/*
 * Runs the in-level HUD and game flow. Start clears the game controller's completion flags, finds
 * the player and the scene controller, sets up the kill label and countdown, and turns on this
 * level's enemy group. Each frame Update refreshes the missile count, maps the F and G keys to the
 * fire and missile buttons, and counts the timer down. While fire is held it shoots the first
 * launcher every 0.22 s. Game over and completion both run Fading, which disables driving, freezes
 * time and adds a result panel under UIParent. The chosen control mode is kept in PlayerPrefs.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;
using System;

public class UIManager : MonoBehaviour 
{
	public GameObject[] PlayerList;
	public RCC_Camera rccCarCamera;
	public Text TargetStatus_lbl;
	public Text timer_lbl;
	public Text cashCollect_lbl;
	bool IsGameStart;
	public GameObject pausePanel;
	[HideInInspector]
	public PlayerController playerController;
	GameSceneController gameSceneController;
	public GameObject LevelComppleteUI_Prefab;
	public GameObject GameOverUI_Prefab;
	public GameObject UIParent;
	public int TotalCashEarn;
	public int TotalTargetKill;
	public GameObject CoinEffectPos;

	public GameObject controlpanel;
	public Scrollbar playerHealthSlider;
	public Text missileCount_txt;
	public Text EndingMsg_txt;
	private bool MotionBlurStatus=true;
	WeaponLauncher[] playerWeaponLauncher;

	public GameObject[] LevelWiseEnemy;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
		// The control-choice panel appears only in level 1, and ButtonsControl and TiltControl
		// hide it there again.
		if(Singleton<GameController>.Instance.SelectedLevel==1)
		{
				controlpanel.SetActive(true);
		}

		Singleton<GameController>.Instance.cameFromLevelCompleted = 0;

		Singleton<GameController>.Instance.isGameCompleted = false;
		playerController = FindObjectOfType<PlayerController> ();
		gameSceneController = FindObjectOfType<GameSceneController> ();

		UITargetStatus (0);
		InitializeTimer ();

		IsGameStart = true;		
		// Index 0 is the launcher GogaFire shoots and index 1 is the one MissileBtn uses.
		playerWeaponLauncher = FindObjectOfType<PlayerController> ().weaponLauncher;
		MissileCountUI ();

		// Hides the banner every 5 seconds, the first time 5 seconds after start.
		InvokeRepeating ("HideBanner", 5, 5);
			if (IntegrationManager.Instance != null) {
				IntegrationManager.Instance.UpdateAnalytics ("Ingame Screen");
			}

		EnableNextEnemy ();
	}
		
	public void EnableNextEnemy()
	{
		// SelectedLevel counts from 1, so level 1 uses LevelWiseEnemy[0] and the array needs at
		// least SelectedLevel entries.
		LevelWiseEnemy [Singleton<GameController>.Instance.SelectedLevel-1].gameObject.SetActive(true);
		LevelWiseEnemy [Singleton<GameController>.Instance.SelectedLevel-1].gameObject.GetComponent<Level> ().EnableDoubleVehicle ();
	}

	public void EnableNextSingleEnemy(Transform index)
	{
		LevelWiseEnemy [Singleton<GameController>.Instance.SelectedLevel-1].gameObject.SetActive(true);
		LevelWiseEnemy [Singleton<GameController>.Instance.SelectedLevel-1].gameObject.GetComponent<Level> ().EnableSingleVehicle (index);

	}

	bool isFire=false;

	float fireTimer;

	public float timerCounter;
	void Update () 
	{
		
		MissileCountUI ();

		// Once the game is completed, input, firing and the timer stop, but the missile label
		// above still refreshes.
		if (Singleton<GameController>.Instance.isGameCompleted)
			return;
		
		if (Input.GetKeyDown (KeyCode.F)) 
		{
			FireBtn (true);
		} 
		else if(Input.GetKeyUp(KeyCode.F))
		{
			FireBtn (false);
		}

		if(Input.GetKeyDown(KeyCode.G))
        {
			MissileBtn ();
		}

		Timer ();
		if (isFire && playerWeaponLauncher!=null)
		{
			// FireBtn(true) sets fireTimer to the press time, so the first shot comes about 0.22 s
			// after the press and then about four shots follow per second.
			if (Time.time - fireTimer > 0.22f) 
			{
				GogaFire ();
				fireTimer = Time.time;
			}
		}

		// Checked only while the game is not completed: holding Escape, Menu or Home sets
		// AppOnceOpeningStatus to 0 and quits.
		if (Input.GetKey (KeyCode.Escape) || Input.GetKey(KeyCode.Menu) || Input.GetKey(KeyCode.Home)) 
		{
			PlayerPrefs.SetInt("AppOnceOpeningStatus",0);
			Application.Quit ();
		}
	}

	/// <summary>
	/// Fires the button.
	/// </summary>
	/// <param name="val">If set to <c>true</c> value.</param>
	public void FireBtn(bool val)
	{
		isFire = val;
		if (val) 
		{
			fireTimer = Time.time;
		}
	}

	/// <summary>
	/// Gogas the fire.
	/// </summary>
	public void GogaFire()
	{
		playerWeaponLauncher[0].Shoot ();
	}

	/// <summary>
	/// Refreshs the button.
	/// </summary>
	public void RefreshBtn()
	{
		gameSceneController.playerObj.transform.rotation = Quaternion.identity;
		// Sets the player upright and lifts it 3 units above its current spot.
		gameSceneController.playerObj.transform.position = new Vector3 (gameSceneController.playerObj.transform.position.x, 
			gameSceneController.playerObj.transform.position.y + 3f, gameSceneController.playerObj.transform.position.z);

	}

	void HideBanner()
	{
		IntegrationManager.Instance.HideBanner ();
	}

	/// <summary>
	/// Delay this instance.
	/// </summary>
	void Delay()
	{
		MotionBlurStatus = true;
	}

	/// <summary>
	/// Fires a missile when the launcher allows it and missiles are left.
	/// </summary>
	public void MissileBtn()
	{
		// A missile fires only when the launcher's isFireMissile flag is set and the saved count
		// is above zero. The label is refreshed whenever the flag is set, even if no missile
		// fires.
		if(playerWeaponLauncher[1].isFireMissile)
		{
			if(Constants.GetTotalMissile()> 0)
			{
				playerWeaponLauncher[1].Shoot ();		
			}
				MissileCountUI ();
		}
	}

	private void MissileCountUI()
	{
		missileCount_txt.text = Constants.GetTotalMissile ().ToString ();
	}
		
	public void CoinParticle()
	{
		
	}

	public void GameCompleted()
	{
		StartCoroutine (Fading (LevelComppleteUI_Prefab, 2));
	

		IntegrationManager.Instance.GameCompletePanel ();
	}

	public void EndingMsg(string val)
	{
		EndingMsg_txt.gameObject.SetActive(true);
		EndingMsg_txt.text = val;
	}

	public void GameOver()
	{
		StartCoroutine (Fading (GameOverUI_Prefab, 1));

		if (IntegrationManager.Instance) {
			IntegrationManager.Instance.GameFailPanel ();
		}
	}

	public void ControlSwitchingBtnClicked()
	{
		int getCarControlSelection = PlayerPrefs.GetInt ("WhichCarControlSelect", 0);
		// Flips the stored mode between 0 (buttons) and 1 (tilt), then ControlSwitching applies
		// it.
		if (getCarControlSelection == 0) 
		{						
				PlayerPrefs.SetInt ("WhichCarControlSelect", 1);			
		}
		else
		{
				PlayerPrefs.SetInt ("WhichCarControlSelect", 0);				
		}
		ControlSwitching ();
	}

	/// <summary>
	/// Control the switching.
	/// </summary>
	private void ControlSwitching()
	{
		print ("Control Switching call ");

		int getCarControlSelection = PlayerPrefs.GetInt ("WhichCarControlSelect", 0);
		if (getCarControlSelection == 0) 
		{
			ButtonsControl ();
		}
		else
		{
			TiltControl ();
		}
	}

	/// <summary>
	/// Buttons the control.
	/// </summary>
	public void ButtonsControl()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = false;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		SetValues (false, false);
		PlayerPrefs.SetInt ("WhichCarControlSelect", 0);
		if (Singleton<GameController>.Instance.SelectedLevel == 1) 
		{
			controlpanel.SetActive (false);
			print("Buttons");
		}
	}

	public void TiltControl()
	{
		RCC_Settings.Instance.useAccelerometerForSteering = true;
		RCC_Settings.Instance.useSteeringWheelForSteering = false;
		SetValues (true, false);
		PlayerPrefs.SetInt ("WhichCarControlSelect", 1);
		if (Singleton<GameController>.Instance.SelectedLevel == 1) 
		{
			controlpanel.SetActive (false);
			print("Tilt");
		}
	}

	private void SetValues(bool tilt, bool steering)
	{
		RCC_CarControllerV3 controller = playerController.gameObject.GetComponent<RCC_CarControllerV3> ();
		if (tilt) 
		{
			RCC_Settings.Instance.useAccelerometerForSteering = true;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;		
		} 
		else if (steering) 
		{
			RCC_Settings.Instance.useAccelerometerForSteering = false;
			RCC_Settings.Instance.useSteeringWheelForSteering = false;		
		}
	}

	IEnumerator Fading(GameObject objPrefab, int val)
	{
	
		// Driving and this player script are switched off before time is frozen, so the car takes
		// no further input.
		playerController.gameObject.GetComponent<RCC_CarControllerV3> ().enabled = false;
		playerController.enabled = false;
		yield return new WaitForSeconds (0);

		// A time scale of 0 stops physics and scaled-time waits until something sets it again, as
		// PauseUI.Resume does.
		Time.timeScale = 0;
		GameObject obj = Instantiate (objPrefab);
		// Passing false keeps the prefab's local layout under UIParent rather than its world
		// position.
		obj.transform.SetParent (UIParent.transform, false);

	}

	/// <summary>
	/// Us the target status.
	/// </summary>
	/// <param name="val">Value.</param>
	public void UITargetStatus(int val)
	{
		TotalTargetKill += val;
		// The label shows kills over the scene's target total, for example "3/10".
		TargetStatus_lbl.text = TotalTargetKill +"/"+ gameSceneController.GetTotalTargetTokill ().ToString();
	}

	/// <summary>
	/// Us the collect cash.
	/// </summary>
	public void UICollectCash()
	{
		cashCollect_lbl.text = TotalCashEarn.ToString ();
	}

	private void InitializeTimer()
	{
		timerCounter = gameSceneController.GetTotalTimeTokill ();
	}

	/// <summary>
	/// Timer this instance.
	/// </summary>
	private void Timer()
	{
		if (!IsGameStart)
			return;
			
		// Counts down in seconds. Clearing IsGameStart at zero makes DelayGameOver run only once.
		timerCounter -= Time.deltaTime;
		if (timerCounter <= 0.0f) 
		{
			IsGameStart = false;
			DelayGameOver ();
		}

	 	// Convert.ToInt16 rounds to the nearest whole number, with halves going to the even one:
	 	// 4.6 shows 5, 2.5 shows 2, and a final -0.3 shows 0.
	 	timer_lbl.text = Convert.ToInt16 (timerCounter).ToString ();
	}

	public void DelayGameOver()
	{
		EndingMsg_txt.enabled = true;
		EndingMsg_txt.text = "You Are failed to complete this misison";
		// The failure message stays up for 2 s of scaled time before GameOver opens the panel.
		Invoke ("GameOver", 2);
	}

	/// <summary>
	/// pause Button Pressed
	/// </summary>
	public void PauseBtnPressed()
	{
			// Freezing time pauses play. PauseUI.Resume sets it back to 1.
			Time.timeScale = 0;
			pausePanel.SetActive (true);
		if (IntegrationManager.Instance != null) {
				IntegrationManager.Instance.GamePausePanel ();
			IntegrationManager.Instance.UpdateAnalytics ("Pause  Button,Click,True");
		}
	}
}
