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
