/*
 * Runs the level menu. Start unlocks each of the 30 level buttons whose total<n>Levels flag is
 * set, with level 1 always open, and picking a level stores CurrentLevel and loads the gameplay
 * scene. Left and right buttons page between two panels of levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelHandlerScript : MonoBehaviour
{

    /// <summary>
    /// One lock per level, with locks[i - 1] for level i; the array needs at least 30 entries.
    /// </summary>
    public GameObject[] locks;
    int levelno;
    public static bool isRewardedVideoClicked;
    int currentLevel;
    public GameObject leftbutton;
    public GameObject rightbutton;
    public GameObject level1;
    public GameObject level2;
    // Use this for initialization
    void Start()
    {
        currentLevel = 1;
        // Only Music values 1 and 2 are acted on; any other value leaves BgMusic as it is.
        if (PlayerPrefs.GetInt("Music", 1) == 1)
        {
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Play();
        }
        if (PlayerPrefs.GetInt("Music", 1) == 2)
        {
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Stop();
        }
        Time.timeScale = 1;
        for (int i = 0; i < 30; i++)
        {
            locks[i].SetActive(true);
        }
        PlayerPrefs.SetInt("total1Levels", 1);
        for (int i = 1; i <= 30; i++)
        {
            if (PlayerPrefs.GetInt("total"+i+"Levels") == 1)
            {
                locks[i - 1].SetActive(false);
                print("here");
            }
            else
            {
                locks[i - 1].SetActive(true);
                print("here");
            }
        }
        isRewardedVideoClicked = false;
        leftbutton.SetActive(false);

    }

    public void levelButtonClicked(int levelNo)
    {
        PlayerPrefs.SetInt("CurrentLevel", levelNo);
        RiseSdk.Instance.ShowAd("passlevel");
        // Needs an active object named Loading with an Image in the scene.
        GameObject.Find("Loading").GetComponent<Image>().enabled = true;
        print(levelNo);
        Application.LoadLevel("Level1");
    }

    public void backButtonClicked()
    {
        gameObject.SetActive(false);
    }
    public void leftbuttonCLicked()
    {
        leftbutton.SetActive(false);
        level2.SetActive(false);
        level1.SetActive(true);
        rightbutton.SetActive(true);
    }
    public void rightbuttonCLicked()
    {
        leftbutton.SetActive(true);
        level2.SetActive(true);
        level1.SetActive(false);
        rightbutton.SetActive(false);
    }
}
