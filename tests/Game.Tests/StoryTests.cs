using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Events and dialogue, save and resume, purchases.
public class StoryTests : GameRun
{
    void StartToMain()
    {
        Start();
        EngineLoop.RunFor(20);
        EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
        EngineLoop.RunFor(10);
    }

    // A new run on floor 1 (GameRun.EnterFloor): the game's event logic places an event NPC: with seed 1 the soul
    // sanctuary on floor 1; with seed 4 the awakening on floor 2 (floor 1 left at once).

    // Opens cells towards the floor's event NPC (fighting what is met) until its own cell is open.
    static void OpenTheEventCell()
    {
        // First throws if the floor holds no event NPC, so a seed that places none fails here.
        MaskGrid npc = GameData.maskList.First(m => m.bindType == MaskGridBindType.eEventNpc);
        // The loop ends once the NPC's cell is open (its mask inactive). The 40-pass cap stops a
        // floor where it can never be reached from hanging the test.
        for (int i = 0; i < 40 && npc.gameObject.activeSelf; i++)
        {
            // Each pass opens the open, unblocked cell nearest the NPC.
            MaskGrid next = GameData.maskList.Where(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock)
                .OrderBy(m => Vector2.Distance(m.MatrixPos, npc.MatrixPos)).FirstOrDefault();
            if (next == null) { EngineLoop.RunFor(1); continue; }
            EngineLoop.Click(next.name, 0);
            EngineLoop.RunFor(1);
            GameObject tip = EngineLoop.FindForHost("monster_tip(Clone)");
            if (tip != null && tip.activeSelf)
                EngineLoop.CallMethod("monster_tip(Clone)", "OnMonsterTipCloseClick", null);
            // A monster revealed in that cell is fought for up to 20 clicks before moving on.
            Monster monster = GameData.monsterList.Cast<Monster>().FirstOrDefault(x => x.MatrixPos == next.MatrixPos);
            for (int j = 0; j < 20 && monster != null && monster.state != ActorState.eDied; j++)
            {
                EngineLoop.Click(monster.name, 0);
                EngineLoop.RunFor(1);
            }
        }
        EngineLoop.RunFor(3);
    }

    static int Strength { get { return Hero.GetCurHero().GetTotalAttrVal().strength; } }

    static void Answer(int choice)
    {
        // The dialogue handler takes the choice index as a string.
        EngineLoop.CallMethod("Dialogue UI", "OnClick", choice.ToString());
        EngineLoop.RunFor(6);
    }

    static string SavePath { get { return Path.Combine(Application.persistentDataPath, "rsk.sav"); } }

    [Fact]
    public void ProgressSavedInRskSavIsBackAtTheNextStart()
    {
        Fresh(() =>
        {
            StartToMain();
            GameData.userProperty.goldCoins = 250;
            GameData.userProperty.UpdateDataToDb(null, null);
            // SaveCloudData writes rsk.sav; the next Fresh run must read the coins back from it.
            Singleton2Mono<SteamWork>.GetInstance().SaveCloudData();
            Assert.True(File.Exists(SavePath));
        });
        Fresh(() =>
        {
            StartToMain();
            Assert.Equal(250, GameData.userProperty.goldCoins);
        });
    }

    [Fact]
    public void ACorruptOrMissingSaveIsRefusedCleanly()
    {
        Fresh(() =>
        {
            StartToMain();
            // Garbage content: the next start must warn with at_storage_first and still reach the
            // loaded main menu.
            File.WriteAllText(SavePath, "not a save");
        });
        Fresh(() =>
        {
            Start();
            EngineLoop.RunFor(20);
            Assert.Contains(Localization.Get("at_storage_first"), EngineLoop.Show());
            EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
            EngineLoop.RunFor(10);
            Assert.Equal("main", EngineLoop.CurrentScene);
            Assert.True(AsyncLoader.isLoaded);
            // With the file gone, the third start must create a new save and open normally.
            File.Delete(SavePath);
        });
        Fresh(() =>
        {
            StartToMain();
            Assert.Equal("main", EngineLoop.CurrentScene);
            Assert.True(File.Exists(SavePath));
        });
    }

    [Fact]
    public void AnUnpaidPurchaseUnlocksNothingAPaidOneUnlocksTheHero()
    {
        Fresh(() =>
        {
            StartToMain();
            IAPAndGamecenter iap = IAPAndGamecenter.GetInstance();
            List<string> completed = new List<string>();
            iap.onPurchaseComplete += (type, id) => completed.Add(type + " " + id);

            // Without a purchase set, buying fires no completion, unlocks no hero and marks
            // nothing purchased.
            iap.purchaseGood(IAPAndGamecenter.DRUID);
            Assert.Empty(completed);
            Assert.False(HeroAttrClone.GetHeroById(8).isUnlock);
            Assert.False(iap.purchaseInfoMap[IAPAndGamecenter.DRUID].isPurchased);

            // Marking COLLECTOR as bought makes the same call complete with type eHeroIAP and
            // unlock hero 14.
            UM_InAppPurchaseManager.SetPurchasedForTests(IAPAndGamecenter.COLLECTOR);
            iap.purchaseGood(IAPAndGamecenter.COLLECTOR);
            Assert.Equal(new[] { "eHeroIAP " + IAPAndGamecenter.COLLECTOR }, completed);
            Assert.True(HeroAttrClone.GetHeroById(14).isUnlock);
        });
    }

    // A run goes down floor by floor (as the exit portal leads); from floor 5 the unpaid game shows the
    // purchase panel once, and again when the run is left and continued; the billing stand-in answers unpaid until
    // a test sets the purchase.
    [Fact]
    public void ThePaywallShowsOnceFromFloorFiveAndOnlyAPaidBuyPassesIt()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            // Floors 2 to 4 must not show the panel.
            for (int floor = 2; floor <= 4; floor++)
            {
                DiabloScene.GotoLevel(floor);
                EngineLoop.RunFor(5);
            }
            Assert.DoesNotContain("purchase(Clone)", EngineLoop.Show());
            DiabloScene.GotoLevel(5);
            EngineLoop.RunFor(5);
            Assert.Equal("diablo", EngineLoop.CurrentScene);
            Assert.Equal(5, GameData.GetCurrentLevel());
            Assert.Contains("purchase(Clone)", EngineLoop.Show());
            // The purchase panel must be the only tooltip panel open.
            Assert.Single(CommonTooltipPanelBase.list);

            // An unpaid buy changes neither flag and leaves the panel up.
            EngineLoop.CallMethod("purchase(Clone)", "OnBuyClick", null);
            EngineLoop.RunFor(1);
            Assert.False(GoogleIAPManager.isPurchase);
            Assert.Equal(0, PlayerPrefs.GetInt("ff_ispurchase"));
            Assert.Contains("purchase(Clone)", EngineLoop.Show());

            // Leaving and continuing on floor 5 must show the panel again.
            EngineLoop.Click("settingBtn", 0);
            EngineLoop.CallMethod("setting(Clone)", "OnMainMenuClick", null);
            EngineLoop.RunFor(5);
            EngineLoop.CallMethod("mainPanel", "OnContinueClick", null);
            EngineLoop.RunFor(10);
            Assert.Equal(5, GameData.GetCurrentLevel());
            Assert.Contains("purchase(Clone)", EngineLoop.Show());

            UM_InAppPurchaseManager.SetPurchasedForTests(CommonToolTipPurchase.FULLVERSION);
            EngineLoop.CallMethod("purchase(Clone)", "OnBuyClick", null);
            EngineLoop.RunFor(1);
            Assert.True(GoogleIAPManager.isPurchase);
            // The panel closes one step after the purchase flag is set.
            EngineLoop.RunFor(1);
            Assert.DoesNotContain("purchase(Clone)", EngineLoop.Show());
        });
    }

    // The event NPC the floor holds starts its conversation when its cell is opened; the answer's result
    // (strength +2) applies, the conversation ends and the dispatcher is free for the next event.
    [Fact]
    public void AnEventNpcOnAFloorPlaysItsConversationAndItsAnswerApplies()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            int strength = Strength;
            OpenTheEventCell();
            Assert.Contains("A sanctuary of souls offers its blessing.", EngineLoop.Show());
            Answer(1);
            Assert.Equal(strength + 2, Strength);
            Assert.False(EngineLoop.FindForHost("Dialogue Panel").activeSelf);
            // The sanctuary event is gone from the list, so the dispatcher holds no finished
            // event.
            Assert.DoesNotContain(GameData.eventManagerList, e => e.type == QuestEventType.eSoulSanctuary);
        });
    }

    // An event on the next floor (the awakening), under the dispatcher that floor starts anew: its coins come once.
    [Fact]
    public void AnEventResultAppliesOnce()
    {
        Fresh(() =>
        {
            // Seed 4 puts the awakening on floor 2, so floor 1 is left at once.
            EnterFloor(4);
            DiabloScene.GotoLevel(2); // as the exit portal does
            EngineLoop.RunFor(5);
            OpenTheEventCell();
            Assert.Contains("A wounded adventurer wakes", EngineLoop.Show());
            int coins = GameData.userProperty.goldCoins;
            Answer(1);
            // The extra wait gives a second payout time to happen before the coins are counted.
            EngineLoop.RunFor(5);
            Assert.Equal(coins + 50, GameData.userProperty.goldCoins);
        });
    }

    // The in-game settings' Main Menu stashes the run (PlayerPrefs and rsk.sav); after a restart the main
    // menu offers Continue, which brings back the floor, the hero as he was (his damage buff too: a safe exit) and the
    // events already met.
    [Fact]
    public void ARunSavedFromTheSettingsContinuesAfterARestart()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            OpenTheEventCell();
            Answer(1);
            // Set directly; only the save path decides whether it comes back.
            Hero.GetCurHero().dmgAllBuff = 3; // a blessing of attack (an event's eBlessOfAtk)
            EngineLoop.Click("settingBtn", 0);
            EngineLoop.CallMethod("setting(Clone)", "OnMainMenuClick", null);
            EngineLoop.RunFor(5);
            Assert.Equal("main", EngineLoop.CurrentScene);
        });
        Fresh(() =>
        {
            StartToMain();
            Assert.True(EngineLoop.FindForHost("continueBtnObj").activeSelf);
            EngineLoop.CallMethod("mainPanel", "OnContinueClick", null);
            EngineLoop.RunFor(10);
            Assert.Equal("diablo", EngineLoop.CurrentScene);
            Assert.Equal(1, GameData.GetCurrentLevel());
            // 7 is the starting strength plus the sanctuary's 2.
            Assert.Equal(7, Strength);
            Assert.Equal(3, Hero.GetCurHero().dmgAllBuff);
            Assert.DoesNotContain(GameData.eventManagerList, e => e.type == QuestEventType.eSoulSanctuary);
            // The awakening has not been met yet and must still be pending after the restore.
            Assert.Contains(GameData.eventManagerList, e => e.type == QuestEventType.eAwaken);
        });
    }

    // Quitting the program in the middle of a run (the host's quit) stashes it as it is then.
    [Fact]
    public void QuittingTheProgramInARunKeepsItForContinue()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            OpenTheEventCell();
            Answer(1);
            // Takes the host's quit path, so the run is stashed without going through the
            // settings.
            EngineLoop.Quit();
        });
        Fresh(() =>
        {
            StartToMain();
            EngineLoop.CallMethod("mainPanel", "OnContinueClick", null);
            EngineLoop.RunFor(10);
            Assert.Equal("diablo", EngineLoop.CurrentScene);
            Assert.Equal(7, Strength);
        });
    }
}
