/*
 * Runs a level in the gameplay scene. Awake builds the level from a Resources prefab named after
 * CurrentLevel, and Start resets the shared flags and shows the control buttons for the saved
 * steering mode. Trigger scripts end the round through ShowGameOver or ShowGameComplete, which
 * hide the controls, open a dialog and freeze time.
 */
using UnityEngine;

public class GameplayScript : MonoBehaviour {
    /// <summary>
    /// These are static, so they outlive scene reloads; Start resets both every time the scene
    /// loads.
    /// </summary>
    public static bool isGameStarted;
    public static bool isGameComplete;
    public GameObject GameCompleteDialog;
    public GameObject GameFailDialog;
    public GameObject[] GameButtons;
    GameObject env;
    public GameObject RateDialogue;
    bool isFocus;

    public void Awake()
    {
		isFocus = false;
        // For example, CurrentLevel 7 loads the prefab "Level 7"; with no level stored it loads
        // "Level 1".
        env = Instantiate (Resources.Load ("Level " + PlayerPrefs.GetInt ("CurrentLevel", 1))) as GameObject;
        print(PlayerPrefs.GetInt("CurrentLevel"));
    }


    void Start()
    {
        Time.timeScale = 1;
        isGameStarted = false;
        isGameComplete = false;
        HideGameButtons();
        if (PlayerPrefs.GetInt("Music", 1) != 2)
        {
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Play();
        }
        else
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Stop();
        // GameObject.Find only sees active objects, so the pause dialog must start active and is
        // hidden here.
        GameObject.Find("PauseDialogue").SetActive(false);
        ShowGameButtons();
        
    }

    public void HideGameButtons()
    {
        for (int i = 0; i < GameButtons.Length; i++)
        {
            GameButtons[i].SetActive(false);

        }
    }

    public void ShowGameButtons()
    {
        Time.timeScale = 1;
        isGameStarted = true;
        for (int i = 0; i < GameButtons.Length; i++)
        {
            GameButtons[i].SetActive(true);

        }

        // GameButtons needs at least three entries: 0 and 1 for button steering and 2 for the
        // wheel. Tilt hides all three, and any further entries stay shown in every mode.
        if (PlayerPrefs.GetInt("Controllers", 2) == 0)//tilt
        {
            GameButtons[0].SetActive(false);
            GameButtons[1].SetActive(false);
            GameButtons[2].SetActive(false);
            print(PlayerPrefs.GetInt("Controllers"));
        }
        if (PlayerPrefs.GetInt("Controllers", 2) == 2)//steering
        {
            GameButtons[0].SetActive(false);
            GameButtons[1].SetActive(false);
            GameButtons[2].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Controllers", 2) == 1)//buttons
        {
            GameButtons[0].SetActive(true);
            GameButtons[1].SetActive(true);
            GameButtons[2].SetActive(false);
            print(PlayerPrefs.GetInt("Controllers"));
        }

    }

    public void ShowGameOver()
    {

        isGameComplete = true;
        HideGameButtons();

        GameFailDialog.SetActive(true);
        Time.timeScale = 0;

    }

    public void ShowGameComplete()
    {
        int currentLevel = PlayerPrefs.GetInt("CurrentLevel", 1);
        if (currentLevel == 3)
        {
            RateDialogue.SetActive(true);
        }
        // Capped at 31: finishing level 30 stores 31, and finishing again keeps 31.
        if (currentLevel <= 30)
        {
            currentLevel++;
        }
        PlayerPrefs.SetInt("CurrentLevel", currentLevel);
        print(currentLevel);
        // Marks the next level as reached. For example, after level 4 "total5Levels" becomes 1,
        // which the level menu reads to unlock that level.
        PlayerPrefs.SetInt("total" + currentLevel + "Levels", 1);


        isGameComplete = true;
        HideGameButtons();
        GameCompleteDialog.SetActive(true);
        Time.timeScale = 0;

    }
    public void restartButtonClicked()
    {
        // With no reward ad ready the button does nothing; otherwise the ad is requested and the
        // level reloads.
        if (RiseSdk.Instance.HasRewardAd())
        {
            RiseSdk.Instance.ShowRewardAd(1);
            Application.LoadLevel(Application.loadedLevel);
            Time.timeScale = 1;
        }
        
    }
    public void ratebuttonClicked()
    {
        RateDialogue.SetActive(false);
        RiseSdk.Instance.Rate();
    }
    public void notnowclicked()
    {
        RateDialogue.SetActive(false);
    }
}
