using UnityEngine;

/// <summary>
/// Switches between the main screen and a run, and ends the run when the anger gauge is full.
/// </summary>
public class gameDirectorCon : MonoBehaviour
{
    public GameObject mainCanvas;
    public GameObject gameBoard;
    public GameObject masterList;
    public GameObject tutorial;
    public GameObject pausePanel;
    public GameObject gameOverPanel;

    /// <summary>
    /// Read and cleared by animationEvent; no ad is part of this game, so nothing sets it.
    /// </summary>
    public bool watchRewardAd;

    void Update()
    {
        if (Singleton.Instance.GameStart && Singleton.Instance.angryGauge >= 1f)
        {
            Singleton.Instance.GameStart = false;
            gameOverPanel.SetActive(true);
        }
    }

    public void Event_MainToGmae()
    {
        mainCanvas.SetActive(false);
        gameBoard.SetActive(true);
        masterList.SetActive(true);
        Singleton.Instance.angryGauge = 0;
        Singleton.Instance.GuestGenerator_Initialize = true;
        // The tutorial option is on until the player turns it off.
        if (PlayerPrefs.GetInt("tutorialOnOff", 1) == 1)
        {
            tutorial.SetActive(true);
        }
    }

    public void Event_gameOver_GoMain()
    {
        goMain();
    }

    public void Event_gameOver_GoMainWithAd()
    {
        goMain();
    }

    public void Event_PauseToHome()
    {
        goMain();
    }

    /// <summary>
    /// The main screen's OnEnable updates the record; hiding the board ends the run's state. The
    /// gauge is emptied too, or the next start's blackOutDone would meet a full one and end that run.
    /// </summary>
    void goMain()
    {
        Singleton.Instance.angryGauge = 0;
        mainCanvas.SetActive(true);
        gameBoard.SetActive(false);
        pausePanel.SetActive(false);
        gameOverPanel.SetActive(false);
        tutorial.SetActive(false);
        Singleton.Instance.tutorialRun = false;
        Singleton.Instance.tutorialOpen = false;
        Singleton.Instance.GameStart = false;
        Time.timeScale = 1;
    }
}
