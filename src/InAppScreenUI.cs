/*
 * Store panel. The back button hides the panel and its button and reactivates the camera object,
 * and each purchase call passes its product ID to IntegrationManager.
 */
using UnityEngine;
using UnityEngine.UI;
public class InAppScreenUI : MonoBehaviour
{
    public GameObject backBtn;
	public GameObject cam;
    public Text[] pricetxt;

    // Use this for initialization
    void Start()
    {

        SetServerValues();
    }

    private void SetServerValues()
    {
    }

    public void BackBtn()
	{
        if (Singleton<GameController>.Instance.soundController != null)
        {

            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        this.gameObject.SetActive ( false);
		backBtn.SetActive (false);
		cam.SetActive (true);
    }


    #region InventoryInApp

    public void PurchaseConsumable(string InAppID)
    {
        Debug.Log("Inapp Clicked");
        IntegrationManager.Instance.Purchase_Consumable(InAppID);
    }

    #endregion

}
