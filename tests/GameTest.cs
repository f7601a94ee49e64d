using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh as the example does, with no saved progress.</summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TsAdsManager.FirstTimeFlag = false;
        Console.SetOut(output);
        Host.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.Empty(Engine.errors);
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    protected static GameObject Obj(string name) => Host.Find(name);
    protected static T Get<T>(string name) where T : class => Host.Find(name).GetComponent<T>();
    protected static bool Active(string name) => Host.Find(name).activeInHierarchy;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
    protected static string Scene => Engine.loadedScene;
    protected static int Count(string name) => Engine.Live().Count(g => g.name == name);

    /// <summary>With progress saved up to unlocked, picks the level's mission and plays it.</summary>
    protected void Play(int level, int unlocked = 10)
    {
        PlayerPrefs.SetInt("Level", unlocked);
        Run("send MainMenu btnPlay", "wait 1", "send Levels btnMissions " + level, "send Levels btnPlay", "wait 3");
        Assert.Equal("2_GamePlay", Scene);
    }

    protected void Kill(string enemy) => Run("set " + enemy + " v_AIMotor.currentHealth 0");
}
