using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game anew through the host, with a PlayerPrefs file of its own,
/// and plays it with the host's commands.</summary>
public abstract class GameTest : IDisposable
{
    readonly string m_prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", m_prefs);
        Capture(Host.Start);
    }

    /// <summary>Runs the lines as typed commands and returns what the game printed.</summary>
    protected static string Run(params string[] lines)
    {
        return Capture(() => { foreach (string line in lines) Host.Command(line); });
    }

    static string Capture(Action action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static string Scene { get { return Engine.SceneName; } }

    protected static int Coins { get { return PlayerPrefs.GetInt(StaticVariables.sv_iprefMoneyEarned); } }

    protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    protected static GameObject Obj(string name) { return GameObject.Find(name); }

    /// <summary>Runs frames until that scene is loaded.</summary>
    protected static void Until(string scene)
    {
        Capture(() => { for (int i = 0; i < 500 && Scene != scene; i++) Engine.Frame(); });
        Assert.Equal(scene, Scene);
    }

    /// <summary>Menu, car selection and level selection to the game with car 1; the level is the
    /// LevelSelect button's (0) or a level card's. Returns once play has begun.</summary>
    protected static string Play(int level = 0, bool tutorialDone = true)
    {
        if (tutorialDone) PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial, 1);
        string output = Run("UIInputHandler.InputRecieved Play");
        Until("CarSelection");
        output += Run("UIInputHandler.InputRecieved CarSelect");
        Until("LevelSelection");
        output += Run("wait 1", level == 0 ? "UIInputHandler.InputRecieved LevelSelect" : "LevelSelectionNew.SelectLevel " + level);
        Until("Game_Theme_1");
        return output + Run(tutorialDone ? "wait 3.1" : "wait 0.1");
    }

    /// <summary>Crosses the three path markers and parks.</summary>
    protected static string Park() { return Run("enter 1", "enter 2", "enter 3", "enter Parking", "wait 2"); }

    protected static string Text(string name) { return Obj(name).GetComponent<UnityEngine.UI.Text>().text; }

    protected static int Count(string output, string line)
    {
        int count = 0;
        foreach (string l in output.Split('\n')) if (l.Trim() == line) count++;
        return count;
    }

    public void Dispose()
    {
        Engine.Reset();
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", null);
        File.Delete(m_prefs);
    }
}
