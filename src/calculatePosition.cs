/*
 * Const holds race settings shared through static fields: opponent count, lap count, the player's
 * place and its start position. calculatePosition ranks the player car against the AI cars by
 * progress around a loop of checkpoint objects held in cams. Start builds the racer list from the
 * saved car choice plus the last NoOfOpponents AI cars, disables the AI cars not chosen and fills
 * the per-car tracking arrays. Each Update scores every car's progress, moves a car on to the next
 * checkpoint when it passes one, sorts the scores to get the player's place, flags wrong-way
 * driving and ends the race after totalLaps. A game over eases time down to zero and then loads a
 * result panel from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Const
{
	public static int NoOfOpponents = 0;
	public static Vector3 positionCar;	
	/// <summary>
	/// The player's place, counting from 1, written by Update while the race runs.
	/// </summary>
	public static int position;
	public static int NoOfLaps = 3;
}

public class calculatePosition : MonoBehaviour 
{
	int[] position;	
	public GameObject[] totalAICars,cams;
	public GameObject[] AIcars;
	public GameObject[] playerCars;
	
	float[] camsDistance;
	int[] AICarsAssignedCameras;
	int[] CarsLaps;	
	float[] CarsDistance;
	float CarsMinimumDistance;
	float totalLapDistance;
	public Text positionLabel,lapsLabel,wrongWay;
	public Text gameOverHealthLabel;	
	float[] distanceFromCamera1Old,distanceFromCamera2Old,distanceFromCamera1new,distanceFromCamera2new;
	float lapDistance;
	bool decreaseTimeScale;
	int Damage;
	string GameOverReason;

	int totalLaps;
	bool gameOver;
	bool gamestart;
	float timeTillGameStart;
	public GameObject startGameButton;
	bool wrongWayActivate;
	public GameObject resetCar;
	GameObject raceOverPanel;		
	public GameObject [] counterSprites;
	GameObject gameOverUI;
	bool ButtonTriggered;
	public GameObject wrongWayImg;

	/// <summary>
	/// Only records the reason. Update then slows time to zero and shows the panel that matches the
	/// reason.
	/// </summary>
	void GameOver(string reason)
	{		
		gameOver=true;
		GameOverReason=reason;
		decreaseTimeScale=true;				
	}

	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
		totalLaps =Const.NoOfLaps;
		gameOver = false;
		decreaseTimeScale=false;
		Damage = 0;
		lapDistance = 1000f;
		int i = 0;

		positionLabel.text = "NA";
		AIcars = new GameObject[Const.NoOfOpponents+1];
		// Slot 0 is the player's car, picked by the presentCar pref. Later code treats index 0 as
		// the player.
		AIcars [0] = playerCars [PlayerPrefs.GetInt ("presentCar")];
			
		Const.positionCar = AIcars [0].transform.position;
		
		for (i = 0; i < Const.NoOfOpponents; i++) 
		{			
			// Opponents come from the end of totalAICars: with 5 AI cars and 2 opponents, slots 1
			// and 2 get totalAICars[4] and totalAICars[3].
			AIcars [i + 1] = totalAICars [totalAICars.Length - (i+1)];
		}	
		
		// AIcars.Length - 1 equals NoOfOpponents, so this turns off the unchosen cars at the
		// front. With 5 cars and 2 opponents it turns off indices 0 to 2.
		for (i = 0; i < totalAICars.Length - (AIcars.Length - 1); i++) 
		{
				totalAICars [i].SetActive (false);
		}

		position = new int[AIcars.Length];
		AICarsAssignedCameras = new int[AIcars.Length];
		CarsLaps = new int[AIcars.Length];

		camsDistance = new float[cams.Length];
		camsDistance [0] = 0;

		CarsDistance = new float[AIcars.Length];

		distanceFromCamera1Old= new float[AICarsAssignedCameras.Length];
		distanceFromCamera2Old= new float[AICarsAssignedCameras.Length];
		distanceFromCamera1new= new float[AICarsAssignedCameras.Length];
		distanceFromCamera2new= new float[AICarsAssignedCameras.Length];

		for (i = 0; i < AICarsAssignedCameras.Length; i++) 
		{
			AICarsAssignedCameras [i] = 0;
			CarsLaps[i]=0;

			// Every car starts assigned to checkpoint 0, so all four distance records begin as the
			// distance to it.
			distanceFromCamera1Old[i]=Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position,AIcars[i].transform.position);
			distanceFromCamera2Old[i]=Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position,AIcars[i].transform.position);
			distanceFromCamera1new[i]=Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position,AIcars[i].transform.position);
			distanceFromCamera2new[i]=Vector3.Distance(cams[AICarsAssignedCameras[i]].transform.position,AIcars[i].transform.position);
		}
			
		// A lap is worth 1,000,000 plus 1000 for each checkpoint gap, so one lap outweighs any
		// progress within a lap. With 5 checkpoints it is 1,004,000.
		float totalDistance = 1000000;

		for (i = 0; i < cams.Length - 1; i++) 
		{	
			totalDistance += lapDistance;
			// Each checkpoint after the first is credited a fixed 1000 units, whatever its real
			// spacing.
			camsDistance[i+1]=lapDistance;
		}
		totalLapDistance = totalDistance;	
		gamestart=true;		
		timeTillGameStart=Time.realtimeSinceStartup;

		ButtonTriggered=false;	
		CarsMinimumDistance = -5;
		for (i = 0; i < counterSprites.Length; i++) 
		{
			if(i==0)
				counterSprites [i].SetActive (true);
			else
				counterSprites [i].SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if (gamestart) 
		{		
			positionLabel.text=""+Const.position;

			if (decreaseTimeScale) 
			{
				// Time scale falls by half of the scaled frame time. Below 0.25 it snaps to 0,
				// which lets the panel code below run.
				Time.timeScale-=Time.deltaTime*(0.5f);
				if (Time.timeScale < 0.25f) {
					Time.timeScale = 0;
				}
				if (Time.timeScale == 0) 
				{
					if (GameOverReason == "CarDamage") 
					{
						
						gameOverUI = (GameObject)Instantiate (Resources.Load ("FinishPanel"));
						gameOverUI.transform.parent = GameObject.FindGameObjectWithTag ("menuUI").transform;
						gameOverUI.transform.localScale = new Vector3 (0.6024096f, 1, 1);
						decreaseTimeScale = false;
						
					}
					else if (GameOverReason == "RaceOver") 
					{		
						// Saves PlayerHealth as 100 minus Damage before showing the finish panel.
						PlayerPrefs.SetInt ("PlayerHealth", 100 - Damage);
						raceOverPanel = (GameObject)Instantiate (Resources.Load ("GameFinishPanel"));

						raceOverPanel.transform.parent = GameObject.FindGameObjectWithTag ("menuUI").transform;
						raceOverPanel.transform.localScale = new Vector3 (0.6024096f, 1, 1);
							decreaseTimeScale = false;
						
					}
				}
			}
			
			if (!gameOver) 
			{
				for (int i = 0; i < CarsDistance.Length; i++) 
				{
					// Score is laps times totalLapDistance, plus 1000 times the checkpoint index,
					// minus the distance to that checkpoint. For example, lap 1, checkpoint 2, 40
					// units away, with 5 checkpoints: 1,004,000 + 2000 - 40 = 1,005,960.
					CarsDistance [i] = CarsLaps[i] * totalLapDistance + camsDistance [AICarsAssignedCameras [i]] * AICarsAssignedCameras [i] - 
						Vector3.Distance (cams [AICarsAssignedCameras [i]].transform.position, AIcars [i].transform.position);

					distanceFromCamera1new [i] = Vector3.Distance (cams [AICarsAssignedCameras [i]].transform.position, AIcars [i].transform.position);

					if (AICarsAssignedCameras [i] < cams.Length - 1) 
					{
						distanceFromCamera2new [i] = Vector3.Distance (cams [AICarsAssignedCameras [i] + 1].transform.position, AIcars [i].transform.position);
					} 
					else 
					{
						distanceFromCamera2new [i] = Vector3.Distance (cams [0].transform.position, AIcars [i].transform.position);
					}

					// A car counts as past its checkpoint when it is moving away from it, getting
					// closer to the next one, and still within 150 units of it.
					if (distanceFromCamera1new [i] > distanceFromCamera1Old [i] && distanceFromCamera2new [i] < distanceFromCamera2Old [i] &&
					    Vector3.Distance (cams [AICarsAssignedCameras [i]].transform.position, AIcars [i].transform.position) < 150f) 
					{
						if (AICarsAssignedCameras [i] < cams.Length - 1) 
						{
							AICarsAssignedCameras [i] = AICarsAssignedCameras [i] + 1;							
						} 
						else 
						{
							// Passing the last checkpoint wraps back to 0 and adds a lap. The
							// checkpoint after the last is cams[0], as set above.
							AICarsAssignedCameras [i] = 0;
							CarsLaps [i] += 1;
						}
					}
					distanceFromCamera2Old [i] = distanceFromCamera2new [i];
					distanceFromCamera1Old [i] = distanceFromCamera1new [i];
				}

				float[] tempCarsDistance = new float[CarsDistance.Length];

				for (int i = 0; i < tempCarsDistance.Length; i++) {
					tempCarsDistance [i] = CarsDistance [i];
				}

				// Sorts the copied scores from highest to lowest, so tempCarsDistance[0] holds the
				// leader's score.
				for (int i = 0; i < tempCarsDistance.Length - 1; i++) 
				{
					for (int j = i + 1; j < tempCarsDistance.Length; j++) {
						if (tempCarsDistance [i] < tempCarsDistance [j]) {
							float temp = tempCarsDistance [i];
							tempCarsDistance [i] = tempCarsDistance [j];
							tempCarsDistance [j] = temp;
						}
					}
				}

				for (int i = 0; i < tempCarsDistance.Length; i++) {

					for (int j = 0; j < tempCarsDistance.Length; j++) {
						// The sorted slot whose score equals a car's score gives that car's rank
						// j.
						if (CarsDistance [i] == tempCarsDistance [j]) 
						{
							position [j] = i;
							// Only the player, at index 0, drives the wrong-way check, the race
							// end and the place and lap labels.
							if (i == 0) {
								// CarsMinimumDistance follows the player's score. A drop of more
								// than 1 unit, once the check is active and BRAKE is not 1, counts
								// as going backwards; the warning shows only if more than 1 s has
								// passed since the last forward move. A rise of more than 1 clears
								// the warning and restarts that clock.
								if ((CarsMinimumDistance - CarsDistance [i]) > 1f && PlayerPrefs.GetInt ("BRAKE") != 1 && wrongWayActivate) 
								{
									if (Time.realtimeSinceStartup - timeTillGameStart > 1f) 
									{
										wrongWay.text = "WrongWay";
										wrongWayImg.SetActive(true);
									}
										CarsMinimumDistance = CarsDistance [i];
								} else if ((CarsMinimumDistance - CarsDistance [i]) < -1f) {
									timeTillGameStart = Time.realtimeSinceStartup;
									wrongWay.text = string.Empty;
									wrongWayImg.SetActive(false);
									CarsMinimumDistance = CarsDistance [i];
								}
								if (CarsLaps [i] >= totalLaps) {
									GameOver ("RaceOver");
								}
								// j counts from 0, so the leader is shown as place 1.
								Const.position=j+1;
									// The label shows the player's laps out of totalLaps.
									lapsLabel.text=string.Empty+CarsLaps[0]+"/"+totalLaps;
							}
						}

					}
				}
			}
			
			if (!wrongWayActivate) 
			{
				// realtimeSinceStartup ignores time scale. The 10 s count runs from
				// timeTillGameStart, which forward progress and gameStart also reset.
				if (Time.realtimeSinceStartup - timeTillGameStart > 10) 
				{
					wrongWayActivate = true;
				}
			}
		}
	}
	void gameStart()
	{
		// Only the first call resets the start time. Later calls do nothing.
		if (!ButtonTriggered) {
			timeTillGameStart = Time.realtimeSinceStartup;
			ButtonTriggered = true;
		}
	}
}
