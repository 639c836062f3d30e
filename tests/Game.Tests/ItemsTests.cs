/*
 * Tests that each start a fresh run on floor 1, give the hero items through treasure boxes, rune
 * stones and coins, and then drive the backpack, equip shop and rune furnace panels. They do this
 * by clicking named UI objects and calling their handler methods. After each step they check the
 * hero's slots, coin counts and saved database rows. EnterFloor sets the shared hero field, which
 * TakeBox and the tests then use, so it must run first in every test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Equipment and backpack, dungeon NPCs, rune stones on floor 1 entered through the menus.
public class ItemsTests : GameRun
{
    /// <summary>
    /// Set by EnterFloor; stays null until then, so TakeBox would throw if called first.
    /// </summary>
    Hero hero;

    void EnterFloor()
    {
        EnterFloor(1);
        hero = Hero.GetCurHero();
    }

    /// <summary>
    /// The box gets the DeepClone result, not the GameData.equipBaseMap entry itself.
    /// </summary>
    static EquipAttribute Base(int id) { return (EquipAttribute)GameData.equipBaseMap[id].DeepClone(); }

    /// <summary>
    /// Fails the test at once if the hero refuses the box, so later asserts never run against an
    /// unchanged inventory.
    /// </summary>
    void TakeBox(params int[] equipIds)
    {
        TreasureBoxAttr box = new TreasureBoxAttr();
        foreach (int id in equipIds) box.equipList.Add(Base(id));
        Assert.True(hero.PickUpTreasureBox(box));
    }

    /// <summary>
    /// Reads the stored row for GameData.jalravikId, unlike GameData.userProperty, so comparing the
    /// two checks that a purchase was saved.
    /// </summary>
    static int SavedCoins()
    {
        return UserPropertyAttribute.GetUserProperty(GameData.jalravikId).goldCoins;
    }

    [Fact]
    public void BoxEquipmentIsWornSwappedAndThrown()
    {
        Fresh(() =>
        {
            EnterFloor();
            // Taken before the helmet is worn so the increase from the helmet can be checked.
            int def = hero.EquipEnhanceAttr.maxDEF;
            TakeBox(5, 1);   // a helmet for the empty head, a second sword to the bag
            Assert.Equal(5, hero.equipList[(int)EquipSlot.eHead].id);
            Assert.True(hero.EquipEnhanceAttr.maxDEF > def);
            Assert.Equal(1, hero.itemList[0].id);

            EngineLoop.Click("bag", 0);
            // The backup set has an empty main hand, so the sword from the bag can be put on
            // there.
            EngineLoop.CallMethod("back_pack_new(Clone)/switchBtn2", "OnSwitchTo2Click", null);
            Assert.True(hero.isUsingBackupEquip);
            Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
            EngineLoop.Click("bag0/itemSlot00", 0);
            Assert.Contains("firstName \"Sword\"", EngineLoop.Show());
            EngineLoop.CallMethod("equipTip", "OnEquipButtonClick", null);
            Assert.Equal(1, hero.equipList[(int)EquipSlot.eMainHand].id);
            Assert.Null(hero.itemList[0]);
            UserHeroEquipAttribute row = UserHeroEquipAttribute.GetDataById(hero.equipList[(int)EquipSlot.eMainHand].userEquipId);
            Assert.Equal(1, row.equipId);   // the database holds the hero's equipment as he wears it
            Assert.True(row.isEquiped);
            Assert.Equal(EquipSlot.eMainHand, row.equipSlot);

            EngineLoop.Click("bag", 0);
            TakeBox(6);      // a second coat to the bag, thrown away
            // Kept before throwing, because the bag slot is null afterwards and the id is needed
            // to check that the database row was removed.
            int thrown = hero.itemList[0].userEquipId;
            EngineLoop.Click("bag", 0);
            EngineLoop.Click("bag0/itemSlot00", 0);
            EngineLoop.CallMethod("equipTip", "OnThrowEquipClick", null);
            Assert.Null(hero.itemList[0]);
            Assert.Null(UserHeroEquipAttribute.GetDataById(thrown));
        });
    }

    [Fact]
    public void EquipmentAboveTheHerosLevelIsNotWorn()
    {
        Fresh(() =>
        {
            EnterFloor();
            TakeBox(12);     // the rare sword needs level 3
            Assert.Equal(12, hero.itemList[0].id);
            EngineLoop.Click("bag", 0);
            EngineLoop.CallMethod("back_pack_new(Clone)/switchBtn2", "OnSwitchTo2Click", null);
            EngineLoop.Click("bag0/itemSlot00", 0);
            EngineLoop.CallMethod("equipTip", "OnEquipButtonClick", null);
            // After the refused equip, the sword is still in bag slot 0 and the main hand stays
            // empty.
            Assert.Equal(12, hero.itemList[0].id);
            Assert.Null(hero.equipList[(int)EquipSlot.eMainHand]);
        });
    }

    [Fact]
    public void EquipShopSellsAndRefusesABuyWithoutCoins()
    {
        Fresh(() =>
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
            // The shop slot is selected directly on the panel object rather than by a click.
            shop.Selected = shop.equipSlotList[0];
            // With no coins, the buy is refused: the bag stays empty and the shop slot keeps its
            // item.
            GameData.userProperty.goldCoins = 0;
            EngineLoop.CallMethod("equip_shop_panel(Clone)", "OnBuyEquipClick", null);
            Assert.DoesNotContain(hero.itemList, e => e != null);
            Assert.NotNull(shop.equipSlotList[0].attr);

            GameData.userProperty.goldCoins = 1000;
            shop.Selected = shop.equipSlotList[0];
            // 1000 coins are enough, and afterwards the in-memory coins must equal the stored
            // value.
            EngineLoop.CallMethod("equip_shop_panel(Clone)", "OnBuyEquipClick", null);
            Assert.NotNull(hero.itemList[0]);
            Assert.True(GameData.userProperty.goldCoins < 1000);
            Assert.Equal(GameData.userProperty.goldCoins, SavedCoins());
        });
    }

    [Fact]
    public void RuneFurnaceNeedsThreeStonesOfOneTier()
    {
        Fresh(() =>
        {
            EnterFloor();
            hero.PickUpRuneStone(SceneStarType.eCopper, SceneStarSubType.eTypeI, 2);
            hero.PickUpRuneStone(SceneStarType.eSilver, SceneStarSubType.eTypeI, 1);
            hero.PickUpCoin(500, false);
            BackpackInit.Instance.Show(BackpackType.eFurnaceRuneStone);
            EngineLoop.Step();
            EngineLoop.Click("stones/CopperI", 1);
            EngineLoop.Click("stones/CopperI", 1);
            // Two copper stones are refused, so the copper count stays 2; adding a silver stone at
            // 130 makes three of mixed tiers and is refused too.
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
            // All three coppers are consumed, silver rises from 1 to 2, and coins fall from 500 to
            // 400, so this merge cost 100.
            Assert.Equal(0, UserStarsAttribute.GetStarAttrByType(GameData.starList, SceneStarType.eCopper, SceneStarSubType.eTypeI).starNums);
            Assert.Equal(2, GameData.starList.FindAll(s => s.mainType == SceneStarType.eSilver).Aggregate(0, (n, s) => n + s.starNums));
            Assert.Equal(400, GameData.userProperty.goldCoins);
        });
    }
}
