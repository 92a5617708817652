/*
 * Cash pickup: when a Player-tagged collider enters, it plays the cash sound, adds SpecificCarCash
 * to the level tally and to saved cash, then destroys its root object.
 */
using UnityEngine;

public class MoneyPack : MonoBehaviour 
{
	UIManager uiManager;
	public int SpecificCarCash;

	void Start()
	{
		uiManager=GameObject.FindObjectOfType<UIManager>();
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag.Equals ("Player")) 
		{
			if (Singleton<GameController>.Instance.soundController != null) {
				Singleton<GameController>.Instance.soundController.CashCollectSound ();
			}
			if (uiManager) {
				uiManager.TotalCashEarn += SpecificCarCash;
				uiManager.UICollectCash ();
			}
			Constants.SetTotalCash(SpecificCarCash);

		
			DestroyObject (gameObject.transform.root.gameObject);

			print("Cash Collect");

		}
	}

}
