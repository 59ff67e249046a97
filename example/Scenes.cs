// The game's three scenes, built in code in place of the engine's scene files, in build order.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each build method runs inside Engine.Load while logging and waking are held off, so the objects
/// it makes, shown or hidden, print nothing until the load finishes.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The count check lets Begin call Register before every load without adding the scenes
        // twice. List position is the build index: MainMenu is 0, Car Selection 1 and Level1 2,
        // the value the tests read back from Application.loadedLevel once a level is chosen.
        if (Engine.Scenes.Count == 0)
        {
            Engine.Scenes.Add(("MainMenu", MainMenu));
            Engine.Scenes.Add(("Car Selection", CarSelection));
            Engine.Scenes.Add(("Level1", Level1));
        }
    }

    /// <summary>
    /// The GameObject constructor already adds the object to Engine.Objects. A new object starts
    /// active, so with shown true SetActive returns at once. With shown false the object is hidden
    /// from the start, and children made later with shown true are active themselves but not active
    /// in the hierarchy.
    /// </summary>
    static GameObject Make(string name, bool shown = true, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        gameObject.SetActive(shown);
        return gameObject;
    }

    static void MainMenu()
    {
        Make("BgMusic").AddComponent<AudioSource>();
        GameObject settings = Make("Settingmeu");
        // The four options are children of Settingmeu, so hiding Settingmeu hides them all.
        foreach (string option in new[] { "Steer", "metric", "quality", "Sound" })
        {
            Make(option, true, settings).AddComponent<Image>();
        }
        BsicFlowScriptHandler menu = Make("Menu").AddComponent<BsicFlowScriptHandler>();
        menu.buyButton = Make("BuyButton", false);
        menu.nextButton = Make("NextButton");
        // Only the first vehicle is shown at start.
        menu.vehicles = new[] { Make("Vehicle1"), Make("Vehicle2", false), Make("Vehicle3", false) };
        menu.busSelectionMenu = Make("BusSelectionMenu");
        // Each menu scene gets its own level menu from LevelMenu, hidden until a script shows it.
        menu.levelMenu = LevelMenu();
        menu.exitMenu = Make("ExitMenu", false);
    }

    static void CarSelection()
    {
        Make("BgMusic").AddComponent<AudioSource>();
        GameObject bus1 = Make("Bus1");
        GameObject bus2 = Make("Bus2", false);
        GameObject bus3 = Make("Bus3", false);
        // The sprite set on this Image is what the tests read to tell which status picture is up.
        Image status = Make("BusStatus").AddComponent<Image>();
        GameObject select = Make("SelectButton");
        BusSelectionHandler selection = Make("Selection").AddComponent<BusSelectionHandler>();
        selection.bus1 = bus1;
        selection.bus2 = bus2;
        selection.bus3 = bus3;
        selection.otherbusstatuses = status;
        selection.selectbutton = select;
        selection.LeveMenu = LevelMenu();
    }

    /// <summary>The level menu, hidden, and the Loading image that its level buttons show.</summary>
    static GameObject LevelMenu()
    {
        GameObject menu = Make("LevelMenu", false);
        // LevelHandlerScript sits on the hidden menu, so Load does not wake it and Frame does not
        // start it until SetActive(true) shows the menu.
        LevelHandlerScript levels = menu.AddComponent<LevelHandlerScript>();
        levels.level1 = Make("Page1", true, menu);
        levels.level2 = Make("Page2", false, menu);
        // Index i holds Lock(i+1), giving Lock1 to Lock30, and the tests look the locks up by
        // these names.
        levels.locks = new GameObject[30];
        for (int i = 0; i < 30; i++)
        {
            levels.locks[i] = Make("Lock" + (i + 1), true, menu);
        }
        levels.leftbutton = Make("LeftButton", true, menu);
        levels.rightbutton = Make("RightButton", true, menu);
        // Loading is a root object, not under the menu, so it is active from the start. Only its
        // Image is disabled, and enabling the Image logs "Loading image shown".
        Make("Loading").AddComponent<Image>().enabled = false;
        return menu;
    }

    /// <summary>PauseDialogue is built before Gameplay, whose Start hides it.</summary>
    static void Level1()
    {
        Make("BgMusic").AddComponent<AudioSource>();
        Make("PauseDialogue").AddComponent<PauseMenuScript>();
        GameObject complete = Make("GameComplete", false);
        // GameCompletehanlder sits on the hidden GameComplete, so it is neither woken nor started
        // until the dialog is shown.
        complete.AddComponent<GameCompletehanlder>();
        GameObject fail = Make("GameFail", false);
        GameObject rate = Make("RateDialogue", false);
        // The order is left arrow, right arrow, wheel. In the tests the stored Controllers value
        // picks which are shown: the wheel when it is unset, both arrows for 1, none for 0.
        GameObject[] buttons = { Make("LeftButton"), Make("RightButton"), Make("SteeringWheel") };
        GameplayScript gameplay = Make("Gameplay").AddComponent<GameplayScript>();
        gameplay.GameCompleteDialog = complete;
        gameplay.GameFailDialog = fail;
        gameplay.GameButtons = buttons;
        gameplay.RateDialogue = rate;
        GameObject ground = Make("Ground");
        // Ground and Goal each carry a trigger script and a Collider. Program's hit command sends
        // OnTriggerEnter to the named object's scripts, passing BusCollider's collider.
        ground.AddComponent<GameOverByGround>();
        ground.AddComponent<Collider>();
        GameObject goal = Make("Goal");
        goal.AddComponent<PassengerEndPositionFinal>();
        goal.AddComponent<Collider>();
        GameObject bus = Make("Bus");
        bus.AddComponent<Rigidbody>();
        // Make("Body", ...) runs first, so Body joins the scene before BusCollider, which ends up
        // two levels below the Rigidbody on Bus.
        GameObject busCollider = Make("BusCollider", true, Make("Body", true, bus));
        busCollider.AddComponent<Collider>();
        // The triggers check this tag: in the tests Goal reacts only to Player, while Ground fails
        // on Player or GameController.
        busCollider.tag = "Player";
    }
}
