/*
 * Runs a vehicle-selection screen. The arrow buttons step an index through vehicleList, and each
 * step refreshes the visible model, its stats panel, the price text, the lock state and the
 * selected vehicle stored in GameController. A vehicle's lock state is kept in the PlayerPrefs key
 * "VehicleBuy_N", where a value of 0 shows the vehicle as available. Purchases are sent to
 * IntegrationManager under the product ids "car"+index or "unlock_all". The back and play buttons
 * start a coroutine that plays a click, waits briefly and then moves to another screen through
 * UIController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{
    public GameObject BuyBtn;
    public GameObject price_txt;
    public GameObject raceBtn;
    public GameObject lockImg;
    /// <summary>
    /// This is the fallback price, indexed by ArrowCounter, and is used when no localized store
    /// price is returned. It needs at least as many entries as vehicleList.
    /// </summary>
    public float[] vehiclePrice_val;
    public GameObject[] vehicleStatsList;
    public GameObject[] vehicleList;
    [HideInInspector]
    public int ArrowCounter;
    public UIController ui_Controller;
    public GameObject vehicleBtn, unlockAllBtn;
    private void OnEnable()
    {
        vehicleBtn.SetActive(true);
    }
    private void OnDisable()
    {
        vehicleBtn.SetActive(false);
    }
    void Start()
    {
        ArrowCounter = 0;
        InitVehicle();
        // VehiclePriceUI also calls VehicleUI and VehicleStats and stores the selection, so these
        // two calls set up the whole screen for index 0.
        VehiclePriceUI();
        IntegrationManager.Instance.UpdateAnalytics("Vehicle Selection Screen"); // Analytics
    }

    public void UnlockAllBtn()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        // This only sends the purchase request. The keys are changed in UnlockAll_Content, which
        // this method does not call.
        IntegrationManager.Instance.Purchase_Consumable("unlock_all");
        print("Unlock all btn click");
    }

    public void UnlockAll_Content()
    {
        // Keys 1 to 4 are written here; VehicleBuy_0 is not touched.
        PlayerPrefs.SetInt("VehicleBuy_1", 0);
        PlayerPrefs.SetInt("VehicleBuy_2", 0);
        PlayerPrefs.SetInt("VehicleBuy_3", 0);
        PlayerPrefs.SetInt("VehicleBuy_4", 0);
        VehicleUI();
        unlockAllBtn.SetActive(false);
    }
    void InitVehicle()
    {
        // Defaults are written only when none of the five keys exists. If any single key is
        // present, nothing is written.
        if (!PlayerPrefs.HasKey("VehicleBuy_0") && !PlayerPrefs.HasKey("VehicleBuy_1") && !PlayerPrefs.HasKey("VehicleBuy_2") &&
            !PlayerPrefs.HasKey("VehicleBuy_3") && !PlayerPrefs.HasKey("VehicleBuy_4"))
        {
            PlayerPrefs.SetInt("VehicleBuy_0", 0);
            PlayerPrefs.SetInt("VehicleBuy_1", 0);
            PlayerPrefs.SetInt("VehicleBuy_2", 0);
            PlayerPrefs.SetInt("VehicleBuy_3", 0);
            PlayerPrefs.SetInt("VehicleBuy_4", 0);
        }
    }
    public void LeftArrowPressed()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        // Wraps around backwards. With 5 vehicles, an index of 0 becomes 5, and the decrement
        // below then lands on 4, the last vehicle.
        if (ArrowCounter == 0)
        {
            ArrowCounter = vehicleList.Length;
        }
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }
        ArrowCounter--;
        vehicleList[ArrowCounter].SetActive(true);
        VehicleStats();
        VehiclePriceUI();
    }
    //-------------  Arrow Pressed  -------------
    public void RightArrowPressed()
    {
        if (Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        // Wraps around forwards. With 5 vehicles, an index of 4 becomes -1, and the increment
        // below then lands on 0.
        if (ArrowCounter == vehicleList.Length - 1)
        {
            ArrowCounter = -1;
        }
        for (int i = 0; i < vehicleList.Length; i++)
        {
            vehicleList[i].SetActive(false);
        }
        ArrowCounter++;
        vehicleList[ArrowCounter].SetActive(true);
        VehicleStats();
        VehiclePriceUI();
    }

    public void VehicleUI()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a key that was never written shows
        // the vehicle as available.
        if (PlayerPrefs.GetInt("VehicleBuy_" + ArrowCounter) == 0)
        {
            BuyBtn.SetActive(false);
            raceBtn.GetComponent<Button>().interactable = true;
            lockImg.SetActive(false);
        }
        else
        {
            BuyBtn.SetActive(true);
            lockImg.SetActive(true);
            raceBtn.GetComponent<Button>().interactable = false;
        }
    }
    public void VehicleStats()
    {
        for (int i = 0; i < vehicleStatsList.Length; i++)
        {
            vehicleStatsList[i].SetActive(false);
        }
        // This needs a stats panel at every index that vehicleList can reach.
        vehicleStatsList[ArrowCounter].SetActive(true);
    }
    public void VehiclePriceUI()
    {
        // IAP Currency
        if (IntegrationManager.Instance.getLocalizePrice("car" + ArrowCounter) != string.Empty)
        {
            price_txt.GetComponent<Text>().text = IntegrationManager.Instance.getLocalizePrice("car" + ArrowCounter).ToString();
        }
        else
        {
            price_txt.GetComponent<Text>().text = vehiclePrice_val[ArrowCounter] + "$";
        }

        print("vehicle Price " + vehiclePrice_val[ArrowCounter]);

        VehicleUI();
        VehicleStats();
        // The selection is stored whether or not the vehicle is locked. Only the race button's
        // interactable state stops a locked vehicle from being used.
        Singleton<GameController>.Instance.SelectedVehicle = ArrowCounter;
    }
    public void VehiclePurchasedPressed()
    {
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        IntegrationManager.Instance.Purchase_Consumable("car" + ArrowCounter);
        // This runs right after the request is sent, so it shows whatever the key holds at that
        // moment.
        VehicleUI();

    }
    public void BackBtnPressed()
    {
        // The coroutine plays its click before its first yield. SettingsGamePanel, the analytics
        // call and the voice line then run in the same frame, before the fade.
        StartCoroutine(waitforSound(1));
        IntegrationManager.Instance.SettingsGamePanel();
        IntegrationManager.Instance.UpdateAnalytics("Vehicle Selection Back Button,Click,True");
        Singleton<GameController>.Instance.soundController.FemaleVoice1();
    }
    public void PlayBtnPressed()
    {
        StartCoroutine(waitforSound(2));
        IntegrationManager.Instance.UpdateAnalytics("Vehicle Selection Play Button,Click,True"); // Analytics
    }
    IEnumerator waitforSound(int id)
    {
        if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
        {
            Singleton<GameController>.Instance.soundController.ButtonClick();
        }
        yield return new WaitForSeconds(0.05f);
        switch (id)
        {
            case 1:
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0;
                // BeginFade returns a duration, and the coroutine waits that long. Only then does
                // it disable Fading, move the camera to the first panel position and open screen
                // 1.
                float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
                yield return new WaitForSeconds(fadeTime);
                Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
                ui_Controller.mainCam.transform.position = ui_Controller.PanelPosList[0].transform.position;
                StartCoroutine(ui_Controller.DelayNextScreen(1));
                Resources.UnloadUnusedAssets();
                break;
            case 2:
                yield return new WaitForSeconds(0.0f);
                // Id 2 skips the fade and goes straight to screen 7.
                StartCoroutine(ui_Controller.DelayNextScreen(7));
                Resources.UnloadUnusedAssets();
                break;
        }

    }

}
