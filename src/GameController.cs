using UnityEngine;

/// <summary>
/// What the game carries from the menu into a level: the chosen level, mission and vehicle, the
/// player, and the unlocks. Levels and missions are 1-based.
/// </summary>
public class GameController : Singleton<GameController>
{
	public int SelectedLevel = 1;
	public int SelectedMission = 1;
	public int SelectedVehicle;
	public GameObject player;
	public SoundController soundController;
	public bool isGameCompleted;
	public int cameFromLevelCompleted;

	public void SetUnlockLevels ()
	{
		PlayerPrefs.SetInt ("LevelUnlock_" + (SelectedLevel + 1), 1);
	}

	public void MissionUnLock ()
	{
		PlayerPrefs.SetInt ("MissionUnlock_" + (SelectedMission + 1), 1);
	}
}
