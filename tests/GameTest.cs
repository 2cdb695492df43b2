using System;
using System.IO;
using System.Reflection;
using System.Text;
using Host;
using UnityEngine;
using Xunit;

[CollectionDefinition("game")]
public class GameCollection
{
}

/// <summary>
/// Each test starts the game in the host with its own save folder; the game's static state is shared, so all
/// tests run in one collection.
/// </summary>
[Collection("game")]
public abstract class GameTest : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "archery-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Start();
    }

    /// <summary>
    /// Starts the game as a new process would: the save is read again from the folder.
    /// </summary>
    protected void Start()
    {
        typeof(SaveData).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        TweenMananger.Tweens = new System.Collections.Generic.List<TweenStateBasic>();
        Game.Setup(DataPath, 1);
    }

    protected string Run(params string[] lines)
    {
        StringBuilder said = new StringBuilder();
        foreach (string line in lines)
        {
            said.Append(Game.Run(line));
        }
        return said.ToString();
    }

    protected static string Scene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    }

    protected static GameManager Manager
    {
        get { return MonoSingleton<GameManager>.Instance; }
    }

    protected static string Text(string name)
    {
        return Find<UnityEngine.UI.Text>(name).text;
    }

    /// <summary>
    /// Opens the shooting scene on a level, as the loading screen does once the level is chosen.
    /// </summary>
    protected void Play(int level)
    {
        Run("wait 0.1");
        Manager.NowLevel = level;
        Manager.LoadScene("工地");
        Run("wait 0.1");
    }

    /// <summary>
    /// Opens the results of a level played to the score, a second after the match ends.
    /// </summary>
    protected void Results(int level, int score)
    {
        Manager.NowLevel = level;
        Manager.NowScore = score;
        Manager.LoadScene("Balance");
        Run("wait 1");
    }

    /// <summary>
    /// Holds the bow for two seconds (the shot is armed after 1.5 s), aiming by a drag from the screen's
    /// centre to (x, y), and releases.
    /// </summary>
    protected void Shoot(int x, int y)
    {
        Run("press 540 960", "move " + x + " " + y, "wait 2", "release");
    }

    protected static T Find<T>(string name) where T : Component
    {
        foreach (T c in UnityEngine.Object.FindObjectsOfType<T>())
        {
            if (c.name == name)
            {
                return c;
            }
        }
        return null;
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(DataPath, true);
    }
}
