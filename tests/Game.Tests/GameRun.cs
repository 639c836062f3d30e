using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game the way the host does. Each test gets a fresh user-data folder (RSK_USERDATA); each Fresh
// body in it is a new start of the program on that folder.
public abstract class GameRun : IDisposable
{
    /// <summary>
    /// True only for the copy loaded in the default context; the copy Fresh loads sees false, so
    /// only the outer instance sets and deletes the folder.
    /// </summary>
    readonly bool outer = AssemblyLoadContext.GetLoadContext(typeof(GameRun).Assembly) == AssemblyLoadContext.Default;

    protected GameRun()
    {
        // xUnit makes one instance per test, so each test gets its own folder. The variable is
        // process-wide, which is why parallel runs are off.
        if (outer) Environment.SetEnvironmentVariable("RSK_USERDATA", Path.Combine(Path.GetTempPath(), "rsk-test-" + Guid.NewGuid().ToString("N")));
    }

    // Runs a test's body in a fresh copy of the game (its own statics), as a new process would.
    // The body may use the test's members but no captured locals.
    protected static void Fresh(Action body)
    {
        // Test code and game code are loaded again here, so their statics start empty.
        GameContext context = new GameContext();
        try
        {
            MethodInfo method = body.Method;
            Type type = context.LoadFromAssemblyName(typeof(GameRun).Assembly.GetName()).GetType(method.DeclaringType.FullName, true);
            // A type exposing a static "<>9" instance supplies the target. Otherwise a new
            // instance is made, whose fields start unset, which is why bodies must capture no
            // locals.
            FieldInfo single = type.GetField("<>9", BindingFlags.Static | BindingFlags.Public);
            object target = method.IsStatic ? null : single != null ? single.GetValue(null) : Activator.CreateInstance(type);
            // The inner exception is rethrown with its own stack, so a failed Assert reports as
            // itself.
            try { type.GetMethod(method.Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            finally { if (target is IDisposable) ((IDisposable)target).Dispose(); }
        }
        finally { context.Unload(); }
    }

    class GameContext : AssemblyLoadContext
    {
        /// <summary>
        /// Collectible, so Unload can free the copy after each body.
        /// </summary>
        public GameContext() : base(true) { }

        protected override Assembly Load(AssemblyName name)
        {
            // Returning null leaves every other assembly (Unity, xUnit) shared with the default
            // context; only these two get fresh copies.
            if (name.Name != "Assembly-CSharp" && name.Name != typeof(GameRun).Assembly.GetName().Name) return null;
            return LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));
        }
    }

    // Inside a Fresh body: loads the first scene, as the host does.
    protected void Start()
    {
        EngineLoop.LoadFirstScene();
        // One frame, so the first scene's start code has run before the caller goes on.
        EngineLoop.Step();
    }

    // A player past the tutorial starts a new run through the menus (main, shop) up to the god select; the floors
    // come from UnityEngine.Random seeded with seed.
    protected void ToGodSelect(int seed)
    {
        // Seeded before Start, so every floor generated in this run follows the seed.
        UnityEngine.Random.InitState(seed);
        GameData.hasTutorialForceShowed = true; // a player who has been through the tutorial (so in rsk.sav)
        Start();
        EngineLoop.RunFor(20);
        EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
        EngineLoop.RunFor(10);
        EngineLoop.CallMethod("mainPanel", "OnStartBtnClick", null);
        EngineLoop.RunFor(5);
        EngineLoop.CallMethod("UI Root", "OnExitClick", null);
        EngineLoop.RunFor(5);
    }

    // The same run on to floor 1.
    protected void EnterFloor(int seed)
    {
        ToGodSelect(seed);
        EngineLoop.CallMethod("UI Root", "OnExitClick", null);
        EngineLoop.RunFor(5);
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        // IOException is ignored, so a folder still in use does not fail the test.
        if (outer)
            try { Directory.Delete(Environment.GetEnvironmentVariable("RSK_USERDATA"), true); } catch (IOException) { }
    }
}
