// The start: a console program that plays the engine's part. It builds the game's scenes, loads
// "MainMenu" and turns each typed line into the player's press, followed by a frame.
using System;
using UnityEngine;

public static class Program
{
    const string Usage = "usage: <object> <method> [number] | <object> SetActive 0|1 | key Escape | pause | hit <object>";

    public static void Main()
    {
        Begin("MainMenu");
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>Loads the scene afresh and runs its first frame.</summary>
    public static void Begin(string scene)
    {
        Scenes.Register();
        Engine.HasQuit = false;
        Engine.Load(scene);
        Engine.Frame();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key) && key != KeyCode.None)
        {
            Engine.Frame(key);
        }
        else if (Press(words))
        {
            Engine.Frame();
        }
        else
        {
            Console.WriteLine(Usage);
        }
    }

    static bool Press(string[] words)
    {
        if (words.Length == 1 && words[0] == "pause")
        {
            foreach (GameObject gameObject in Engine.Objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    Engine.Send(gameObject, "OnApplicationPause", true);
                }
            }
            return true;
        }
        bool hit = words.Length == 2 && words[0] == "hit";
        GameObject target = words.Length == 2 || words.Length == 3 ? Engine.Named(words[hit ? 1 : 0]) : null;
        if (target == null)
        {
            return false;
        }
        if (hit)
        {
            // The bus's collider enters the trigger; a hidden trigger gets nothing.
            GameObject bus = Engine.Named("BusCollider");
            if (bus != null && target.activeInHierarchy)
            {
                Engine.Send(target, "OnTriggerEnter", bus.GetComponent<Collider>());
            }
            return bus != null;
        }
        if (words.Length == 3 && words[1] == "SetActive" && (words[2] == "0" || words[2] == "1"))
        {
            target.SetActive(words[2] == "1");
            return true;
        }
        int number = 0;
        if (words.Length == 3 && !int.TryParse(words[2], out number))
        {
            return false;
        }
        return Engine.Send(target, words[1], words.Length == 3 ? new object[] { number } : null);
    }
}
