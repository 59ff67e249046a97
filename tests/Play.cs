using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does: an empty PlayerPrefs store, a scene load and typed commands,
/// with what the game prints caught for the checks.
/// </summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
    }

    protected string Begin(string scene)
    {
        Program.Begin(scene);
        return Printed();
    }

    protected string Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        return Printed();
    }

    string Printed()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected static GameObject Obj(string name) => Engine.Named(name);

    protected static bool Shown(string name) => Engine.Named(name).activeSelf;

    protected static string[] ShownOf(params string[] names) => names.Where(Shown).ToArray();

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    protected static string SpriteOf(string name) => Engine.Named(name).GetComponent<Image>().sprite?.name;

    protected static bool MusicPlays => Engine.Named("BgMusic").GetComponent<AudioSource>().isPlaying;
}
