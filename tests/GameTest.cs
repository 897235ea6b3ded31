// Each test builds the scene the start builds, on an empty PlayerPrefs store, and drives it with
// the start's typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        PlayerPrefs.DeleteAll();
        Restart();
    }

    /// <summary>No script threw.</summary>
    public void Dispose()
    {
        File.Delete(PlayerPrefs.FilePath);
        Xunit.Assert.Empty(PlayerLoop.Errors);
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
        return Log(() =>
        {
            foreach (string line in lines)
                Commands.Run(line);
        });
    }

    /// <summary>What the action printed.</summary>
    protected static string Log(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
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

    /// <summary>Plays as a player would: switches to the colour of the next prop and jumps the gap.</summary>
    protected static void Drive(float x)
    {
        for (int i = 0; i < 1200 && Runner.position.x < x && GameControl.Instance.isPlaying; i++)
        {
            BaseProp next = Object.FindObjectsOfType<BaseProp>().Where(p => p.type == PropType.Eat && p.GetComponent<BoxCollider>() != null && p.transform.position.x > Runner.position.x)
                .OrderBy(p => p.transform.position.x).FirstOrDefault();
            if (next != null && next.color != RunnerControl.Instance.runnerColor)
                Do("click GameWindow ChangeSnake");
            if (Runner.position.x > 37 && Runner.position.x < 40 && RunnerControl.Instance.SM.CurrentState is RunState)
                Do("click GameWindow JumpBtn", "wait 0.1", "click GameWindow JumpEnd");
            PlayerLoop.Step();
        }
    }

    /// <summary>From the main window through the select window into the level of that page.</summary>
    protected static void PlayLevel(int page = 0)
    {
        Do("wait 0.1", "click GiftBag Close", "click MainWindow BtnHanderPlay", "click PageView pageTo " + page, "click GameControl PlayGame", "wait 0.1");
    }
}
