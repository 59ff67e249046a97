/*
 * Controls the pause panel this script sits on: pausing freezes time, shows the panel and requests
 * an ad, while resume, restart and home undo the freeze.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {
	public static bool isGamePaused;
	// Use this for initialization
	void Start () {
		isGamePaused = false;
	}
	
    public void pauseButtonClicked()
    {
        Time.timeScale = 0;
        gameObject.SetActive(true);
        isGamePaused = true;
        RiseSdk.Instance.ShowAd("passlevel");
        print("here");
    }
    public void resumeButonClicked()
    {
        gameObject.SetActive(false);
       
        Time.timeScale =1;
        isGamePaused = false;

    }
    public void restartButtonClicked()
    {
        // Time.timeScale is global and kept across scene loads, so it is reset to 1 here;
        // otherwise the reloaded level would start frozen.
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
        isGamePaused = false;
    }
    public void homebuttonclicked()
    {
        Application.LoadLevel("MainMenu");
        Time.timeScale = 1;
        isGamePaused = false;
    }
}
