using System;
using System.IO;
using UnityEngine;
using Xunit;

// The host and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: its scene, its commands and host frames.</summary>
static class Play
{
    public static MyGameManager Game => MyGameManager.instance;
    public static UIManager UI => UIManager.instance;

    /// <summary>A fresh save and a fresh scene 1.</summary>
    public static void NewGame()
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        Player.isPause = false;
        Scene.Build();
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    public static GameObject Get(string name) => Program.Find(name);

    public static T Get<T>(string name) where T : Component => Program.Find(name).GetComponent<T>();

    public static bool Active(string name) => Program.Find(name).activeInHierarchy;

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    public static string Clip => Get<AudioSource>("Audio").clip?.name;

    /// <summary>What the commands print.</summary>
    public static string Output(params string[] commands) => Output(() => Run(commands));

    public static string Output(Action act)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
