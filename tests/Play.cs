using System;
using System.IO;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the program's own scenes on the stand-in host, as a player would, with a fresh save
/// folder for each test.
/// </summary>
public static class Play
{
    public static void Title()
    {
        string folder = Path.Combine(Path.GetTempPath(), "cointycoon-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        garlavio.ad.AdsMaster.WatchedToEnd = true;
        Host.Errors.Clear();
        Host.QuitRequested = false;
        Host.Output = TextWriter.Null;
        Scenes.Register();
        Host.LoadScene("Title");
    }

    /// <summary>
    /// Title, Start, and the Game scene with the opening story shown.
    /// </summary>
    public static void Start()
    {
        Title();
        Click("Start");
        Host.Wait(3);
        Assert.Equal("Game", Host.SceneName);
    }

    /// <summary>
    /// A new game with the opening story and the tutorial skipped, running.
    /// </summary>
    public static void NewGame()
    {
        Start();
        Click("StorySkip");
        Click("TutorialSkip");
    }

    public static void Click(string name)
    {
        Assert.Null(Host.Click(name));
        Host.RunFrame();
    }

    /// <summary>
    /// Runs until the day counter reaches that day.
    /// </summary>
    public static void UntilDay(long day)
    {
        while (Singleton<PlayerData>.Instance._Days < day) Host.RunFrame();
    }

    public static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    public static string Text(string name) => Get<Text>(name).text;

    public static bool Shown(string name) => Host.Find(name).activeInHierarchy;
}
