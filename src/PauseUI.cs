/*
 * Pause menu: Resume sets time scale back to 1 and hides the panel; PauseHome goes home behind a
 * loading background.
 */
using UnityEngine;

public class PauseUI : BaseUI 
{

	public GameObject loadingBG;

	void Start()
	{
		IntegrationManager.Instance.UpdateAnalytics ("Pause Screen");
	}
	public void Resume()
	{
		Time.timeScale = 1;
		gameObject.SetActive (false);
	}
	
	public void PauseHome()
	{
		Home ();
		loadingBG.SetActive (true);
	}
}
