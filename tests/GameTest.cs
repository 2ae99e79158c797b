using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on clean prefs and state, with the host's scene 0 loaded, and keeps what the
/// game prints.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        System.Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Constants.starsPerLevel = new int[15];
        if (GameObject.FindGameObjectWithTag("AdsManager") is GameObject ads)
            Object.Destroy(ads);
        Host.Start();
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Command(command);
    }

    /// <summary>Unlocks the levels up to this one and plays it, through the menus.</summary>
    protected static void Play(int level)
    {
        PlayerPrefs.SetInt("UnlockedLevels", level - 1);
        Do("click PlayButton", "click " + level, "click NextButton");
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static int Count(string name) => Engine.Roots().Count(g => g.name == name);
}
