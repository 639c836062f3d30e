/*
 * Each test starts the game in a fresh copy through Fresh, advances the engine loop by set amounts
 * of time and checks the current scene; the second test also checks the loaded data and the main
 * menu's shown objects.
 */
using UnityEngine;
using Xunit;

// Boot, logos, cartoon, Enter loads the data and reaches the main menu.
public class BootTests : GameRun
{
    [Fact]
    public void FirstStartPlaysTheLogosThenTheCartoon()
    {
        Fresh(() =>
        {
            Start();
            Assert.Equal("start", EngineLoop.CurrentScene);
            EngineLoop.RunFor(20);
            Assert.Equal("cartoon", EngineLoop.CurrentScene);
        });
    }

    [Fact]
    public void EnterLoadsTheDatabaseAndReachesTheMainMenu()
    {
        Fresh(() =>
        {
            Start();
            EngineLoop.RunFor(20);
            // Enter is sent by calling the handler directly on the GameLogoScene object; the ten
            // seconds that follow must cover the data load before the asserts.
            EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
            EngineLoop.RunFor(10);
            Assert.Equal("main", EngineLoop.CurrentScene);
            Assert.True(AsyncLoader.isLoaded);
            Assert.NotEmpty(GameData.heroBaseList);
            Assert.Contains("versionLabel", EngineLoop.Show());
        });
    }
}
