/*
 * Shows the saved missile total and handles the missile screen's buttons. Play and get-missile
 * play the click sound, wait 0.05 s in waitforSound, then act by id: 2 shows the loading panel and
 * loads level 1 in the background, and 3 requests a rewarded ad. The back button instead starts
 * the UI controller's delayed move to screen 6.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissileScreenUI : MonoBehaviour {

	AsyncOperation ap;
	public GameObject LoadingPanel;
	public Text missile_txt;
	public UIController ui_Controller;

	public void MissilesUI(){

		missile_txt.text = Constants.GetTotalMissile().ToString ();
	}

	/// <summary>
	/// Refreshing on each enable keeps the count current when the screen is opened again.
	/// </summary>
	void OnEnable(){
		MissilesUI ();
	}

	public void PlayBtn()
	{
		// Id 2 shows the loading panel, releases unused assets and loads the level.
		StartCoroutine (waitforSound (2));

	}

	public void GetMissileBtnClicked(){

		StartCoroutine (waitforSound (3));
	}

	public void BackMissileBtn()
	{
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}

		StartCoroutine(ui_Controller.DelayNextScreen (6));
	}


	IEnumerator waitforSound(int id)
	{
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}

		// WaitForSeconds uses scaled time, so this delay does not finish while Time.timeScale is
		// 0.
		yield return new WaitForSeconds (0.05f);

		switch (id) {
		case 1:
			break;

		case 2:
			LoadingPanel.SetActive (true);
			Invoke ("HideBaner", 1.2f);
			ap = Application.LoadLevelAsync (1);
			Resources.UnloadUnusedAssets ();
			break;

		case 3:
			print ("Get Missile Btn CLicked ");
				IntegrationManager.Instance.SpecialRewardedAds();

			break;
		
		}

	}

	void HideBaner(){

	
	}
}
