// Each test builds the scene the start builds, on an empty PlayerPrefs store, and drives it with
// the start's typed commands.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        PlayerPrefs.DeleteAll();
        Restart();
    }

    /// <summary>Builds the scene anew on the same PlayerPrefs, as starting the game again does.</summary>
    protected static void Restart()
    {
        PlayerLoop.Reset();
        Scene.Build();
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected static string Do(params string[] lines)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string line in lines)
                Commands.Run(line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static string TextOf(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    protected static int Energy
    {
        get { return PlayerPrefs.GetInt("TiLi", 0); }
    }

    protected static Transform Runner
    {
        get { return RunnerControl.Instance.transform; }
    }

    /// <summary>Runs frames until the runner has passed x, or dies, or ten seconds go by.</summary>
    protected static void RunTo(float x)
    {
        for (int i = 0; i < 600 && Runner.position.x < x && !(RunnerControl.Instance.SM.CurrentState is DieState); i++)
            PlayerLoop.Step();
    }

    /// <summary>From the main window through the select window into level 1.</summary>
    protected static void PlayLevel(int page = 0)
    {
        Do("wait 0.1", "click GiftBag Close", "click MainWindow BtnHanderPlay", "click PageView pageTo " + page, "click GameControl PlayGame", "wait 0.1");
    }
}
