/*
 * Top bar of the menu: it shows saved cash, opens the store, more-games and daily-bonus panels and
 * the rating page, and passes rewarded-video and purchase requests to the integration manager.
 * Most buttons play the click sound first if a sound controller exists. The more-games panel and
 * its back button, held by the UIHandler found at Start, are shown and hidden together.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarUI : MonoBehaviour 
{
	public GameObject storeUI;
	public GameObject backBtn;
	public GameObject totalCash_txt;
	public GameObject cam;
	public GameObject popUp;
	public GameObject MoreGamesPanel;
	public GameObject dailybonus;

	UIHandler uiHandler;
	void Start()
	{
		TotalCashUI ();
		uiHandler=FindObjectOfType<UIHandler>();
	}

	public void StoreBtnPressed()
	{
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}

		storeUI.SetActive (true);
		backBtn.SetActive (true);
		// Opening the store also shows the back button and turns off the cam object.
		cam.SetActive (false);
	}

	public void TotalCashUI(){	
		// Reads the saved total when called, so it must be called again after cash changes.
		totalCash_txt.GetComponent<Text>().text = Constants.GetTotalCash().ToString();
	}


	public void MoreGames()
	{
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		MoreGamesPanel.SetActive (true);
		uiHandler.backMoreGame.SetActive (true);
	}


	public void dailyBonus()
	{
			dailybonus.SetActive (true);
	}
	public void RateUs()
	{
		
		if (Singleton<GameController>.Instance.soundController != null) {
						Singleton<GameController>.Instance.soundController.ButtonClick ();
				}
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.policechase.shootwar");
	}


	public void ExitMoreGamePanel()
	{
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		MoreGamesPanel.SetActive (false);
		uiHandler.backMoreGame.SetActive (false);
	}

	public void WatchVideo()
	{
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		IntegrationManager.Instance.SpecialRewardedAds ();
	}

	public void PurchaseNonConsumable(string InAppID)
	{
		IntegrationManager.Instance.Purchase_NonConsumable (InAppID);
	}
		
}
