using System.Linq;
using UnityEngine;
using Xunit;

// Equipment and backpack, dungeon NPCs, rune stones (JOBS.md 11, 12, 19).
// Run one at a time with a floor's hero (battle_page_new with Hero and HeadUI) they pass; they wait for the floor in
// main and for GameRun to clear the game's statics between starts (a second start in one process skips the data load).
public class ItemsTests : GameRun
{
    const string Wait = "waits for the floor's hero (wt-dungeon) and a per-start reset of the game's statics";

    Hero hero;

    // The data loaded as the game logo's Enter loads it; then a new run's floor with its hero.
    void EnterFloor()
    {
        DbManagerEx.CloseDBConnection();   // a new process: no connection or path left from an earlier test
        DbManagerEx.SetDBPathWithoutPrefix(null);
        Start();
        EngineLoop.RunFor(20);
        EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
        EngineLoop.RunFor(10);
        GameData.isNewGame = true;
        System.Type.GetType("HelpBehavior, Assembly-CSharp").GetMethod("InitSideBar").Invoke(null, null);
        EngineLoop.RunFor(1);
        hero = Hero.GetCurHero();
    }

    static EquipAttribute Base(int id) { return (EquipAttribute)GameData.equipBaseMap[id].DeepClone(); }

    void TakeBox(params int[] equipIds)
    {
        TreasureBoxAttr box = new TreasureBoxAttr();
        foreach (int id in equipIds) box.equipList.Add(Base(id));
        Assert.True(hero.PickUpTreasureBox(box));
    }

    static int SavedCoins()
    {
        return UserPropertyAttribute.GetUserProperty(GameData.jalravikId).goldCoins;
    }

    [Fact(Skip = Wait)]
    public void BoxEquipmentIsWornSwappedAndThrown()
    {
        EnterFloor();
        int def = hero.EquipEnhanceAttr.maxDEF;
        TakeBox(5, 1);   // a helmet for the empty head, a second sword to the bag
        Assert.Equal(5, hero.equipList[(int)EquipSlot.eHead].id);
        Assert.True(hero.EquipEnhanceAttr.maxDEF > def);
        Assert.Equal(1, hero.itemList[0].id);

        EngineLoop.CallMethod("hero", "OnBagButtonClick", null);
        EngineLoop.CallMethod("back_pack_new(Clone)/switchBtn2", "OnSwitchTo2Click", null);
        Assert.True(hero.isUsingBackupEquip);
        Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
        EngineLoop.Click("bag0/itemSlot00", 0);
        Assert.Contains("firstName \"Sword\"", EngineLoop.Show());
        EngineLoop.CallMethod("equipTip", "OnEquipButtonClick", null);
        Assert.Equal(1, hero.equipList[(int)EquipSlot.eMainHand].id);
        Assert.Null(hero.itemList[0]);

        TakeBox(6);      // a second coat to the bag, thrown away
        EngineLoop.Click("bag0/itemSlot00", 0);
        EngineLoop.CallMethod("equipTip", "OnThrowEquipClick", null);
        Assert.Null(hero.itemList[0]);
    }

    [Fact(Skip = Wait)]
    public void EquipmentAboveTheHerosLevelIsNotWorn()
    {
        EnterFloor();
        TakeBox(12);     // the rare sword needs level 3
        Assert.Equal(12, hero.itemList[0].id);
        EngineLoop.CallMethod("hero", "OnBagButtonClick", null);
        EngineLoop.CallMethod("back_pack_new(Clone)/switchBtn2", "OnSwitchTo2Click", null);
        EngineLoop.Click("bag0/itemSlot00", 0);
        EngineLoop.CallMethod("equipTip", "OnEquipButtonClick", null);
        Assert.Equal(12, hero.itemList[0].id);
        Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
    }

    [Fact(Skip = Wait)]
    public void EquipShopSellsAndRefusesABuyWithoutCoins()
    {
        EnterFloor();
        TakeBox(6);      // a second coat to the bag
        BackpackInit.Instance.Show(BackpackType.eEquipShop);
        EngineLoop.Step();
        EngineLoop.Click("bag0/itemSlot00", 1);   // sold
        Assert.Null(hero.itemList[0]);
        int coins = GameData.userProperty.goldCoins;
        Assert.True(coins > 0);

        BackpackEquipShopPanel shop = RSKPanel.GetPanel<BackpackEquipShopPanel>(BackpackInit.equipShopPanel);
        shop.Selected = shop.equipSlotList[0];
        GameData.userProperty.goldCoins = 0;
        EngineLoop.CallMethod("equip_shop_panel(Clone)", "OnBuyEquipClick", null);
        Assert.DoesNotContain(hero.itemList, e => e != null);
        Assert.NotNull(shop.equipSlotList[0].attr);

        GameData.userProperty.goldCoins = 1000;
        shop.Selected = shop.equipSlotList[0];
        EngineLoop.CallMethod("equip_shop_panel(Clone)", "OnBuyEquipClick", null);
        Assert.NotNull(hero.itemList[0]);
        Assert.True(GameData.userProperty.goldCoins < 1000);
        Assert.Equal(GameData.userProperty.goldCoins, SavedCoins());
    }

    [Fact(Skip = Wait)]
    public void RuneFurnaceNeedsThreeStonesOfOneTier()
    {
        EnterFloor();
        hero.PickUpRuneStone(SceneStarType.eCopper, SceneStarSubType.eTypeI, 2);
        hero.PickUpRuneStone(SceneStarType.eSilver, SceneStarSubType.eTypeI, 1);
        hero.PickUpCoin(500, false);
        BackpackInit.Instance.Show(BackpackType.eFurnaceRuneStone);
        EngineLoop.Step();
        EngineLoop.Click("stones/CopperI", 1);
        EngineLoop.Click("stones/CopperI", 1);
        EngineLoop.CallMethod("runestone_meger_panel(Clone)", "OnFuranceNewRuneButtonClick", null);
        Assert.Equal(2, UserStarsAttribute.GetStarAttrByType(GameData.starList, SceneStarType.eCopper, SceneStarSubType.eTypeI).starNums);
        EngineLoop.Click("stones/SilverI", 1);
        EngineLoop.CallMethod("runestone_meger_panel(Clone)", "OnFuranceNewRuneButtonClick", null);
        Assert.Equal(2, UserStarsAttribute.GetStarAttrByType(GameData.starList, SceneStarType.eCopper, SceneStarSubType.eTypeI).starNums);

        hero.PickUpRuneStone(SceneStarType.eCopper, SceneStarSubType.eTypeI, 1);
        BackpackInit.Instance.Close();
        BackpackInit.Instance.Show(BackpackType.eFurnaceRuneStone);
        EngineLoop.Click("stones/CopperI", 1);
        EngineLoop.Click("stones/CopperI", 1);
        EngineLoop.Click("stones/CopperI", 1);
        EngineLoop.CallMethod("runestone_meger_panel(Clone)", "OnFuranceNewRuneButtonClick", null);
        Assert.Equal(0, UserStarsAttribute.GetStarAttrByType(GameData.starList, SceneStarType.eCopper, SceneStarSubType.eTypeI).starNums);
        Assert.Equal(2, GameData.starList.FindAll(s => s.mainType == SceneStarType.eSilver).Aggregate(0, (n, s) => n + s.starNums));
        Assert.Equal(400, GameData.userProperty.goldCoins);
    }
}
