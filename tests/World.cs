using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world: its own PlayerPrefs folder, no objects, a seeded Random and a
/// new GameData, as a new launch of the game would have.
/// </summary>
public abstract class World : IDisposable
{
    protected readonly string DataPath;

    protected World(int seed = 1)
    {
        DataPath = Path.Combine(Path.GetTempPath(), "brain-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(DataPath);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
        Relaunch();
        UnityEngine.Random.InitState(seed);
    }

    /// <summary>Drops every object and the game's singletons, and reads PlayerPrefs from disk again.</summary>
    protected static void Relaunch()
    {
        Engine.Reset();
        PlayerPrefs.Reload();
        // A new process starts GameData's static fields from their initial values, the instance included.
        typeof(GameData).TypeInitializer.Invoke(null, null);
        typeof(GameData).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public void Dispose()
    {
        Engine.Reset();
        Directory.Delete(DataPath, true);
    }
}
