/*
 * Drives the game's menus as a player would: handlers are called by object path and method name
 * through EngineLoop, and the loop is run after each one so the handler's effects settle before
 * the asserts read GameData, PlayerPrefs or UI state. Every test starts with EnterMainMenu, so
 * steps begin on the main panel. Tests named for a restart use two Fresh blocks: the first changes
 * and stores state, and the second boots again and reads it back. Screens are reached in order
 * (main panel, shop, god select, floor), so a step only works after the one before it.
 */
using UnityEngine;
using Xunit;

// Main menu, tutorial, pre-run shop, god select, through the game's own handlers.
public class MenuTests : GameRun
{
    /// <summary>
    /// Boots the game, runs the loop for 20, passes the logo scene through its OnEnterClick, then
    /// runs 10 more so the main menu is loaded.
    /// </summary>
    void EnterMainMenu()
    {
        Start();
        EngineLoop.RunFor(20);
        EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
        EngineLoop.RunFor(10);
    }

    /// <summary>
    /// The third argument in the tests is this wait, not an argument for the handler, which always
    /// gets null; for example Call("UI Root", "OnSelectHero", 0) calls the handler and does not run
    /// the loop afterwards.
    /// </summary>
    void Call(string path, string method, float wait = 5)
    {
        EngineLoop.CallMethod(path, method, null);
        EngineLoop.RunFor(wait);
    }

    /// <summary>
    /// The button number goes straight to EngineLoop.Click, and 2 is run afterwards so each
    /// tutorial step can react before the next one.
    /// </summary>
    void ClickStep(string path, int button)
    {
        EngineLoop.Click(path, button);
        EngineLoop.RunFor(2);
    }

    /// <summary>
    /// Saving through UpdateDataToDb lets the shop handlers and any later Fresh block see the new
    /// balance, not just the in-memory field.
    /// </summary>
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
            // No wait follows this click, so the two asserts show that choosing the difficulty
            // writes eHell to PlayerPrefs and GameData at once.
            EngineLoop.Click("hardSelectObj/hard", 0);
            Assert.Equal((int)SceneMode.eHell, PlayerPrefs.GetInt("SceneMode"));
            Assert.Equal(SceneMode.eHell, GameData.sceneMode);
            // Leaving god select starts the run, which is why floor 1 is current right after.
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
            // 6500 coins fall to 500 after the purchase, so hero_2 costs 6000; the 5999 test below
            // finds its buy button disabled.
            SetCoins(6500);
            Call("mainPanel", "OnDropModeBtnClick");
            Call("UI Root", "OnSelectHero", 0);
            // In the shop list, hero_2 is hero id 7 (checked in the second block), hero_1 is id 6
            // and hero_3 is id 8.
            EngineLoop.Click("heroParent/hero_2", 0);
            Assert.True(EngineLoop.FindForHost("heroPanel/buyBtnObj").GetComponent<UIButton>().isEnabled);
            Call("heroPanel", "OnBuyHeroBtnClick", 0);
            Call("heroPanel", "OnSelectClick");
        });
        // A second boot shows that the coin spend, the active hero and the unlock were all stored.
        Fresh(() =>
        {
            EnterMainMenu();
            Assert.Equal(500, GameData.userProperty.goldCoins);
            Assert.Equal(7, HeroDatabase.GetActiveHeroId(GameData.jalravikId));
            Assert.True(HeroAttrClone.GetHeroById(7).isUnlock);
        });
    }

    // The hero selected in the shop is the one on floor 1, with its own life, attack and avatar.
    [Fact]
    public void TheWitchSelectedInTheShopReachesFloorOneWithHerOwnStats()
    {
        Fresh(() =>
        {
            EnterMainMenu();
            Call("mainPanel", "OnDropModeBtnClick");
            Call("UI Root", "OnSelectHero", 0);
            EngineLoop.Click("heroParent/hero_1", 0);
            Call("heroPanel", "OnSelectClick");
            // The first exit leads from the shop to god select, and the second starts floor 1, as
            // in the first test.
            Call("UI Root", "OnExitClick");
            Call("UI Root", "OnExitClick");
            Hero hero = Hero.GetCurHero();
            Assert.Equal(6, hero.id);
            Assert.True(hero.IsAlive());
            Assert.Equal("24", hero.hpLabel.text);
            // The expected attack comes from the hero's own CalculateAtk rather than a literal, so
            // the assert follows the stat formula and only checks that the label shows it.
            Assert.Equal(hero.CalculateAtk(EquipSlot.eMainHand, true).ToString(), hero.attackLabel.text);
            Assert.Equal("avatar_witch", hero.avatarSprite.spriteName);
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
            // Picking the paid hero 8 without buying it leaves it locked, and its start button
            // stays disabled, so a locked hero cannot start a run.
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
            // The price is read before believing, so 250 - cost holds whatever the god costs.
            int cost = GodAttribute.GetByType(GodType.eGodOfRock).GetOutSatiGold();
            Call("god_belive(Clone)", "OnBelieveBtnClick", 1);
            Assert.Equal(250 - cost, GameData.userProperty.goldCoins);
            Assert.Equal(GodType.eGodOfRock, GodAttribute.curGod.type);
            // Clicking the god again after believing neither changes the god nor charges a second
            // time.
            Call("UI Root", "OnContractGodClick", 0);
            Assert.Equal(GodType.eGodOfRock, GodAttribute.curGod.type);
            Assert.Equal(250 - cost, GameData.userProperty.goldCoins);
        });
    }

    [Fact]
    public void SettingsAreKeptAfterARestart()
    {
        Fresh(() =>
        {
            EnterMainMenu();
            Call("mainPanel", "OnSettingBtnClick");
            // The slider is set first so that OnMusicChange has 0.3 to store; the two string
            // arguments below are enum member names passed to the handlers.
            EngineLoop.FindForHost("setting(Clone)/musicSlider").GetComponent<UISlider>().value = 0.3f;
            Call("setting(Clone)", "OnMusicChange");
            EngineLoop.CallMethod("setting(Clone)", "OnControlTypeClick", "eMouseKeyboard");
            EngineLoop.CallMethod("setting(Clone)", "OnLanguageClick", "eGer");
            EngineLoop.RunFor(15);
            Assert.Equal("main", EngineLoop.CurrentScene);
        });
        Fresh(() =>
        {
            EnterMainMenu();
            Assert.Equal(0.3f, GameData.GetMusicVolume(false));
            Assert.Equal(UIControlType.eMouseKeyboard, GameData.GetUIControlType());
            Assert.Equal("ger", Localization.language);
            Call("mainPanel", "OnSettingBtnClick");
            Assert.Equal(0.3f, EngineLoop.FindForHost("setting(Clone)/musicSlider").GetComponent<UISlider>().value);
        });
    }

    [Fact]
    public void StartingPropsChosenAreKeptAfterARestart()
    {
        Fresh(() =>
        {
            EnterMainMenu();
            // The second block asserts that the chosen prop ends up as the only starting prop and
            // in select0, so prop_0 is the lucky coin.
            EngineLoop.Click("propPanel/table/prop_0", 0);
            EngineLoop.Click("propPanel/select1", 0);
            Call("propPanel", "OnSwitchClick");
            Call("propPanel", "SaveProp");
        });
        Fresh(() =>
        {
            EnterMainMenu();
            Assert.Equal(new[] { PropType.eLuckyCoin }, GameData.GetInitialPropConfig());
            Assert.Equal(PropType.eLuckyCoin, EngineLoop.FindForHost("propPanel/select0").GetComponent<MainScenePropSelectButton>().Attr.type);
        });
    }

    [Fact]
    public void ARuneWordUsedThroughItsHintSpendsItsRuneStoneAndOneForMoneyStaysUnpaid()
    {
        Fresh(() =>
        {
            EnterMainMenu();
            UserStarsAttribute stone = UserStarsAttribute.GetStarAttrByType(GameData.starList, SceneStarType.eSilver, SceneStarSubType.eTypeI);
            stone.starNums = 1;
            stone.UpdateData();
            ConquerManager.UnlockByType(ConquerType.eLucky);
            Call("mainPanel", "OnDropModeBtnClick");
            Call("UI Root", "OnEquipShopClick");
            Assert.False(EngineLoop.FindForHost("runewords(Clone)/item3").activeSelf);   // two for buy, the unlocked one, no fourth
            EngineLoop.Click("runewords(Clone)/item0", 0);
            // Buying item0 does not unlock eRunestoneBoost, since no coins were set.
            Call("item0", "OnBuyBtnClick");
            Assert.False(GameData.conquerBaseMap[ConquerType.eRunestoneBoost].isUnlock);
            // item2 is the unlocked rune word; confirming its hint selects eLucky, closes the
            // panel and spends the stone, 1 to 0.
            Call("item2", "OnBtnClick");
            Assert.Contains("hint(Clone)", EngineLoop.Show());
            Call("hint(Clone)/confirmBtn", "OnHintOkClick");
            Assert.Equal(ConquerType.eLucky, GameData.selectedConquer);
            Assert.DoesNotContain("runewords(Clone)", EngineLoop.Show());
            Assert.Equal(0, UserStarsAttribute.GetStarAttrByType(GameData.starList, SceneStarType.eSilver, SceneStarSubType.eTypeI).starNums);
        });
    }

    [Fact]
    public void ACarryOverLevelCostsItsCoinsAndIsRefusedWithoutThem()
    {
        Fresh(() =>
        {
            EnterMainMenu();
            // With 150 coins, only the first of the two upgrades goes through: 150 - 100 = 50,
            // level 1, one extra HP. The 50 left is too little for the next level, so the button
            // is disabled.
            SetCoins(150);
            Call("mainPanel", "OnDropModeBtnClick");
            Call("UI Root", "OnCarryOverClick");
            Call("box_00", "OnUpgradBtnClick");
            Call("box_00", "OnUpgradBtnClick");
            Assert.Equal(50, GameData.userProperty.goldCoins);
            Assert.Equal(1, CarryOverAttribute.GetCarryOverList()[0].curLevel);
            Assert.Equal(1, GameData.extraHp);
            Assert.False(EngineLoop.FindForHost("box_00/upgradeBtn").GetComponent<UIButton>().isEnabled);
        });
    }

    [Fact]
    public void AFirstNewGameWalksTheTutorialStepByStepToFloorOneAndTheRunCanBeContinued()
    {
        Fresh(() =>
        {
            // Seed 1 fixes the random rolls, so the tutorial's monsters and fight results repeat
            // on each run.
            UnityEngine.Random.InitState(1);
            EnterMainMenu();
            // The wait of 8 lets the tutorial scene load.
            Call("mainPanel", "OnStartBtnClick", 8);
            Assert.Equal("diablo_tutorial", EngineLoop.CurrentScene);
            Assert.Equal((int)HeroType.eMan, Hero.GetCurHero().id);
            TutorialTip tip = TutorialTip.GetInstance();
            Assert.Equal("Welcome to the dungeon. Click Next to begin.", tip.detailLabel.text);
            ClickStep("step_0", 0);
            ClickStep("step_1", 0);
            Assert.True(tip.firstMonster.gameObject.activeSelf);
            ClickStep("step_2", 1);
            Call("monster_tip(Clone)", "OnMonsterTipCloseClick", 1);
            ClickStep("step_3", 1);
            Call("skill_tips(Clone)", "OnEscapeClick", 1);
            Assert.Equal(4, tip.TutorialStepIndex);
            ClickStep("step_4", 0);
            ClickStep("monster_14", 0);
            Assert.Equal(5, Hero.GetCurHero().Mp);
            Call("tutorialTip", "OnNextBtnClick", 1);
            ClickStep("step_5", 0);
            // This accepts either a wounded first monster (under 8 HP) or a dead one.
            Assert.True(tip.firstMonster.Hp < 8 || tip.firstMonster.state == ActorState.eDied);
            ClickStep("step_6", 1);
            Call("prop_tips(Clone)", "OnEscapeClick", 1);
            ClickStep("step_7", 0);
            Assert.False(PropUIManager.GetPropSlotAtIndex(0).activeSelf);
            Call("tutorialTip", "OnNextBtnClick", 1);
            Assert.Equal(8, tip.TutorialStepIndex);
            ClickStep("step_8", 0);
            // The last step leads to the dungeon scene, which needs the extra 10 to load.
            EngineLoop.RunFor(10);
            Assert.Equal("diablo", EngineLoop.CurrentScene);
            Assert.True(GameData.hasTutorialForceShowed);
            // Opening the in-run settings and choosing Main Menu stores the run, so Continue
            // appears and brings back floor 1.
            CommonTooltip.Instance.ShowSetting(true, true);
            Call("setting(Clone)", "OnMainMenuClick", 10);
            Assert.True(EngineLoop.FindForHost("mainPanel/continueBtnObj").activeSelf);
            Call("mainPanel", "OnContinueClick", 10);
            Assert.Equal("diablo", EngineLoop.CurrentScene);
            Assert.Equal(1, GameData.GetCurrentLevel());
        });
    }
}
