using System;
using System.IO;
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
        // The game keeps its data paths in statics (PlatformWork.PathInit): a fresh folder must be found anew.
        typeof(PlatformWork).GetField("isPathInited", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
        EngineLoop.Reset();
    }

    // A new start of the program on the same user data.
    protected void Start()
    {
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
