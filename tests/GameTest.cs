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

    /// <summary>Menu to the game through car and level selection, with the tutorial already done.</summary>
    protected static string ToLevel()
    {
        PlayerPrefs.SetInt(StaticVariables.sv_ipreftutorial, 1);
        return Run("UIInputHandler.InputRecieved Play", "wait 3", "UIInputHandler.InputRecieved CarSelect", "wait 3",
            "UIInputHandler.InputRecieved LevelSelect", "wait 3");
    }

    public void Dispose()
    {
        Engine.Reset();
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", null);
        File.Delete(m_prefs);
    }
}
