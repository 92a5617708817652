/*
 * Shows the level-complete screen. Start unlocks progress, stops music, computes the score and
 * adds it to the saved player score, and arms the first counting phase. Update then counts the
 * coin label, the timer-bonus label and the total label up one after another, and shows the button
 * panel once the total is reached. NextLevel reloads the current scene with the next level number,
 * or unlocks the mission after level 10. showLoadingScreen shows the loading object and calls Home
 * after one second.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class  LevelCompleteUI : BaseUI {
	public Text coin_lbl;
    public Text timer_lbl;
    public Text total_lbl;
    public GameObject ref_loading;
    UIManager uiManager;
    public GameObject btnPanel;
    /// <summary>
    /// Phase flags for Update. At most one is true at a time, and each phase hands off to the next.
    /// </summary>
    bool isCashCount;
    bool isTimerCount;
    bool isTotalCount;
    /// <summary>
    /// Seconds since the last counting step. Any frame with a positive deltaTime passes the 0.0001
    /// threshold, so the counters in practice advance once per frame.
    /// </summary>
    float timerCount;
    int displayedCount = 0;
    int timerReward;
    int totalVal;
    void Start()
    {
        // Restores normal time so deltaTime in Update is not zero and the counting can run.
        Time.timeScale = 1;
        GameController.Instance.cameFromLevelCompleted = 1;
        SetUnlockMissionAndLevel();
        if (!Constants.isMusicOn())
        {
            GetComponent<AudioSource>().Stop();
        }
        if (GameController.Instance.soundController != null)
        {
            GameController.Instance.soundController.StopMusic();
        }
        IntegrationManager.Instance.UpdateAnalytics("LevelCompleted ,Click,True " + GameController.Instance.SelectedLevel);
        uiManager = FindObjectOfType<UIManager>();
        ScoreCalculation();
        isCashCount = true;
        Constants.SetTotalMissile(10);
        IntegrationManager.Instance.UpdateAnalytics("LevelCompleteUI Screen");
    }
    public void showLoadingScreen()
    {
        // Invoke uses scaled time, so timeScale must be 1 for goToHome to fire after one second.
        Time.timeScale = 1;
        ref_loading.SetActive(true);
        Invoke("goToHome", 1);
    }

    void goToHome()
    {
        Home();
    }

    void ScoreCalculation()
    {
        // Half of timerCounter, converted to short. Convert rounds half to even: a timerCounter of
        // 60 gives 30, and 61 gives 30.5, which rounds to 30.
        timerReward = Convert.ToInt16((uiManager.timerCounter / 100f) * 50);
        // totalVal and timerReward must be set here before Update reads them, since Start sets
        // isCashCount only after this call.
        totalVal = uiManager.TotalCashEarn + timerReward;
        Constants.SetTotalScore(Convert.ToInt16(totalVal));
        SetPlayerScore(Convert.ToInt16(totalVal));
    }

    void SetPlayerScore(int newScore)
    {
        // The score accumulates across levels under the "player_score" key instead of replacing
        // the old value.
        int oldPlayerScore = PlayerPrefs.GetInt("player_score", 0);
        PlayerPrefs.SetInt("player_score", oldPlayerScore + newScore);
    }

    /// <summary>
    /// Counts coins, then the timer bonus, then the total, one phase at a time. displayedCount is
    /// reset to 0 between phases and clamped to each target, so the labels end on the exact values.
    /// </summary>
    void Update()
    {
        this.timerCount += Time.deltaTime;
        if (isCashCount)
        {
            if (this.timerCount > 0.0001f)
            {
                this.timerCount = 0;
                // The label counts up in steps of 5 and is clamped on the last step. With
                // TotalCashEarn = 12 the label shows 5, 10, 15 and then 12 in the same frame.
                displayedCount += 5;
                this.coin_lbl.text = displayedCount.ToString();
                if (displayedCount >= uiManager.TotalCashEarn)
                {
                    displayedCount = uiManager.TotalCashEarn;
                    this.coin_lbl.text = displayedCount.ToString();
                    isCashCount = false;
                    displayedCount = 0;
                    isTimerCount = true;
                }
                if (GameController.Instance.soundController != null)
                    GameController.Instance.soundController.ScoreCounterSound();

            }
        }
        else if (isTimerCount)
        {
            if (this.timerCount > 0.0001f)
            {
                this.timerCount = 0;
                displayedCount += 5;
                this.timer_lbl.text = displayedCount.ToString();

                if (displayedCount >= timerReward)
                {
                    displayedCount = timerReward;
                    this.timer_lbl.text = displayedCount.ToString();
                    displayedCount = 0;
                    isTimerCount = false;
                    isTotalCount = true;
                }
                if (GameController.Instance.soundController != null)
                    GameController.Instance.soundController.ScoreCounterSound();
            }
        }

        else if (isTotalCount)
        {
            if (this.timerCount > 0.0001f)
            {
                this.timerCount = 0;
                // The total counts up in larger steps of 15, so it finishes sooner for the bigger
                // value.
                displayedCount += 15;
                if (GameController.Instance.soundController != null)
                    GameController.Instance.soundController.ScoreCounterSound();
                this.total_lbl.text = displayedCount.ToString();
                if (displayedCount >= totalVal)
                {
                    displayedCount = totalVal;
                    this.total_lbl.text = displayedCount.ToString();
                    displayedCount = 0;
                    isTotalCount = false;
                    btnPanel.SetActive(true);
                    if (GameController.Instance.soundController != null)
                        GameController.Instance.soundController.StopMusic();
                }
                print("Total score counter start");
            }
        }
    }

    public void NextLevel()
    {
        if (Constants.isSoundOn())
        {
            if (GameController.Instance.soundController != null)
            {
                GameController.Instance.soundController.ButtonClick();
            }
        }
        // Level numbers below 10 advance by one. Reloading the loaded scene restarts play with the
        // new SelectedLevel.
        if (GameController.Instance.SelectedLevel < 10)
        {
            GameController.Instance.SelectedLevel += 1;
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
        }
        else
        {
            Time.timeScale = 1;
            GameController.Instance.MissionUnLock();
        }

        if (IntegrationManager.Instance != null)
        {
            IntegrationManager.Instance.HomeButton();
        }
    }
    void SetUnlockMissionAndLevel()
    {
        // This uses the same level-10 threshold as NextLevel, so unlocking already happens when
        // the screen appears.
        if (GameController.Instance.SelectedLevel < 10)
        {
            GameController.Instance.SetUnlockLevels();
        }
        else
        {
            GameController.Instance.MissionUnLock();
        }
    }
}
