/*
 * Runs the bus selection scene: three bus models are cycled with left and right buttons while
 * counter tracks the bus on screen. busStatus shows a locked or unlocked badge and hides Select
 * for a locked bus, and Select stores SelectedBus and opens the level menu. Start marks bus 1 as
 * owned and unlocks buses from stored level progress before any browsing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusSelectionHandler : MonoBehaviour {
    public GameObject bus1;
    public GameObject bus2;
    public GameObject bus3;
    public GameObject LeveMenu;
    public GameObject selectbutton;
    /// <summary>
    /// Each press hides only the bus that matches this counter, so the visible bus follows it only
    /// if bus1 alone is visible when the scene starts.
    /// </summary>
    int counter;
    int status;
    public Image otherbusstatuses;

    void Awake()
    {

    }
    void Start()
    {
        counter = 1;
        if (PlayerPrefs.GetInt("Music", 1) != 2)
        {
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Play();
        }
        else
            GameObject.Find("BgMusic").GetComponent<AudioSource>().Stop();
        // Time.timeScale is global and survives scene loads, so a frozen time scale from a level
        // end screen must not carry over here.
        Time.timeScale = 1;
        PlayerPrefs.SetInt("Bus1Status", 1);
        PlayerPrefs.GetInt("Bus2Status", 0);
        PlayerPrefs.GetInt("Bus3Status", 0);
        // Unlocks only ever write 1. For example, a stored CurrentLevel of 11 unlocks both bus 2
        // and bus 3, and nothing here locks a bus again.
        if (PlayerPrefs.GetInt("CurrentLevel") >= 6)
        {
            PlayerPrefs.SetInt("Bus2Status", 1);
        }
        if (PlayerPrefs.GetInt("CurrentLevel") >= 11)
        {
            PlayerPrefs.SetInt("Bus3Status", 1);
        }
    }
    /// <summary>
    /// Cycles 1, 2, 3, 1. Every if tests the old counter, and counter moves only after the models
    /// swap, so just one branch fires.
    /// </summary>
    public void rightButtonClicked()
    {
        if (counter == 1)
        {
            bus1.SetActive(false);
            bus2.SetActive(true);
        }
        if (counter == 2)
        {
            bus2.SetActive(false);
            bus3.SetActive(true);
        }
        if (counter == 3)
        {
            bus3.SetActive(false);
            bus1.SetActive(true);
        }
        if (counter == 3)
        {
            counter = 1;
        }
        else
        {
            counter++;
        }
        busStatus(counter);
    }
    public void leftButtonClicked()
    {
        if (counter == 1)
        {
            bus1.SetActive(false);
            bus3.SetActive(true);
        }
        else if (counter == 2)
        {
            bus2.SetActive(false);
            bus1.SetActive(true);
        }
        else if (counter == 3)
        {
            bus3.SetActive(false);
            bus2.SetActive(true);
        }

        if (counter == 1)
        {
            counter = 3;
        }
        else
        {
            counter--;
        }
        busStatus(counter);
    }
    /// <summary>
    /// A locked bus shows the sprite named "status" plus its number, for example "status3", and
    /// hides Select. Bus 1 or an owned bus shows "status1" with Select. A stored value other than 0
    /// or 1 changes nothing.
    /// </summary>
    public void busStatus(int busNo)
    {
        status = PlayerPrefs.GetInt("Bus" + busNo + "Status");
        if (busNo != 1)
        {
            if (status == 0)
            {
                selectbutton.SetActive(false);
                otherbusstatuses.sprite = Resources.Load<Sprite>("status" + busNo);
            }
            else if (status == 1)
            {
                selectbutton.SetActive(true);
                print("THere");
                otherbusstatuses.sprite = Resources.Load<Sprite>("status" + 1);
            }
        }
        else if (busNo == 1)
        {
            selectbutton.SetActive(true);
            print("Here");
            otherbusstatuses.sprite = Resources.Load<Sprite>("status" + 1);
        }
    }
    public void SelectButtonClicked()
    {
        if (PlayerPrefs.GetInt("Bus" + counter + "Status") == 1 || counter == 1)
        {
            PlayerPrefs.SetInt("SelectedBus", counter);
            print("Bus" + counter + "Selected");
            LeveMenu.SetActive(true);
        }
    }
    public void BackButtoClicked()
    {
        Application.LoadLevel("MainMenu");
    }
}
