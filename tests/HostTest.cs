using System;
using System.IO;
using System.Text;
using Percent.Event;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test: a fresh save file, billing unpaid, the host started anew (engine and game statics reset).
public abstract class HostTest : IDisposable
{
    protected readonly string save = Path.Combine(Path.GetTempPath(), "hosttest-" + Guid.NewGuid().ToString("N") + ".save");

    protected HostTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", save);
        IapManager.AnswerPaidForTests(false);
    }

    // Saved values the scenes read at start, e.g. ("Coin", 5000), ("Stage", 10).
    protected void Seed(params (string key, int value)[] values)
    {
        foreach (var (key, value) in values) PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    protected void Start() => GameHost.Start();

    // Starts the title and loads the station (scene 2).
    protected string Station()
    {
        Start();
        return Do("click MainManager OnClickStartButton", "wait 2");
    }

    protected string Do(params string[] lines)
    {
        var sb = new StringBuilder();
        foreach (string line in lines) sb.Append(GameHost.Command(line));
        return sb.ToString();
    }

    protected static int Saved(string key) => PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : -1;

    public void Dispose()
    {
        IapManager.AnswerPaidForTests(false);
        File.Delete(save);
    }
}
