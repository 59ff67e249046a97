/*
 * Drives the main menu: a settings panel with four saved options (steering mode, speed units,
 * graphics quality, music), a bus preview with Buy or Next buttons, the level and exit menus,
 * quitting, and outbound store and social links. Awake finds the settings panel and option images
 * by name. Start then loads PlayerPrefs into a counter for each option, lets enableControls draw
 * the saved choices and apply quality and music, and only then hides the panel. Each left or right
 * press writes the new choice to PlayerPrefs at once, and the gameplay scene reads those same
 * keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class BsicFlowScriptHandler : MonoBehaviour
{
    public bool isBackClicked;
    /// <summary>
    /// Steering counter. Start sets it to 1 whatever mode is stored, so the first right press
    /// always selects steering and the first left press always selects tilt.
    /// </summary>
    int SteerCounter;
    int MetricsCounter;
    int QualityCounter;
    int SoundCounter;
    bool statusgame;
    int counter;
    Image SteerOption;
    Image MetricsOption;
    Image QualityOptions;
    Image SoundOptions;
    GameObject settingMenu;
    GameObject modes;
    GameObject mainMenuBg;
    int status;
    int userCash;
    public GameObject buyButton;
    public GameObject nextButton;
    public int[] busPrices;
    /// <summary>
    /// Bus models in bus order: bus n is vehicles[n - 1].
    /// </summary>
    public GameObject[] vehicles;
    /// <summary>
    /// The bus last passed to busStatus, which SelectButtonClicked acts on.
    /// </summary>
    int shownBus;
    public GameObject busSelectionMenu;
    public GameObject levelMenu;
    public GameObject exitMenu;
    /// <summary>
    /// GameObject.Find only returns active objects, so these lookups must run while the settings
    /// panel is still active; Start hides the panel only after enableControls has used the images.
    /// </summary>
    private void Awake()
    {
        settingMenu = GameObject.Find("Settingmeu");
        SteerOption = GameObject.Find("Steer").GetComponent<Image>();
        MetricsOption = GameObject.Find("metric").GetComponent<Image>();
        QualityOptions = GameObject.Find("quality").GetComponent<Image>();
        SoundOptions = GameObject.Find("Sound").GetComponent<Image>();
    }

    void Start()
    {
        statusgame = true;
        // Units, quality and music counters start at the stored choice, so the first press moves
        // on from it (quality: high 1, low 2, medium 3); enableControls restores the sprites.
        SteerCounter = 1;
        MetricsCounter = PlayerPrefs.GetInt("Metrics", 1);
        // For example, a stored 2 (medium) gives 5 - 2 = 3, and a stored 3 (low) gives 5 - 3 = 2.
        // Any stored value other than 1 goes through 5 - n.
        QualityCounter = PlayerPrefs.GetInt("Quality", 1) == 1 ? 1 : 5 - PlayerPrefs.GetInt("Quality", 1);
        SoundCounter = PlayerPrefs.GetInt("Music", 1);
        // Applies the saved quality level and starts or stops BgMusic right away, so they take
        // effect without the panel being opened.
        enableControls();
        settingMenu.SetActive(false);
        RiseSdk.Instance.ShowBanner(4);
    }
    /// <summary>
    /// Unity calls this with true when the app loses the foreground. Only then is the "passlevel"
    /// ad requested; resuming does nothing here.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            RiseSdk.Instance.ShowAd("passlevel");
        }
    }
    private void Update()
    {
        // On Android the back key arrives as Escape. It is passed to RiseSdk's exit handling
        // rather than quitting here.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            RiseSdk.Instance.OnExit();
        }
    }
    public void QuitClicked()
    {
        Application.Quit();
    }
    public void policeCarParking()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.police.car.parking.challenge");
    }
    /// <summary>
    /// The three ifs act as one switch because SteerCounter changes only after them. Starting from
    /// 1, presses show steering (Controllers 2), buttons (1), then tilt (0), and wrap around; each
    /// choice is saved at once.
    /// </summary>
    public void rightButtonSteerOPtion()
    {
        if (SteerCounter == 1)
        {
            PlayerPrefs.SetInt("Controllers", 2);
            SteerOption.sprite = Resources.Load<Sprite>("steeringOption");
        }
        if (SteerCounter == 2)
        {
            PlayerPrefs.SetInt("Controllers", 0);
            SteerOption.sprite = Resources.Load<Sprite>("tiltOption");
        }
        if(SteerCounter ==3)
        {
            PlayerPrefs.SetInt("Controllers", 1);
            SteerOption.sprite = Resources.Load<Sprite>("buttonoption");
        }
        // Step the counter down, wrapping 1 to 3.
        if (SteerCounter == 1)
        {
            SteerCounter = 3;
        }
        else
        {
            SteerCounter--;
        }
    }
    /// <summary>
    /// Starting from 1, left presses show tilt, steering, then buttons, while the counter steps up
    /// 1, 2, 3 and wraps back to 1.
    /// </summary>
    public void leftButtonSteerOPtion()
    {
        if (SteerCounter == 1)
        {
            PlayerPrefs.SetInt("Controllers", 0);
            SteerOption.sprite = Resources.Load<Sprite>("tiltOption");
        }
        else if (SteerCounter == 2)
        {
            PlayerPrefs.SetInt("Controllers", 2);
            SteerOption.sprite = Resources.Load<Sprite>("steeringOption");
        }
        else if (SteerCounter == 3)
        {
            PlayerPrefs.SetInt("Controllers", 1);
            SteerOption.sprite = Resources.Load<Sprite>("buttonoption");
        }

        if (SteerCounter == 3)
        {
            SteerCounter = 1;
        }
        else
        {
            SteerCounter++;
        }
    }
    /// <summary>
    /// Toggles between mph (Metrics 2) and kph (Metrics 1). With a stored 1 the counter is 1, so
    /// the first press shows mph.
    /// </summary>
    public void rightButtonMetricsOPtion()
    {
        if (MetricsCounter == 1)
        {
            PlayerPrefs.SetInt("Metrics", 2);
            MetricsOption.sprite = Resources.Load<Sprite>("mph");
        }
        if (MetricsCounter == 2)
        {
            PlayerPrefs.SetInt("Metrics", 1);
            MetricsOption.sprite = Resources.Load<Sprite>("kph");
        }
        if (MetricsCounter == 1)
        {
            MetricsCounter = 2;
        }
        else
        {
            MetricsCounter--;
        }
    }
    /// <summary>
    /// Makes the same toggle as the right handler but steps the counter up instead of down; either
    /// way it flips between 1 and 2.
    /// </summary>
    public void leftButtonMetricsOPtion()
    {
        if (MetricsCounter == 1)
        {
            PlayerPrefs.SetInt("Metrics", 2);
            MetricsOption.sprite = Resources.Load<Sprite>("mph");
        }
        else if (MetricsCounter == 2)
        {
            PlayerPrefs.SetInt("Metrics", 1);
            MetricsOption.sprite = Resources.Load<Sprite>("kph");
        }

        if (MetricsCounter == 2)
        {
            MetricsCounter = 1;
        }
        else
        {
            MetricsCounter++;
        }
    }
    /// <summary>
    /// A stored Quality of 1 (high), 2 (medium) or 3 (low) maps to engine quality level 3, 2 and 1,
    /// so the saved value and the level index run in opposite directions. Right presses go high,
    /// medium, low, high. For example, stored medium gives counter 3, so the next press saves low,
    /// sets level 1 and leaves the counter at 2.
    /// </summary>
    public void rightButtonQualityOPtion()
    {
        if (QualityCounter == 1)
        {
            PlayerPrefs.SetInt("Quality", 2);
            QualityOptions.sprite = Resources.Load<Sprite>("medium");
            QualitySettings.SetQualityLevel(2);
        }
        if (QualityCounter == 3)
        {
            PlayerPrefs.SetInt("Quality", 3);
            QualityOptions.sprite = Resources.Load<Sprite>("low");
            QualitySettings.SetQualityLevel(1);
        }
        if (QualityCounter == 2)
        {
            PlayerPrefs.SetInt("Quality", 1);
            QualityOptions.sprite = Resources.Load<Sprite>("high");
            QualitySettings.SetQualityLevel(3);
        }
        if (QualityCounter == 1)
        {
            QualityCounter = 3;
        }
        else
        {
            QualityCounter--;
        }
    }
    /// <summary>
    /// Left presses run the other way: high, low, medium, high. From stored high (counter 1), a
    /// press saves low and moves the counter to 2, the same counter a right press from medium
    /// reaches, so mixed presses stay in step.
    /// </summary>
    public void leftButtonQualityOPtion()
    {
        if (QualityCounter == 1)
        {
            PlayerPrefs.SetInt("Quality", 3);
            QualityOptions.sprite = Resources.Load<Sprite>("low");
            QualitySettings.SetQualityLevel(1);
        }
        else if (QualityCounter == 2)
        {

            PlayerPrefs.SetInt("Quality", 2);
            QualityOptions.sprite = Resources.Load<Sprite>("medium");
            QualitySettings.SetQualityLevel(2);
        }
        else if (QualityCounter == 3)
        {
            PlayerPrefs.SetInt("Quality", 1);
            QualityOptions.sprite = Resources.Load<Sprite>("high");
            QualitySettings.SetQualityLevel(3);
        }

        if (QualityCounter == 3)
        {
            QualityCounter = 1;
        }
        else
        {
            QualityCounter++;
        }

    }
    /// <summary>
    /// Toggles music: saving Music 2 means off and stops BgMusic, saving Music 1 means on and plays
    /// it. The left handler makes the same toggle. BgMusic is looked up by name on every press, so
    /// it must be present and active in the scene.
    /// </summary>
    public void rightButtonSoundOPtion()
    {
        if (SoundCounter == 1)
        {
            PlayerPrefs.SetInt("Music", 2);
            SoundOptions.sprite = Resources.Load<Sprite>("off");
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Stop();
        }
        if (SoundCounter == 2)
        {
            PlayerPrefs.SetInt("Music", 1);
            SoundOptions.sprite = Resources.Load<Sprite>("on");
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Play();
        }
        if (SoundCounter == 1)
        {
            SoundCounter = 2;
        }
        else
        {
            SoundCounter--;
        }
    }
    public void leftButtonSoundOPtion()
    {
        if (SoundCounter == 1)
        {
            PlayerPrefs.SetInt("Music", 2);
            SoundOptions.sprite = Resources.Load<Sprite>("off");
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Stop();
        }
        else if (SoundCounter == 2)
        {
            PlayerPrefs.SetInt("Music", 1);
            SoundOptions.sprite = Resources.Load<Sprite>("on");
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Play();
        }

        if (SoundCounter == 2)
        {
            SoundCounter = 1;
        }
        else
        {
            SoundCounter++;
        }
    }
    public void settingButtonClicked()
    {
        settingMenu.SetActive(true);
    }
    public void crossButtonClicked()
    {
        settingMenu.SetActive(false);
    }
    public void MoreAppsClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void rateDialogue()
    {
    }
    public void rateBUttonClicked()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.classic.car.parking");
    }
    public void YesButtonClicked()
    {
        Application.Quit();
    }
    /// <summary>
    /// Only closes the exit prompt; the Yes button quits instead.
    /// </summary>
    public void noButtonClicked()
    {
        exitMenu.SetActive(false);
    }
    /// <summary>
    /// The scene name must match a scene in the build settings.
    /// </summary>
    public void PlayButtonClicked()
    {
        Application.LoadLevel("Car Selection");
    }
    /// <summary>
    /// Applies the stored choice for each option, with defaults of steering, kph, high quality and
    /// music on. A stored value outside an option's known set leaves that image and setting
    /// unchanged.
    /// </summary>
    void enableControls()
    {
        {
            if (PlayerPrefs.GetInt("Controllers", 2) == 1)//buttons
            {
                SteerOption.sprite = Resources.Load<Sprite>("buttonoption");
                
            }
            else if (PlayerPrefs.GetInt("Controllers", 2) == 2)//steering
            {
                SteerOption.sprite = Resources.Load<Sprite>("steeringOption");
            }
            else if (PlayerPrefs.GetInt("Controllers", 2) == 0)//tilt
            {
                SteerOption.sprite = Resources.Load<Sprite>("tiltOption");
            }
        }
        {
            if (PlayerPrefs.GetInt("Metrics", 1) == 1)
            {
                MetricsOption.sprite = Resources.Load<Sprite>("kph");
            }

            if (PlayerPrefs.GetInt("Metrics", 1) == 2)
            {
                MetricsOption.sprite = Resources.Load<Sprite>("mph");
            }
        }
        {
            if (PlayerPrefs.GetInt("Quality", 1) == 1)
            {
                QualityOptions.sprite = Resources.Load<Sprite>("high");
                QualitySettings.SetQualityLevel(3);
            }
            if (PlayerPrefs.GetInt("Quality", 1) == 2)
            {
                QualityOptions.sprite = Resources.Load<Sprite>("medium");
                QualitySettings.SetQualityLevel(2);
            }
            if (PlayerPrefs.GetInt("Quality", 1) == 3)
            {
                QualityOptions.sprite = Resources.Load<Sprite>("low");
                QualitySettings.SetQualityLevel(1);
            }
        }
        {
            if (PlayerPrefs.GetInt("Music", 1) == 1)
            {
                SoundOptions.sprite = Resources.Load<Sprite>("on");
                GameObject.Find("BgMusic").GetComponent<AudioSource>().Play();
            }

            if (PlayerPrefs.GetInt("Music", 1) == 2)
            {
                SoundOptions.sprite = Resources.Load<Sprite>("off");
                GameObject.Find("BgMusic").GetComponent<AudioSource>().Stop();
            }
        }

    }
    public void fb()
    {
        Application.OpenURL("https://www.facebook.com/Example-Studio-000000000000000/");
    }
    public void youtube()
    {
        Application.OpenURL("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");

    }
    public void twitter()
    {
        Application.OpenURL("https://twitter.com/example_studio");
    }
    public void googlePLus()
    {
        Application.OpenURL("https://plus.google.com/u/0/000000000000000000000");
    }
    public void busClicked(int no)
    {

    }
    /// <summary>
    /// Shows bus busNo (1-based, at most vehicles.Length) and picks its button. Bus 1 always gets
    /// Next. Any other bus gets Buy when its "Bus{n}Status" is 0 or missing and Next when it is 1;
    /// any other stored value leaves both buttons as they were.
    /// </summary>
    public void busStatus(int busNo)
    {
        status = PlayerPrefs.GetInt("Bus" + busNo + "Status");
        if (busNo != 1)
        {
            if (status == 0)
            {
                buyButton.SetActive(true);
                nextButton.SetActive(false);
            }
            else if (status == 1)
            {
                buyButton.SetActive(false);
                nextButton.SetActive(true);
            }
        }
        else if (busNo == 1)
        {
            buyButton.SetActive(false);
            nextButton.SetActive(true);
        }
        // Hide every model first so that only the chosen bus stays visible.
        foreach (GameObject vehicle in vehicles)
        {
            vehicle.SetActive(false);
        }
        vehicles[busNo - 1].SetActive(true);
        shownBus = busNo;
    }
    /// <summary>
    /// Before any busStatus call shownBus is 0, so "Bus0Status" reads 0 and nothing is selected.
    /// </summary>
    public void SelectButtonClicked()
    {
        // Bus 1 can be selected with no stored status; any other bus needs status 1.
        if (PlayerPrefs.GetInt("Bus" + shownBus + "Status") == 1 || shownBus == 1)
        {
            // The choice is stored first, then the level menu opens.
            PlayerPrefs.SetInt("SelectedBus", shownBus);
            levelMenu.SetActive(true);
        }
    }
    /// <summary>
    /// Swaps the two panels to return from the level menu to bus selection.
    /// </summary>
    public void levelBcakButtonCall()
    {
        levelMenu.SetActive(false);
        busSelectionMenu.SetActive(true);
    }
    public void backBauttonClicked()
    {
        Application.Quit();
    }

}
