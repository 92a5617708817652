/*
 * Only holds scene references to menu panels and their back buttons, which other scripts such as
 * the top bar toggle.
 */
using UnityEngine;

public class UIHandler : MonoBehaviour 
{
	public GameObject mainMenuPanel;
	public GameObject missionSelectionPanel;
	public GameObject vehicleSelectionPanel;
	public GameObject missileScreenUI;
	public GameObject vehiclePanel;

	public GameObject backExitBtn;
	public GameObject backMissionSelectionBtn;
	public GameObject backSpin;
	public GameObject backVehicleScreenBtn;
	public GameObject backMissileScreenBtn;
	public GameObject backInapp;
	public GameObject backMoreGame;

}
