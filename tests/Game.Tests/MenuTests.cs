using UnityEngine;
using Xunit;

// Jobs 3-6: main menu, tutorial, pre-run shop, god select, through the game's own handlers.
public class MenuTests : GameRun
{
    void EnterMainMenu()
    {
        Start();
        EngineLoop.RunFor(20);
        EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
        EngineLoop.RunFor(10);
    }

    void Call(string path, string method, float wait = 5)
    {
        EngineLoop.CallMethod(path, method, null);
        EngineLoop.RunFor(wait);
    }

    void SetCoins(int coins)
    {
        GameData.userProperty.goldCoins = coins;
        GameData.userProperty.UpdateDataToDb();
    }

    [Fact]
    public void ShopThenGodSelectThenDifficultyEntersFloorOne()
    {
        Fresh(() =>
        {
            EnterMainMenu();
            Call("mainPanel", "OnDropModeBtnClick");
            Assert.Equal("diablo_shop", EngineLoop.CurrentScene);
            Call("UI Root", "OnExitClick");
            Assert.Equal("diablo_god", EngineLoop.CurrentScene);
            EngineLoop.Click("hardSelectObj/hard", 0);
            Assert.Equal((int)SceneMode.eHell, PlayerPrefs.GetInt("SceneMode"));
            Assert.Equal(SceneMode.eHell, GameData.sceneMode);
            Call("UI Root", "OnExitClick");
            Assert.Equal(1, GameData.GetCurrentLevel());
        });
    }

    [Fact]
    public void AHeroBoughtWithCoinsIsKeptAfterARestart()
    {
        Fresh(() =>
        {
            EnterMainMenu();
            SetCoins(6500);
            Call("mainPanel", "OnDropModeBtnClick");
            Call("UI Root", "OnSelectHero", 0);
            EngineLoop.Click("heroParent/hero_2", 0);
            Assert.True(EngineLoop.FindForHost("heroPanel/buyBtnObj").GetComponent<UIButton>().isEnabled);
            Call("heroPanel", "OnBuyHeroBtnClick", 0);
            Call("heroPanel", "OnSelectClick");
        });
        Fresh(() =>
        {
            EnterMainMenu();
            Assert.Equal(500, GameData.userProperty.goldCoins);
            Assert.Equal(7, HeroDatabase.GetActiveHeroId(GameData.jalravikId));
            Assert.True(HeroAttrClone.GetHeroById(7).isUnlock);
        });
    }

    [Fact]
    public void TooFewCoinsLeaveTheHeroBuyButtonDisabledAndThePaidHeroLocked()
    {
        Fresh(() =>
        {
            EnterMainMenu();
            SetCoins(5999);
            Call("mainPanel", "OnDropModeBtnClick");
            Call("UI Root", "OnSelectHero", 0);
            EngineLoop.Click("heroParent/hero_2", 0);
            Assert.False(EngineLoop.FindForHost("heroPanel/buyBtnObj").GetComponent<UIButton>().isEnabled);
            EngineLoop.Click("heroParent/hero_3", 0);
            Assert.False(HeroAttrClone.GetHeroById(8).isUnlock);
            Assert.False(EngineLoop.FindForHost("heroPanel/startButton").GetComponent<UIButton>().isEnabled);
        });
    }

    [Fact]
    public void BelievingAGodPaysItsCostOnceAndGivesItsBuffs()
    {
        Fresh(() =>
        {
            EnterMainMenu();
            SetCoins(250);
            Call("mainPanel", "OnDropModeBtnClick");
            Call("UI Root", "OnExitClick");
            Call("UI Root", "OnRockGodClick", 0);
            int cost = GodAttribute.GetByType(GodType.eGodOfRock).GetOutSatiGold();
            Call("god_belive(Clone)", "OnBelieveBtnClick", 1);
            Assert.Equal(250 - cost, GameData.userProperty.goldCoins);
            Assert.Equal(GodType.eGodOfRock, GodAttribute.curGod.type);
            Call("UI Root", "OnContractGodClick", 0);
            Assert.Equal(GodType.eGodOfRock, GodAttribute.curGod.type);
            Assert.Equal(250 - cost, GameData.userProperty.goldCoins);
        });
    }
}
