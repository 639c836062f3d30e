using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game the way the host does, on a fresh user-data folder (RSK_USERDATA).
public abstract class GameRun : IDisposable
{
    protected readonly string userData = Path.Combine(Path.GetTempPath(), "rsk-test-" + Guid.NewGuid().ToString("N"));

    protected GameRun()
    {
        Environment.SetEnvironmentVariable("RSK_USERDATA", userData);
        EngineLoop.Reset();
    }

    // A new start of the program on the same user data.
    protected void Start()
    {
        // A new process starts without the user-data paths an earlier test's run cached in the game's statics.
        const BindingFlags f = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        typeof(PlatformWork).GetField("isPathInited", f).SetValue(null, false);
        typeof(DbManager).GetField("dbPath", f).SetValue(null, null);
        EngineLoop.Reset();
        EngineLoop.LoadFirstScene();
        EngineLoop.Step();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        try { Directory.Delete(userData, true); } catch (IOException) { }
    }
}
