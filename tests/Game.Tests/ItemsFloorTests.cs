using System.Linq;
using UnityEngine;
using Xunit;

// Dungeon NPCs, gods and sub-scenes on floor 1, placed by the game's own generation for a fixed seed.
public class ItemsFloorTests : GameRun
{
    // god: a god worshipped in the god select scene before the floor (the coins it costs as an earlier run leaves them).
    void EnterFloor(int seed, string god)
    {
        ToGodSelect(seed);
        if (god != null)
        {
            // 200 coins pay for the worship: 200 - (100 + 200 / 10) leaves 80.
            GameData.userProperty.goldCoins = 200;
            EngineLoop.CallMethod("UI Root", "On" + god + "GodClick", null);
            EngineLoop.CallMethod("god_belive(Clone)", "OnBelieveBtnClick", null);
        }
        EngineLoop.CallMethod("UI Root", "OnExitClick", null);
        EngineLoop.RunFor(5);
    }

    // The nightmare difficulty's floor 1: a temple of any kind, idols, cleaners and the robot among its auxiliaries.
    void EnterNightmareFloor(int seed)
    {
        ToGodSelect(seed);
        EngineLoop.Click("hardSelectObj/normal", 0);
        EngineLoop.CallMethod("UI Root", "OnExitClick", null);
        EngineLoop.RunFor(5);
    }

    static void Click(string name)
    {
        EngineLoop.Click(name, 0);
        // A full second per click, longer than the 0.25 s the grid needs between clicks.
        EngineLoop.RunFor(1);
    }

    /// <summary>
    /// Grid (Manhattan) distance: cells 0,3 and 2,1 are 4 apart.
    /// </summary>
    static float Dist(MaskGrid a, MaskGrid b) { return Mathf.Abs(a.MatrixPos.x - b.MatrixPos.x) + Mathf.Abs(a.MatrixPos.y - b.MatrixPos.y); }

    // Opens free cells toward a cell until it is open.
    static void Reach(string mask)
    {
        MaskGrid target = GameData.maskList.First(m => m.name == mask);
        for (int i = 0; i < 20 && target.gameObject.activeSelf; i++)
            Click(GameData.maskList.Where(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock)
                .OrderBy(m => m.bindType == MaskGridBindType.eMonster ? 1 : 0).ThenBy(m => Dist(m, target)).First().name);
    }

    // Opens free cells toward a cell until it is open, fighting the monsters that block the way.
    static void FightTo(string mask)
    {
        MaskGrid target = GameData.maskList.First(m => m.name == mask);
        for (int i = 0; i < 40 && target.gameObject.activeSelf; i++)
        {
            CloseTips(null);
            // A living close-range monster whose cell is already open; it is clicked only when no
            // free cell is left.
            MonsterBase mon = GameData.monsterList.Cast<MonsterBase>().FirstOrDefault(x => x.gameObject.activeInHierarchy && x.state != ActorState.eDied
                && x.rangeMode == AttackRange.eClose && !GameData.maskList.Any(m => m.gameObject.activeSelf && m.MatrixPos == x.MatrixPos));
            MaskGrid next = GameData.maskList.Where(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock).OrderBy(m => Dist(m, target)).FirstOrDefault();
            Click(next != null ? next.name : mon.name);
        }
        CloseTips(null);
    }

    // Closes the tips a floor shows (first sights; a level-up's points panel as its last point closes it) down to one.
    static void CloseTips(string keep)
    {
        // Stops at the panel named keep, or after 10 closes. The points panel is hidden through
        // the tooltip; the others close by escape.
        for (int i = 0; i < 10 && CommonTooltipPanelBase.list.Count > 0 && CommonTooltipPanelBase.list[0].name != keep; i++)
            if (CommonTooltipPanelBase.list[0] is PointModifyInit) CommonTooltip.Instance.ShowPointModify(false);
            else EngineLoop.CallMethod(CommonTooltipPanelBase.list[0].name, "OnEscapeClick", null);
    }

    // Opens every cell and kills every monster in sight.
    static void ClearAll()
    {
        // At most 60 clicks, each one a visible monster first, else the next unblocked cell. The
        // loop ends early once neither is left.
        for (int i = 0; i < 60; i++)
        {
            CloseTips(null);
            MonsterBase mon = GameData.monsterList.Cast<MonsterBase>().FirstOrDefault(x => x.gameObject.activeInHierarchy && x.state != ActorState.eDied
                && !GameData.maskList.Any(m => m.gameObject.activeInHierarchy && m.MatrixPos == x.MatrixPos));
            MaskGrid next = GameData.maskList.FirstOrDefault(m => m.gameObject.activeInHierarchy && m.gridState == GridState.eUnblock);
            if (mon == null && next == null) return;
            Click(mon != null ? mon.name : next.name);
        }
    }

    [Fact]
    public void ATradeNpcOnACellOpensItsShop()
    {
        Fresh(() =>
        {
            EnterFloor(4);   // an equip trader at 0,3
            Reach("mask_03");
            Click("dms_element_03");
            Assert.True(BackpackInit.Instance.isOpen);
            Assert.Contains("equip_shop_panel(Clone)", EngineLoop.Show());
        });
    }

    [Fact]
    public void APrayedGodsBuffReachesTheHeroAndTheCleanerTakesItAway()
    {
        Fresh(() =>
        {
            EnterFloor(5);   // the god of revenge at 1,3, a cleaner at 0,5
            Hero hero = Hero.GetCurHero();
            Reach("mask_13");
            Click("dms_element_13");
            EngineLoop.CallMethod("god_belive(Clone)", "OnBelieveBtnClick", null);
            Assert.Equal(GodType.eGodOfRevenge, GodAttribute.curGod.type);
            Assert.Single(hero.godBuffSkillList);
            Reach("mask_05");
            Click("dms_element_05");
            Assert.Null(GodAttribute.curGod);
            Assert.Empty(hero.godBuffSkillList);
            Assert.Empty(hero.godDebuffSkillList);
        });
    }

    [Fact]
    public void ASubSceneGateOpensOnlyWhenTheSubSceneIsCleared()
    {
        Fresh(() =>
        {
            EnterFloor(5);   // a locked sub-dungeon at 1,5
            Reach("mask_15");
            // The key is given directly in place of fighting its carrier.
            GameData.userKeys = 1;   // the key a monster of the floor carries
            Click("dms_element_15");
            EngineLoop.RunFor(1);
            Assert.Equal(SceneType.eSubCommon, GameData.curSceneType);
            // Entering the sub-scene uses up the key.
            Assert.Equal(0, GameData.userKeys);
            Click("sub_scene_gate(Clone)");
            // Before clearing, the gate keeps the hero in the sub-scene.
            Assert.Equal(SceneType.eSubCommon, GameData.curSceneType);

            Hero.GetCurHero().isKillerMode = true;   // as the killer props make it: a click kills
            ClearAll();
            // Every tip but the reward panel is closed, so the reward shows.
            CloseTips("dungeon_reward(Clone)");
            Assert.Contains("dungeon_reward(Clone)", EngineLoop.Show());
            EngineLoop.CallMethod("dungeon_reward(Clone)", "OnConfirmBtnClick", null);
            Assert.DoesNotContain(CommonTooltipPanelBase.list, p => p is CommonTooltipDungeonReward);
            Click("sub_scene_gate(Clone)");
            Assert.Equal(SceneType.eMain, GameData.curSceneType);
        });
    }

    // A kill drops a treasure box (killer mode: the box is what matters, not the fight); its tooltip hands the equipment on.
    [Fact]
    public void ATreasureBoxFromAKillGivesItsEquipment()
    {
        Fresh(() =>
        {
            EnterFloor(1);   // the remote monster at 3,1 drops a helmet
            Hero hero = Hero.GetCurHero();
            hero.isKillerMode = true;
            Click("monster_31");
            CloseTips(null);
            Click("treasure_box_31");
            Assert.Contains("mission_equip_num \"Helmet\"", EngineLoop.Show());
            Click("treasure_equip_0");
            // The helmet in the box has id 5.
            Assert.Equal(5, hero.equipList[(int)EquipSlot.eHead].id);
            Assert.DoesNotContain(CommonTooltipPanelBase.list, p => p is CommonTooltipTreasureBox);
        });
    }

    // An elite's magic drop carries its rolled affixes in its name; wearing it adds the suffix's armor, taking it off removes it.
    [Fact]
    public void AMagicDropCarriesItsAffixesOntoTheHero()
    {
        Fresh(() =>
        {
            EnterFloor(5);   // the monster at 3,1, made an elite (the elites' class 1), drops a magic necklace
            Hero hero = Hero.GetCurHero();
            hero.isKillerMode = true;
            MonsterBase mon = GameData.monsterList.Cast<MonsterBase>().First(x => x.name == "monster_31");
            // Set before the kill, so the drop is rolled as an elite's of class 1.
            mon.monsterLvlType = MonsterLevelType.eElite;
            mon.tcId = 1;
            Click("monster_31");
            CloseTips(null);
            EquipAttribute necklace = EngineLoop.FindForHost("treasure_box_31").GetComponent<TreasureBoxMainGame>().attr.equipList[0];
            Assert.Equal(EquipQuality.eMagic, necklace.quality);
            Assert.Equal(EquipSuffixType.eArmor, necklace.suffixList.Single().type);
            Assert.Equal(necklace.prefixList.Single().id, necklace.magicPrefixId);
            // The name joins the prefix, the base item and the suffix.
            Assert.Equal("Hit Rate Necklace Armor", necklace.name);
            int armor = hero.EnhanceAttr.extAttr.armor;
            Click("treasure_box_31");
            Click("treasure_equip_0");
            Assert.Same(necklace, hero.equipList[(int)EquipSlot.eNecklace]);
            // The suffix's maximum, cast down to an int, is what the armour gains.
            Assert.Equal(armor + (int)necklace.suffixList[0].maxVal, hero.EnhanceAttr.extAttr.armor);
            EngineLoop.Click("bag", 0);
            EngineLoop.Click("personalPanel/equipPanel/necklace", 1);
            Assert.Null(hero.equipList[(int)EquipSlot.eNecklace]);
            Assert.Equal(armor, hero.EnhanceAttr.extAttr.armor);
        });
    }

    // The prop trader sells a prop for coins (coins as an earlier run leaves them); the coins are saved.
    [Fact]
    public void ThePropTraderSellsAProp()
    {
        Fresh(() =>
        {
            EnterFloor(4);   // a prop trader at 1,1
            Reach("mask_11");
            Click("dms_element_11");
            Assert.Contains("item_change_panel(Clone)", EngineLoop.Show());
            GameData.userProperty.goldCoins = 100;
            Click("items/prop0");
            // The type is read from the selected sale before buying, to find the prop afterwards.
            PropType type = RSKPanel.GetPanel<BackpackPropShopPanel>(BackpackInit.propShopPanel).SelectSale.propAttr.type;
            EngineLoop.CallMethod("item_change_panel(Clone)", "OnBuyPropClick", null);
            Assert.Contains(PropUIManager.GetPropList(), p => p != null && p.type == type);
            Assert.True(GameData.userProperty.goldCoins < 100);
            // The coins in memory match the saved user property.
            Assert.Equal(GameData.userProperty.goldCoins, UserPropertyAttribute.GetUserProperty(GameData.jalravikId).goldCoins);
        });
    }

    // A kill drops a rune stone, the hero picks it up and installs it in the life temple for more life.
    [Fact]
    public void ARuneStoneFromAKillIsInstalledInTheLifeTemple()
    {
        Fresh(() =>
        {
            EnterFloor(1);   // a life temple at 0,1; a copper stone II drops at 1,4
            Hero hero = Hero.GetCurHero();
            hero.isKillerMode = true;
            ClearAll();
            CloseTips("dungeon_reward(Clone)");
            EngineLoop.CallMethod("dungeon_reward(Clone)", "OnConfirmBtnClick", null);
            CloseTips(null);
            Click("runestone_14");
            // Picking up the stone adds one copper II to the stars.
            Assert.Equal(1, UserStarsAttribute.GetStarAttrByType(GameData.starList, SceneStarType.eCopper, SceneStarSubType.eTypeII).starNums);
            int maxHp = hero.MaxHp;
            Click("auxiliary_01");
            Click("runestone_give(Clone)/stones/CopperII");
            EngineLoop.CallMethod("runestone_give(Clone)", "OnConfirmClick", null);
            // A copper II stone in the life temple adds 10 to max life.
            Assert.Equal(maxHp + 10, hero.MaxHp);
            // The installed stone is also taken from the saved stars.
            Assert.Equal(0, UserStarsAttribute.GetStarAttrByType(UserStarsAttribute.GetByUserId(GameData.jalravikId), SceneStarType.eCopper, SceneStarSubType.eTypeII).starNums);
        });
    }

    // A god worshipped before the run is betrayed for the floor's god; the betrayed god's debuff reaches the hero.
    [Fact]
    public void PrayingToAnotherGodBetraysTheFirstWithItsDebuff()
    {
        Fresh(() =>
        {
            EnterFloor(5, "Rock");   // the god of magic at 1,3
            Hero hero = Hero.GetCurHero();
            Assert.Equal(GodType.eGodOfRock, GodAttribute.curGod.type);
            Assert.Equal(80, GameData.userProperty.goldCoins);   // 100 and a tenth of the coins
            int debuffs = hero.godDebuffSkillList.Count;   // the out-of-run worship's debuff
            Reach("mask_13");
            Click("dms_element_13");
            EngineLoop.CallMethod("god_belive(Clone)", "OnBelieveBtnClick", null);
            Assert.Equal(GodType.eGodOfMagic, GodAttribute.curGod.type);
            Assert.True(GameData.godMap[GodType.eGodOfRock].isBetrayal);
            // Only debuffs added after the out-of-run one are checked.
            Assert.Contains(hero.godDebuffSkillList.Skip(debuffs), d => d is RockDebuffAffix);
        });
    }

    // The ballista, turned toward a monster in its row, shoots it.
    [Fact]
    public void TheBallistaShootsAlongItsRow()
    {
        Fresh(() =>
        {
            EnterFloor(1);   // a ballista at 1,5; opening the way shows a monster at 1,4
            Reach("mask_15");
            CloseTips(null);
            MonsterBase monster = GameData.monsterList.Cast<MonsterBase>().First(m => m.name == "monster_14");
            Click("auxiliary_15");
            int hp0 = monster.Hp;
            EngineLoop.CallMethod("xbow_direction(Clone)", "OnLeftClick", null);
            EngineLoop.RunFor(2);

            Assert.Equal(hp0 - GameData.sceneMonsterAttr.hp, monster.Hp);   // the floor's monster life in one bolt
        });
    }

    // The tattooist serves only a hero whom a god blesses: then it shows the god's tattoos.
    [Fact]
    public void TheTattooistServesOnlyABlessedHero()
    {
        Fresh(() =>
        {
            EnterFloor(24);   // a god at 0,1, a tattooist at 3,0
            Reach("mask_30");
            CloseTips(null);
            Click("dms_element_30");
            // Before any worship the tattooist does not open the backpack.
            Assert.False(BackpackInit.Instance.isOpen);
            Reach("mask_01");
            CloseTips(null);
            Click("dms_element_01");
            EngineLoop.CallMethod("god_belive(Clone)", "OnBelieveBtnClick", null);
            CloseTips(null);
            Click("dms_element_30");
            Assert.True(BackpackInit.Instance.isOpen);
            Assert.Contains("tatoo_panel(Clone)", EngineLoop.Show());
        });
    }

    // Enters the arena of floor 1 (seed 1, at 0,2) with the key a monster carries, paying the deposit the arena master asks.
    void EnterArena()
    {
        EnterFloor(1);
        Reach("mask_02");
        CloseTips(null);
        EngineLoop.RunFor(2);
        GameData.userKeys = 1;
        GameData.userProperty.goldCoins = 100;   // as an earlier run leaves them
        Click("dms_element_02");
        EngineLoop.RunFor(3);
        Assert.Contains("Pay the deposit to fight in the arena.", EngineLoop.Show());
        // Option "1" of the dialogue pays the deposit.
        EngineLoop.CallMethod("Dialogue UI", "OnClick", "1");
        EngineLoop.RunFor(6);
        Assert.Equal(SceneType.eSubArena, GameData.curSceneType);
        // The deposit is 50 of the 100 coins.
        Assert.Equal(50, GameData.userProperty.goldCoins);
    }

    // The arena, cleared, gives its first level's coins, counts the next level and lets the hero out.
    [Fact]
    public void TheArenaClearedGivesItsRewardAndLetsTheHeroOut()
    {
        Fresh(() =>
        {
            EnterArena();
            Click("arena_scene_gate(Clone)");
            Assert.Equal(SceneType.eSubArena, GameData.curSceneType);
            Hero.GetCurHero().isKillerMode = true;   // as the killer props make it: a click kills
            ClearAll();
            // Clearing the first arena level pays 400 coins: 50 + 400 = 450.
            Assert.Equal(450, GameData.userProperty.goldCoins);
            Assert.Equal(2, UserPlayInfoAttribute.GetUserPlayInfoByUserId(GameData.jalravikId).curArenaLvl);
            Click("arena_scene_gate(Clone)");
            Assert.Equal(SceneType.eMain, GameData.curSceneType);
        });
    }

    // The deposit brings a hero who dies in the arena back to the floor alive, once.
    [Fact]
    public void TheArenaDepositRevivesTheHeroOnce()
    {
        Fresh(() =>
        {
            EnterArena();
            Hero hero = Hero.GetCurHero();
            hero.LoseAllHp();   // as the arena's monsters' blows do
            EngineLoop.RunFor(1);
            Assert.Equal(SceneType.eMain, GameData.curSceneType);
            Assert.Equal(ActorState.eAlive, hero.state);
            // The revival spends the deposit.
            Assert.False(ArenaScene.IsPayDeposit());
        });
    }

    // The carnival: coins to pick for ten seconds, bombs that blow the coins around them away; then back to the floor.
    [Fact]
    public void TheCarnivalGivesTheCoinsPickedInItsTime()
    {
        Fresh(() =>
        {
            EnterFloor(9);   // a carnival at 1,4
            Reach("mask_14");
            CloseTips(null);
            EngineLoop.RunFor(2);
            GameData.userKeys = 1;   // the key a monster of the floor carries
            Click("dms_element_14");
            EngineLoop.RunFor(1);
            Assert.Equal(SceneType.eSubCarnival, GameData.curSceneType);
            int coins = GameData.userProperty.goldCoins;
            CarnivalCoinItem coin = Object.FindObjectsOfType<CarnivalCoinItem>().First();
            Click(coin.name);
            // Ten seconds end the carnival; the one coin picked is worth 5.
            EngineLoop.RunFor(10);
            Assert.Equal(SceneType.eMain, GameData.curSceneType);
            Assert.Equal(coins + 5, GameData.userProperty.goldCoins);
        });
    }

    // Floor 2 is an acid floor, as the save records; the conquer lying on it is unlocked for good when picked up.
    [Fact]
    public void AnAcidFloorAndAConquerPickedUpOnIt()
    {
        Fresh(() =>
        {
            EnterFloor(2);
            DiabloScene.GotoLevel(2);   // as the exit portal does
            EngineLoop.RunFor(5);
            // The saved stash records the acid floor.
            Assert.Equal(SpecialSceneType.eAcid, RSKStash.MakeStash(false).gameStash.curSpecialSceneType);
            Assert.False(GameData.conquerBaseMap[ConquerType.eCoinBoost].isUnlock);
            Reach("mask_00");   // the conquer of coins at 0,0
            CloseTips(null);
            Click("dms_element_00");
            Assert.True(GameData.conquerBaseMap[ConquerType.eCoinBoost].isUnlock);
            // The unlock is saved, not only set in memory.
            Assert.True(ConquerAttribute.GetConquerMap()[ConquerType.eCoinBoost].isUnlock);
        });
    }

    // The cleared floor's reward leads to the skill trader once a skill slot is free (level 3); a skill is learned for coins.
    [Fact]
    public void TheSkillTraderOfTheFloorRewardTeachesASkill()
    {
        Fresh(() =>
        {
            EnterFloor(11);   // floor 1 cleared brings level 3 and a skill trader in its reward
            Hero hero = Hero.GetCurHero();
            hero.isKillerMode = true;   // as the killer props make it: a click kills
            ClearAll();
            CloseTips("dungeon_reward(Clone)");
            Assert.Equal(3, hero.level);
            // The reward button offering the skill shop.
            Click(Object.FindObjectsOfType<DungeonRewardButton>().First(b => b.Attr != null && b.Attr.type == BonusType.eSkillShop).name);
            EngineLoop.CallMethod("dungeon_reward(Clone)", "OnConfirmBtnClick", null);
            Assert.Contains("skill_by_panel(Clone)", EngineLoop.Show());
            GameData.userProperty.goldCoins += 100;   // as an earlier run leaves them
            int coins = GameData.userProperty.goldCoins;
            Click("skills/skill0");
            HeroSkillAttribute skill = RSKPanel.GetPanel<BackpackSkillShopPanel>(BackpackInit.skillShop).SelectSale.Attr;
            EngineLoop.CallMethod("skill_by_panel(Clone)", "OnBuyPropClick", null);
            Assert.True(SkillUI.IsSkillLearned(skill.skillType));
            // The learn cost is taken from the coins.
            Assert.Equal(coins - skill.learnCost, GameData.userProperty.goldCoins);
        });
    }

    // An opened pillar stands animated; lit for 10 souls (five kills' worth; killer mode spares the fights) it marks the monsters around it.
    [Fact]
    public void APillarLitWithSoulsMarksTheMonstersAroundIt()
    {
        Fresh(() =>
        {
            EnterFloor(7);   // a pillar at 0,5 beside a hidden monster at 0,4
            Pillars pillar = GameData.GetLayerByName("battleLayer1").GetComponentsInChildren<Pillars>(true).First();
            Hero.GetCurHero().isKillerMode = true;
            // Souls come from every other monster, so the one beside the pillar stays hidden until
            // the pillar is lit.
            for (int i = 0; i < 40 && MagicBltUI.MagicVal() < 10; i++)   // the other monsters, not the one beside the pillar
            {
                CloseTips(null);
                MonsterBase mon = GameData.monsterList.Cast<MonsterBase>().FirstOrDefault(x => x.gameObject.activeInHierarchy && x.state != ActorState.eDied
                    && x.name != "monster_04" && !GameData.maskList.Any(m => m.gameObject.activeSelf && m.MatrixPos == x.MatrixPos));
                Click(mon != null ? mon.name : GameData.maskList.First(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock && m.name != "mask_04").name);
            }
            Reach("mask_05");
            CloseTips(null);
            EngineLoop.RunFor(2);   // the last kill's soul flies in
            int souls = MagicBltUI.MagicVal();
            Assert.True(pillar.spriteAni.isPlaying);
            MaskGrid hidden = GameData.maskList.First(m => m.name == "mask_04");
            Click("terrain_05");
            EngineLoop.CallMethod("hint(Clone)/confirmBtn", "OnHintOkClick", null);
            EngineLoop.RunFor(1);
            // Lighting the pillar costs exactly 10 souls.
            Assert.Equal(souls - 10, MagicBltUI.MagicVal());
            Assert.Equal("pillars_purple", pillar.sprite.spriteName);
            // The hidden cell's mask now holds a marking.
            Assert.NotEmpty(hidden.clearObjs);
        });
    }

    // The tent restores life by half the opened cells, once.
    [Fact]
    public void TheTentRestoresLifeOnce()
    {
        Fresh(() =>
        {
            EnterFloor(8);   // a tent at 1,1, behind monsters fought on the way
            Hero hero = Hero.GetCurHero();
            FightTo("mask_11");
            EngineLoop.RunFor(2);
            int hp = hero.Hp;
            Assert.True(hp < hero.MaxHp);
            Click("auxiliary_11");
            // Half the opened cells, rounded up and capped at max life: 13 opened cells give
            // ceil(6.5) = 7.
            Assert.Equal(Mathf.Min(hero.MaxHp, hp + Mathf.CeilToInt(GameData.openedGridList.Count / 2f)), hero.Hp);
            Assert.Equal("scrap_cave_fire_off", EngineLoop.FindForHost("auxiliary_11").GetComponent<TentAuxiliary>().sprite.spriteName);
            int restored = hero.Hp;
            Click("auxiliary_11");
            // A second use gives nothing.
            Assert.Equal(restored, hero.Hp);
        });
    }

    // The floor's hint shows its text once; it is kept as shown.
    [Fact]
    public void TheFloorsHintShowsOnceAndIsKeptAsShown()
    {
        Fresh(() =>
        {
            EnterFloor(1);   // the hint at 0,0
            CloseTips(null);
            Click("dms_element_00");
            Assert.Contains("Open cells to explore; find the key and the portal.", EngineLoop.Show());
            // Once shown, the level 1 hint is no longer returned.
            Assert.Null(HintAttribute.GetByLevel(1));
        });
    }

    // An acid floor's trap etches the hero; its etch cleaner takes the etch away.
    [Fact]
    public void TheEtchCleanerOfAnAcidFloorTakesTheEtchAway()
    {
        Fresh(() =>
        {
            EnterFloor(2);
            DiabloScene.GotoLevel(2);   // as the exit portal does: an acid floor, its etch cleaner at 2,2, an acid trap at 2,5
            EngineLoop.RunFor(5);
            Hero hero = Hero.GetCurHero();
            hero.isKillerMode = true;   // the fights on the way are not the point
            FightTo("mask_25");
            Assert.True(EtchAffix.overlapCount > 0);
            // The etch is read before the cleaner is used, to compare after.
            int etched = hero.takeDmgAllDebuff;
            FightTo("mask_22");
            Click("auxiliary_22");
            Assert.Equal(0, EtchAffix.overlapCount);
            Assert.True(hero.takeDmgAllDebuff < etched);
        });
    }

    // An ogre room floor holds the room's ogres only.
    [Fact]
    public void AnOgreRoomFloorHoldsItsOgres()
    {
        Fresh(() =>
        {
            EnterFloor(163);
            DiabloScene.GotoLevel(2);   // as the exit portal does
            EngineLoop.RunFor(5);
            Assert.Equal(SpecialSceneType.eOgre, RSKStash.MakeStash(false).gameStash.curSpecialSceneType);
            Assert.NotEmpty(GameData.monsterList);
            Assert.All(GameData.monsterList.Cast<MonsterBase>(), m => Assert.Equal(MonsterType.eOgre, m.monsterType));
        });
    }

    // A life idol refuses the hero short of its 40 souls; with them it takes them for a fifth of his life, once.
    [Fact]
    public void ALifeIdolTradesFortySoulsForLifeAndRefusesWithoutThem()
    {
        Fresh(() =>
        {
            EnterNightmareFloor(54);   // a life idol at 3,4
            Hero hero = Hero.GetCurHero();
            hero.isKillerMode = true;
            FightTo("mask_34");
            EngineLoop.RunFor(2);
            // Half the life lost, so the idol's gain has room to show.
            hero.LoseHp(hero.Hp / 2);
            int hp = hero.Hp;
            Assert.True(MagicBltUI.MagicVal() < 40);
            Click("auxiliary_34");
            EngineLoop.CallMethod("hint(Clone)/confirmBtn", "OnHintOkClick", null);
            Assert.Equal(hp, hero.Hp);
            MagicBltUI.IncreaseValEx(40);   // souls of kills
            int souls = MagicBltUI.MagicVal();
            Click("auxiliary_34");
            EngineLoop.CallMethod("hint(Clone)/confirmBtn", "OnHintOkClick", null);
            Assert.Equal(souls - 40, MagicBltUI.MagicVal());
            Assert.True(hero.Hp > hp);
            Assert.Equal("auxiliary_lifedo_on", EngineLoop.FindForHost("auxiliary_34").GetComponent<LifeIdolAuxiliary>().sprite.spriteName);
        });
    }

    // A rune stone installed in the resist temple raises the hero's resistance.
    [Fact]
    public void ARuneStoneInTheResistTempleRaisesTheHerosResistance()
    {
        Fresh(() =>
        {
            EnterNightmareFloor(5);   // a resist temple at 3,3
            Hero hero = Hero.GetCurHero();
            hero.isKillerMode = true;
            FightTo("mask_33");
            CloseTips(null);
            UserStarsAttribute.GetStarAttrByType(GameData.starList, SceneStarType.eGold, SceneStarSubType.eTypeI).starNums = 1;   // a stone picked up earlier
            // Read before the stone goes in, to measure the raise.
            float resist = hero.FinalAttr.extAttr.resistRate;
            Click("auxiliary_33");
            Click("runestone_give(Clone)/stones/GoldI");
            EngineLoop.CallMethod("runestone_give(Clone)", "OnConfirmClick", null);
            // Compared to 3 decimals, as float sums rarely match exactly.
            Assert.Equal(resist + 0.15f, hero.FinalAttr.extAttr.resistRate, 3);
        });
    }

    // The monster cleaner takes 60 souls for a wound to every monster on the floor.
    [Fact]
    public void TheMonsterCleanerTakesSixtySoulsToWoundEveryMonster()
    {
        Fresh(() =>
        {
            EnterNightmareFloor(1);   // a monster cleaner at 1,3
            Hero.GetCurHero().isKillerMode = true;
            FightTo("mask_13");
            EngineLoop.RunFor(2);
            MagicBltUI.IncreaseValEx(60);   // souls of kills
            int souls = MagicBltUI.MagicVal();
            // Each monster's hp before the cleaner, keyed by monster.
            var monsters = GameData.GetAvailableMonsterList().ToDictionary(m => m, m => m.Hp);
            Assert.NotEmpty(monsters);
            Click("auxiliary_13");
            EngineLoop.CallMethod("hint(Clone)/confirmBtn", "OnHintOkClick", null);
            Assert.Equal(souls - 60, MagicBltUI.MagicVal());
            // Every monster loses exactly one hp.
            Assert.All(monsters, m => Assert.Equal(m.Value - 1, m.Key.Hp));
        });
    }

    // A tombstone (seed 1: the curse, not the wider soul bar) is broken once.
    [Fact]
    public void ATombstoneBrokenCursesTheHeroOnce()
    {
        Fresh(() =>
        {
            EnterNightmareFloor(1);   // a tombstone at 3,3
            Hero.GetCurHero().isKillerMode = true;
            FightTo("mask_33");
            Assert.Equal(0, CurseAffix.overlapCount);
            Click("auxiliary_33");
            Assert.Equal(1, CurseAffix.overlapCount);
            // A gray tombstone is a broken one; a second click adds no curse.
            Assert.Equal(Color.gray, EngineLoop.FindForHost("auxiliary_33").GetComponent<TombstoneAuxiliary>().tombSprite.color);
            Click("auxiliary_33");
            Assert.Equal(1, CurseAffix.overlapCount);
        });
    }

    // The curse cleaner lifts the hero's curses.
    [Fact]
    public void TheCurseCleanerLiftsTheCurses()
    {
        Fresh(() =>
        {
            EnterNightmareFloor(16);   // a curse cleaner at 1,3
            Hero.GetCurHero().isKillerMode = true;
            FightTo("mask_13");
            CurseAffix.SetEffect(-2);   // as a cursed monster's death or a tombstone curses
            Click("auxiliary_13");
            Assert.Equal(0, CurseAffix.overlapCount);
            Assert.Equal("Saint_tomb_2", EngineLoop.FindForHost("auxiliary_13").GetComponent<UISprite>().spriteName);
        });
    }

    // The robot, given a rune stone, strikes a monster with thunder as each cell is opened.
    [Fact]
    public void TheRobotGivenARuneStoneStrikesAMonsterAsACellOpens()
    {
        Fresh(() =>
        {
            EnterNightmareFloor(45);   // a robot at 2,3
            Hero.GetCurHero().isKillerMode = true;
            FightTo("mask_23");
            CloseTips(null);
            UserStarsAttribute.GetStarAttrByType(GameData.starList, SceneStarType.eCopper, SceneStarSubType.eTypeI).starNums = 1;   // a stone picked up earlier
            Click("auxiliary_23");
            Click("runestone_give(Clone)/stones/CopperI");
            EngineLoop.CallMethod("runestone_give(Clone)", "OnConfirmClick", null);
            var monsters = GameData.GetAvailableMonsterList().ToDictionary(m => m, m => m.Hp);
            Click(GameData.maskList.First(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock && m.bindType != MaskGridBindType.eMonster).name);
            EngineLoop.RunFor(2);
            // Exactly one monster is hurt by the cell opened.
            Assert.Single(monsters, m => m.Key.Hp < m.Value);
        });
    }
}
