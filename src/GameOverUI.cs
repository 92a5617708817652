/*
 * Game-over screen. On start it silences its audio when music is off, stops the sound controller's
 * music and logs analytics; showLoadingScreen shows a loading panel and calls the inherited Home
 * after one second.
 */
using UnityEngine;

public class GameOverUI : BaseUI {


    public GameObject ref_loading;
    // Use this for initialization
    void Start()
    {

        if (!Constants.isMusicOn())
        {

            GetComponent<AudioSource>().Stop();
        }
        if (Singleton<GameController>.Instance.soundController != null)
        {

            Singleton<GameController>.Instance.soundController.StopMusic();
        }

        if (IntegrationManager.Instance)
        {
            IntegrationManager.Instance.UpdateAnalytics("GameOver SelectedMission = ", "Click", "True",Singleton<GameController>.Instance.SelectedLevel);
            IntegrationManager.Instance.UpdateAnalytics("GameOver Screen");
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void showLoadingScreen()
    {
        // Invoke runs on scaled time, so the time scale is set back to 1 first; otherwise goToHome
        // would never fire if time had been stopped at 0.
        Time.timeScale = 1.0f;
        ref_loading.SetActive(true);
        Invoke("goToHome", 1);
    }
    private void goToHome()
    {
        Home();
    }
}
