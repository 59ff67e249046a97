/*
 * Runs the level-complete screen: on start it requests an ad and freezes time, and its buttons go
 * home, go to the next level, or replay the current one.
 */
using UnityEngine;

public class GameCompletehanlder : MonoBehaviour {


	// Use this for initialization
	void Start () {
        RiseSdk.Instance.ShowAd("passlevel");
        Time.timeScale = 0;

	}
	void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            RiseSdk.Instance.OnExit();
        }
    }
	public void Home()
    {
        Application.LoadLevel("MainMenu");
    }
    public void Next()
    {
        Time.timeScale = 1;
        // 31 means the last level was finished. Random.Range with int arguments excludes the
        // maximum, so this picks a level from 1 to 29.
        if (PlayerPrefs.GetInt("CurrentLevel") == 31)
        {
            PlayerPrefs.SetInt("CurrentLevel", Random.Range(1, 30));
        }
        Application.LoadLevel("Level1");
    }
    public void restart()
    {
        // Completing level 30 stores 31, which has no prefab; restart plays level 30 again.
        if (PlayerPrefs.GetInt("CurrentLevel") == 31)
        {
            PlayerPrefs.SetInt("CurrentLevel", 30);
        }
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
    }
}
