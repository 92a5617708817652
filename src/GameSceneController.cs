/*
 * Sets up a level and releases enemies in waves. Awake turns the 1-based SelectedLevel into
 * levelNo, reads that level's enemy total into enemyWaveCount and loads its per-type counts into
 * MissionProgression tallies, and Start then spawns the chosen vehicle as the player.
 * GenerateEnemy acts only once enemyWaveCount is 0. It then spawns every enemy of the first type,
 * A through E, whose tally is non-zero. Destroyer lowers enemyWaveCount per kill and calls comp at
 * 0, which shows the ending message and calls UIManager.GameCompleted after 5 seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GameSceneController : MonoBehaviour {

	public int[] TotalNoOfEnemiesInEachLevel;
	public int[] TotalTimeToCompleteLevel;
	List<Transform> WayPointList;
	public RCC_AIWaypointsContainer rccWayPointContainer;
	RCC_AICarController rccAICarController;
	public GameObject EnemyPrefab;
	public MissionProgression[] MP;

	GameObject enemyObj;
	public int enemyWaveCount;
	[HideInInspector]
	public UIManager uiManager;
	int levelNo;
	[HideInInspector]
	public GameObject playerObj;
    public MapCanvasController miniMap;				//Mini map showing player's current location

	public Transform[] MissionWisePlayerPosition;
	public int[] MissionWiseEnemyPosition;
	public Transform enemyPos;
	[System.Serializable]
	public class MissionProgression {
		public int A;
		public int B;
		public int C;
		public int D;
		public int E;

		int a_val = 0;
		int b_val = 0;
		int c_val = 0;
		int d_val = 0;
		int e_val = 0;

		public void SetA (int val) {
			a_val = a_val + val;
		}

		public int GetA () {
			return a_val;
		}

		public void SetB (int val) {
			b_val = b_val + val;
		}

		public int GetB () {
			return b_val;
		}

		public void SetC (int val) {
			c_val = c_val + val;
		}

		public int GetC () {
			return c_val;
		}

		public void SetD (int val) {
			d_val = d_val + val;
		}

		public int GetD () {
			return d_val;
		}

		public void SetE (int val) {
			e_val = e_val + val;
		}

		public int GetE () {
			return e_val;
		}
	} 

	void Awake () {
		// levelNo must be set before GetTotalTargetTokill, which uses it to index
		// TotalNoOfEnemiesInEachLevel.
		levelNo = Singleton<GameController>.Instance.SelectedLevel - 1;
		enemyWaveCount = GetTotalTargetTokill ();
		SetEnemyValue ();
	}

	// Use this for initialization
	void Start () {
		uiManager = FindObjectOfType<UIManager> ();
        if (Singleton<GameController>.Instance.soundController != null) {
		Singleton<GameController>.Instance.soundController.PlayIngameMusic ();
		}
		PlayerInitialize ();
		SetEnvironment ();
	}

	int EnemySpowningPoint () {
		// SelectedMission is 1-based, so mission 1 reads index 0.
		int wayPointIndex = MissionWiseEnemyPosition [Singleton<GameController>.Instance.SelectedMission - 1];
		print ("wayPointIndex return " + wayPointIndex);
		return wayPointIndex;
	}

	void PlayerInitialize () {
		int vIndex = Singleton<GameController>.Instance.SelectedVehicle;
		Transform pos = MissionWisePlayerPosition [Singleton<GameController>.Instance.SelectedLevel - 1];
		// SelectedVehicle indexes UIManager.PlayerList, which is why PlayerInitialize runs after
		// uiManager is found in Start.
		playerObj = GameObject.Instantiate (uiManager.PlayerList [vIndex].gameObject);
		playerObj.transform.position = pos.position;
		playerObj.transform.localEulerAngles = pos.localEulerAngles;
		if(Singleton<GameController>.Instance){
			// EnemyController polls GameController.player each frame to find its target.
			Singleton<GameController>.Instance.player = playerObj;
		}
		playerObj.GetComponent<RCC_CarControllerV3>().enabled = true;
		
        FindObjectOfType<RCC_Camera>().playerCar = playerObj.transform;
		miniMap.playerTransform = playerObj.transform;
	}

	public int GetTotalTargetTokill () {
		return TotalNoOfEnemiesInEachLevel[levelNo];
	}

	public int GetTotalTimeTokill () {
		return TotalTimeToCompleteLevel [levelNo];
	}

	//setting number and types of enemy to be instantiate on particular levels
	void SetEnemyValue () {
		levelNo = Singleton<GameController>.Instance.SelectedLevel -1;
		print ("Wave NO " + levelNo);
		MP[levelNo].SetA(MP[levelNo].A);
		MP[levelNo].SetB(MP[levelNo].B);
		MP[levelNo].SetC(MP[levelNo].C);
		MP[levelNo].SetD(MP[levelNo].D);
		MP[levelNo].SetE(MP[levelNo].E);
	}

	public void GenerateEnemy (int wayPointIndex) {
		print ("wayPointIndex " + wayPointIndex);
		// A non-zero count means the current wave still has enemies alive.
		if (enemyWaveCount != 0)
			return;

		int numEnemy = 0;
		if(MP[levelNo].GetA() != 0){//(A)Simple alert
			numEnemy = MP[levelNo].GetA();
			int diff = EnemyInstantiate (numEnemy, wayPointIndex);
			// enemyObj holds only the last instance from EnemyInstantiate, so only that enemy
			// receives SetBehavior.
			enemyObj.GetComponent<EnemyController>().SetBehavior("A");
			// Example: with A = 3, three enemies spawn, the tally drops from 3 to 0 and the wave
			// count becomes 3, so the next call moves on to B.
			MP[levelNo].SetA(-diff);
			enemyWaveCount = diff;
		}else if(MP[levelNo].GetB() != 0){//(B)attack by bullets
			numEnemy = MP[levelNo].GetB();
			int diff = EnemyInstantiate (numEnemy, wayPointIndex);
			enemyObj.GetComponent<EnemyController>().SetBehavior("B");
			MP[levelNo].SetB(-diff);
			enemyWaveCount = diff;
		}else if (MP[levelNo].GetC() != 0){//(C)attack by rockets
			numEnemy = MP[levelNo].GetC();
			int diff = EnemyInstantiate (numEnemy, wayPointIndex);
			enemyObj.GetComponent<EnemyController>().SetBehavior("C");
			MP[levelNo].SetC(-diff);
			enemyWaveCount = diff;
		}else if (MP[levelNo].GetD() != 0){//(D)attack by grenades
			numEnemy = MP[levelNo].GetD();
			int diff = EnemyInstantiate (numEnemy, wayPointIndex);
			enemyObj.GetComponent<EnemyController>().SetBehavior("D");
			MP[levelNo].SetD(-diff);
			enemyWaveCount = diff;
		}else if(MP[levelNo].GetE() != 0){//(E) set mines
			numEnemy = MP[levelNo].GetE();
			int diff = EnemyInstantiate (numEnemy, wayPointIndex);
			enemyObj.GetComponent<EnemyController>().SetBehavior("E");
			MP[levelNo].SetE(-diff);
			enemyWaveCount = diff;
		}else{
			print ("Level Complete");
			uiManager.EndingMsg ("All Suspects are Apprehended!");
			Singleton<GameController>.Instance.isGameCompleted = true;
			Invoke ("LevelCompleted", 5);
		}
	}

	public void comp () {
		uiManager.EndingMsg ("All Suspects are Apprehended!");
		Singleton<GameController>.Instance.isGameCompleted = true;
		Invoke ("LevelCompleted", 5);
	}

	void LevelCompleted ()
	{
		uiManager.GameCompleted ();
	}


	/// <summary>
	/// Creates numEnemy copies at enemyPos and returns how many were made; a count of zero or below
	/// creates none and returns 0.
	/// </summary>
	int EnemyInstantiate (int numEnemy, int wayPointIndex) {
		int diffToGenerate = 0;
		int tempCount = 0;
			diffToGenerate = 0;
			print ("diffToGenerate " + diffToGenerate);
			for (int j = 0; j < numEnemy; j++) {
				enemyObj = Instantiate (EnemyPrefab, enemyPos.position, enemyPos.rotation);
				tempCount++;
			}
		return tempCount;
	}

	void SetEnvironment () {
	}

}
