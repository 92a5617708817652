/*
 * Runs a camera-based menu by tweening the main camera between marker objects in PanelPosList and
 * enabling the PanelList entry with the same index. On start, a title sequence flies the camera to
 * the last marker, then to marker 0, then hands off to DelayNextScreen for screen 1.
 */
using UnityEngine;
using System.Collections;

public class UIController : MonoBehaviour {

    public GameObject[] PanelList;
    public GameObject[] PanelPosList;
    public GameObject mainCam;

    public GameObject overlayObj;
    
    // Use this for initialization
    void Start ()
    {
        StartCoroutine(TitleScreen(0,1.0f));
        Constants.SetTotalMissile(10);

        if(IntegrationManager.Instance != null)
            IntegrationManager.Instance.CanvasObj = overlayObj;
    }

    void Update()
    {
        if (!Input.GetKey(KeyCode.Home) && !Input.GetKey(KeyCode.Escape) && Input.GetKey(KeyCode.Menu))
        {

        }
    }

    /// <summary>
    /// With delay 1 from Start, the camera reaches the last marker at 1s and marker 0 by 2s, and
    /// screen 1 is shown after 4.1s.
    /// </summary>
    IEnumerator TitleScreen(int screenIndex,float delay)
    {   
        LeanTween.move(mainCam, PanelPosList[PanelPosList.Length - 1].transform.position, 1);
        LeanTween.rotate(mainCam, PanelPosList[PanelPosList.Length - 1].transform.localEulerAngles, 1);

        yield return new WaitForSeconds(delay);

        LeanTween.move(mainCam, PanelPosList[screenIndex].transform.position, 1);
        LeanTween.rotate(mainCam, PanelPosList[screenIndex].transform.localEulerAngles, 1);

        yield return new WaitForSeconds(delay + 2);

        StartCoroutine (DelayNextScreen (1));

        StopCoroutine("TitleScreen");
    }

    private void DisableAllPanel()
    {
        // The loop starts at index 1, so panel 0 is never deactivated here and keeps whatever
        // state it had.
        for(int i = 1; i < PanelList.Length; i++)
        {
            PanelList[i].SetActive(false);
        }
    }

    public IEnumerator DelayNextScreen(int screenIndex)
    {
        yield return new WaitForSeconds (0.1f);

        LeanTween.move(mainCam, PanelPosList[screenIndex].transform.position, 1);
        LeanTween.rotate(mainCam, PanelPosList[screenIndex].transform.localEulerAngles, 1);

        DisableAllPanel();

        PanelList[screenIndex].SetActive (true);

        print ("Next Screen Calling ");

        StopCoroutine("DelayNextScreen");
    }

}
