using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, fresh GameManager statics, a seeded Random and its own
/// PlayerPrefs file, and plays through the example's scenes.
/// </summary>
public abstract class Play : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly string prefs = Path.GetTempFileName();
    protected readonly StringWriter Output = new StringWriter();

    protected Play()
    {
        File.Delete(prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(Output);
        Engine.Reset();
        UnityEngine.Random.InitState(7);
        GameManager.characterValue = 2;
        GameManager.mobValue = 2;
        GameManager.isWin = false;
        GameManager.isPause = false;
        GameManager.idHolder = 0;
        GameManager.PlayAgain();
        GameManager.playerX = GameManager.playerY = GameManager.playerZ = 0;
        GameManager.isCastle = false;
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    protected static void Click(string button)
    {
        Scenes.Buttons[button]();
        Engine.Frame();
    }

    // Holds the axes for that much game time, then lets go.
    protected static void Walk(float x, float y, float seconds)
    {
        Input.SetAxis("Horizontal", x);
        Input.SetAxis("Vertical", y);
        Program.Wait(seconds);
        Input.ReleaseAxes();
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    // A battle of this hero against this monster, loaded and started.
    protected static BattleScript Battle(int hero, int mob)
    {
        GameManager.characterValue = hero;
        GameManager.mobValue = mob;
        Load("Battle");
        return Find<BattleScript>();
    }
}
