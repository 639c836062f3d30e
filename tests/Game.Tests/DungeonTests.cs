using System.Linq;
using UnityEngine;
using Xunit;

// A dungeon floor, entered through the menus (main menu, shop, god select), played by clicks.
public class DungeonTests : GameRun
{
    // A click as NGUI delivers it; the host waits 0.3 s after each (GridBase drops clicks < 0.25 s apart).
    protected static void Click(string name)
    {
        EngineLoop.Click(name, 0);
        EngineLoop.RunFor(0.3f);
    }

    protected static MaskGrid Closed(bool monster)
    {
        return GameData.maskList.FirstOrDefault(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock
            && (m.bindType == MaskGridBindType.eMonster) == monster);
    }

    // The new-monster tips the floor shows queue other panels behind them: the player closes them.
    protected static void CloseTips()
    {
        GameObject tip;
        while ((tip = EngineLoop.FindForHost("monster_tip(Clone)")) != null && tip.activeSelf)
            EngineLoop.CallMethod("monster_tip(Clone)", "OnMonsterTipCloseClick", null);
    }

    // Opens free cells next to the opened area until an unblocked cell hides a monster; opens it.
    protected static Monster OpenToAMonster()
    {
        for (int i = 0; i < 30; i++)
        {
            MaskGrid m = Closed(true);
            if (m != null)
            {
                Click(m.name);
                EngineLoop.RunFor(1);
                return GameData.monsterList.Cast<Monster>().First(x => x.MatrixPos == m.MatrixPos);
            }
            Click(Closed(false).name);
            EngineLoop.RunFor(2);
        }
        return null;
    }

    // Opens the free cell nearest to the given one until that one is open, fighting the monsters met on the way there.
    protected static void OpenTo(Vector2 pos)
    {
        for (int i = 0; i < 40 && GameData.maskList.Any(m => m.MatrixPos == pos && m.gameObject.activeSelf); i++)
        {
            MaskGrid next = GameData.maskList.Where(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock)
                .OrderBy(m => Vector2.Distance(m.MatrixPos, pos)).First();
            Click(next.name);
            EngineLoop.RunFor(1);
            CloseTips();
            Monster monster = GameData.monsterList.Cast<Monster>().FirstOrDefault(x => x.MatrixPos == next.MatrixPos);
            if (monster != null && next.MatrixPos != pos) Fight(monster);
        }
    }

    // Attacks the monster, one click a round, until it or the hero dies.
    protected static void Fight(Monster monster)
    {
        for (int j = 0; j < 20 && monster.state != ActorState.eDied && Hero.GetCurHero().state != ActorState.eDied; j++)
        {
            Click(monster.name);
            EngineLoop.RunFor(1);
        }
    }

    [Fact]
    public void FloorOneGeneratesAndCellsOpenFromTheEntry()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            Assert.Equal("diablo", EngineLoop.CurrentScene);
            Assert.Equal(GameMacro.gridRows * GameMacro.gridCols, GameData.maskList.Count);
            Assert.NotEmpty(GameData.monsterList);
            Assert.Contains(GameData.entryVector, GameData.openedGridList);
            MaskGrid next = Closed(false) ?? Closed(true);
            int opened = GameData.openedGridList.Count;
            Click(next.name);
            Assert.False(next.gameObject.activeSelf);
            Assert.Equal(opened + 1, GameData.openedGridList.Count);
            Assert.Contains("grid_", EngineLoop.Show());
        });
    }

    [Fact]
    public void HittingAMonsterKillsItForExperience()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            Monster monster = OpenToAMonster();
            Hero hero = Hero.GetCurHero();
            int exp = hero.exp;
            for (int i = 0; i < 20 && monster.state != ActorState.eDied && hero.state != ActorState.eDied; i++)
            {
                Click(monster.name);
                EngineLoop.RunFor(1);
            }
            Assert.Equal(ActorState.eDied, monster.state);
            Assert.True(hero.exp > exp);
            Assert.False(monster.gameObject.activeInHierarchy);
            Monster elite = GameData.monsterList.Cast<Monster>().First(m => m.state != ActorState.eDied);
            MonsterFactory.UpgradeMonster(ref elite);
            Assert.Equal(3 * Mathf.RoundToInt(elite.giveExpMulti * MonsterDatabase.GetMonsterGiveExpByLevel(elite.level)), elite.giveExp);
        });
    }

    [Fact]
    public void AMonsterThatDodgesEverythingTakesNoDamage()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            Monster monster = OpenToAMonster();
            monster.FinalAttr.extAttr.dodgeRate = 1f;
            int hp = monster.Hp;
            Click(monster.name);
            EngineLoop.RunFor(1);
            Assert.Equal(hp, monster.Hp);
        });
    }

    [Fact]
    public void ExperienceAtTheLevelsMaximumRaisesTheLevel()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            Hero hero = Hero.GetCurHero();
            hero.AddExp(HeroDatabase.GetHeroMaxExpByLevel(1) + 1);
            EngineLoop.RunFor(1);
            Assert.Equal(2, hero.level);
        });
    }

    [Fact]
    public void ALevelUpsPointIsSpentOnAnAttribute()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            Hero hero = Hero.GetCurHero();
            int strength = hero.baseAttr.strength;
            hero.AddExp(HeroDatabase.GetHeroMaxExpByLevel(1) + 1);
            CloseTips();
            EngineLoop.RunFor(2);
            Assert.Equal(1, hero.attrPoints);
            Assert.True(EngineLoop.FindForHost("point_modify(Clone)").activeSelf);
            Click("strength");
            EngineLoop.CallMethod("point_modify(Clone)", "OnAddClick", null);
            Assert.Equal(strength + 1, hero.baseAttr.strength);
            Assert.Equal(0, hero.attrPoints);
            Assert.False(EngineLoop.FindForHost("point_modify(Clone)").activeSelf);
        });
    }

    // A hit (forced by the hit-call buff) on a monster's block-once buff is blocked and takes nothing; on its
    // armour the armour takes the hit's damage (less the monster's magic-guard rate) and the hp stays. A magic hit on the
    // hero is lessened by its resist once. A petrify stone takes the monster's affixes, its armour-piercing with them.
    [Fact]
    public void ABlockTakesNothingAndArmourTakesTheHitsDamage()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            CloseTips();
            Monster monster = GameData.monsterList.Cast<Monster>().First(m => m.rangeMode == AttackRange.eClose);
            OpenTo(monster.MatrixPos);
            Hero hero = Hero.GetCurHero();
            int hp = monster.Hp;
            monster.AddBuffState(ActorBuffState.eBlockOnce);
            hero.AddBuffState(ActorBuffState.eHitCall);
            Click(monster.name);
            EngineLoop.RunFor(2);
            Assert.Equal(hp, monster.Hp);
            Assert.False(monster.IsHasBuffState(ActorBuffState.eBlockOnce));
            monster.ArmorEnhance(100);
            Click(monster.name);
            int dmg = Mathf.CeilToInt(hero.FinalAttr.damage * (1 - monster.FinalAttr.extAttr.mgRate));
            Assert.Equal(hp, monster.Hp);
            Assert.Equal(100 - dmg, monster.CurArmor);
            BaseAttribute strong = new BaseAttribute();
            strong.extAttr.dmgExtra = 20;
            monster.AttrMaxEnhance(strong);
            hero.FinalAttr.extAttr.resistRate = 0.5f;
            int heroHp = hero.Hp;
            hero.BeMagicalAttacked(monster, 0, MagicType.eFire, EquipSlot.eMainHand);
            Assert.Equal(heroHp - Mathf.CeilToInt(Mathf.CeilToInt(monster.GetFinalDmg(EquipSlot.eMainHand) * 0.5f) * (1 - hero.FinalAttr.extAttr.mgRate)), hero.Hp);
            AffixSkillBase puncture = MonsterAffixFactory.GenerateByType(MonsterAffixType.ePuncture);
            puncture.SetOwner(monster);
            puncture.SetTarget(monster);
            Assert.True(monster.IsHasBuffState(ActorBuffState.eArmorIgnorByWeapon));
            PropUIManager.AddProp(GameData.propMap[PropType.ePetrochemical], 0);
            MagicBltUI.IncreaseVal(60);
            EngineLoop.RunFor(2);
            Click("prop_0");
            Click(monster.name);
            Assert.True(monster.IsHasDebuffState(ActorDebuffState.ePetrochemical));
            Assert.False(monster.IsHasBuffState(ActorBuffState.eArmorIgnorByWeapon));
        });
    }

    // A kill's soul and its mana tag's mana come when their fly FX end, which leave the floor; a coin box
    // the kill drops and a blood vial give their coins and hp when their FX end, not before.
    [Fact]
    public void FlyFxGiveTheirResultsWhenTheyEnd()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            CloseTips();
            Hero hero = Hero.GetCurHero();
            hero.LoseMagic(5);
            Monster monster = GameData.monsterList.Cast<Monster>().First(m => m.rangeMode == AttackRange.eClose && !m.isHasKey);
            monster.isHasMagicTag = true;
            OpenTo(monster.MatrixPos);
            int soul = MagicBltUI.MagicVal();
            Fight(monster);
            EngineLoop.RunFor(1);
            Assert.Equal(soul + 1, MagicBltUI.MagicVal());
            Assert.Equal(6, hero.Mp);
            Assert.DoesNotContain("add_soul(Clone)", EngineLoop.Show());
            Assert.DoesNotContain("add_mp(Clone)", EngineLoop.Show());
            TreasureBoxMainGame box = EngineLoop.FindForHost("treasure_box_" + monster.MatrixPos.x + monster.MatrixPos.y).GetComponent<TreasureBoxMainGame>();
            int coins = GameData.userProperty.goldCoins;
            Click(box.name);
            Assert.Equal(coins, GameData.userProperty.goldCoins);
            EngineLoop.RunFor(1);
            Assert.Equal(coins + box.attr.coinNum, GameData.userProperty.goldCoins);
            Vector2 pos = GameData.maskList.First(m => m.bindType == MaskGridBindType.eBlood).MatrixPos;
            OpenTo(pos);
            hero.LoseHp(5);
            int hp = hero.Hp;
            Click("blood_" + pos.x + pos.y);
            Assert.Equal(hp, hero.Hp);
            EngineLoop.RunFor(1);
            Assert.True(hero.Hp > hp);
            Assert.DoesNotContain("add_hp(Clone)", EngineLoop.Show());
        });
    }

    // The hero's stun skill on a monster costs its mana; without the mana the skill is not taken up.
    [Fact]
    public void ASkillNeedsItsMana()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            Monster monster = OpenToAMonster();
            CloseTips();
            Hero hero = Hero.GetCurHero();
            Click("skill_1");
            Click(monster.name);
            Assert.Equal(5, hero.Mp);
            Assert.True(monster.IsHasDebuffState(ActorDebuffState.eStun));
            hero.LoseMagic(1);
            Click("skill_1");
            Assert.Null(SkillUI.GetCurrentSkill());
            Assert.Equal(4, hero.Mp);
        });
    }

    // A picked-up prop needs its soul cost, is used up by one use, and a prop can be dropped.
    [Fact]
    public void APropIsUsedUp()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            CloseTips();
            Hero hero = Hero.GetCurHero();
            PropUIManager.AddProp(GameData.propMap[PropType.eLittleBloodBottle], 0);
            PropUIManager.AddProp(GameData.propMap[PropType.eHammer], 0);
            hero.LoseHp(5);
            int hp = hero.Hp;
            Click("prop_0");
            Assert.Equal(hp, hero.Hp);
            MagicBltUI.IncreaseVal(5);
            Click("prop_0");
            EngineLoop.RunFor(1);
            Assert.Equal(hp + 1, hero.Hp);
            Assert.False(EngineLoop.FindForHost("prop_0").activeSelf);
            EngineLoop.Click("prop_1", 1);
            EngineLoop.CallMethod("prop_tips(Clone)", "OnDropBtnClick", null);
            Assert.Equal(0, PropUIManager.GetPropNum());
        });
    }

    // The soul bottle shows the souls and refuses the hero short of 20; with them it gives back life and
    // mana and empties; past 60 souls (a raised bar) it gives full life. The trap mark prop is refused short of its
    // souls; paid, it marks the cell chosen.
    [Fact]
    public void TheSoulBottleAndATrapMarkArePaidInSouls()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            CloseTips();
            Hero hero = Hero.GetCurHero();
            hero.LoseHp(10);
            hero.LoseMagic(5);
            int hp = hero.Hp;
            MagicBltUI.IncreaseVal(19);
            Click("magicBottle");
            Assert.Equal(hp, hero.Hp);
            Assert.Contains("mbLable \"19\"", EngineLoop.Show());
            MagicBltUI.IncreaseVal(1);
            Click("magicBottle");
            Assert.Equal(hp + Mathf.CeilToInt(hero.MaxHp * 0.15f), hero.Hp);
            Assert.Equal(7, hero.Mp);
            Assert.Equal(0, MagicBltUI.MagicVal());
            hero.LoseHp(10);
            MagicBltUI.IncMaxLvl(20);
            MagicBltUI.IncreaseVal(70);
            Click("magicBottle");
            Assert.Equal(hero.MaxHp, hero.Hp);
            PropUIManager.AddProp(GameData.propMap[PropType.eTrapMark], 0);
            Click("prop_0");
            Assert.Null(PropUI.GetCurrentSkill());
            MagicBltUI.IncreaseVal(5);
            Click("prop_0");
            Vector2 pos = GameData.usableGridList[0];
            Click("grid_" + pos.x + pos.y);
            Assert.NotNull(EngineLoop.FindForHost("mark_" + pos.x + pos.y).GetComponent<TrapMark>());
            Assert.DoesNotContain(pos, GameData.usableGridList);
            Assert.Equal(0, MagicBltUI.MagicVal());
        });
    }

    // The locked exit stays shut without a key; the monster that carries the key drops it, and its fly FX adds
    // the key when it ends; the key opens the
    // exit, which leads to floor 2, where the adventurer's passive skill restores a tenth of his hp and one per kill.
    [Fact]
    public void ALockedPortalNeedsAKey()
    {
        Fresh(() =>
        {
            EnterFloor(3);
            CloseTips();
            Portal portal = GameData.exitPortal;
            Assert.True(portal.isLocked);
            OpenTo(portal.MatrixPos);
            Click(portal.name);
            EngineLoop.RunFor(1);
            Assert.True(portal.isLocked);
            Monster keeper = GameData.monsterList.Cast<Monster>().First(m => m.isHasKey);
            OpenTo(keeper.MatrixPos);
            Fight(keeper);
            Click("key_" + keeper.MatrixPos.x + keeper.MatrixPos.y);
            Assert.Equal(0, GameData.userKeys);
            EngineLoop.RunFor(2);
            Assert.Equal(1, GameData.userKeys);
            Click(portal.name);
            EngineLoop.RunFor(1);
            Assert.False(portal.isLocked);
            Assert.Equal(0, GameData.userKeys);
            Hero hero = Hero.GetCurHero();
            hero.LoseHp(10);
            int hp = hero.Hp + HeroLifeRestoreSkill.killCount;
            Click(portal.name);
            EngineLoop.RunFor(5);
            Assert.Equal(2, GameData.GetCurrentLevel());
            Assert.Equal(GameMacro.gridRows * GameMacro.gridCols, GameData.maskList.Count);
            Assert.Equal(hp + Mathf.CeilToInt(hero.MaxHp * 0.1f), hero.Hp);
        });
    }

    // The hero dies after a kill: the game over page scores the run; its OK ends the run (back to the shop,
    // where a carry-over bought is kept after a restart) and leaves the gift, which the next run finds on that floor
    // in a tombstone.
    [Fact]
    public void ADeadHerosGiftWaitsInATombstone()
    {
        Fresh(() =>
        {
            EnterFloor(1);
            Monster monster = OpenToAMonster();
            CloseTips();
            Click(monster.name);
            Hero hero = Hero.GetCurHero();
            hero.LoseHp(hero.Hp);
            EngineLoop.RunFor(2);
            Assert.Equal(ActorState.eDied, hero.state);
            GameObject page = EngineLoop.FindForHost("game_over_page(Clone)");
            Assert.True(page.activeSelf);
            Assert.NotEqual("0", page.transform.Find("scoreLabel").GetComponent<UILabel>().text);
            EngineLoop.CallMethod("game_over_page(Clone)", "OnOkClick", null);
            EngineLoop.RunFor(5);
            Assert.Equal("diablo_shop", EngineLoop.CurrentScene);
            Assert.NotEmpty(PlayerPrefs.GetString("HeroGift"));
            GameData.userProperty.goldCoins = 100;
            EngineLoop.CallMethod("UI Root", "OnCarryOverClick", null);
            EngineLoop.CallMethod("box_00", "OnUpgradBtnClick", null);
            EngineLoop.CallMethod("UI Root", "OnExitClick", null);
            EngineLoop.RunFor(5);
            EngineLoop.CallMethod("UI Root", "OnExitClick", null);
            EngineLoop.RunFor(5);
            hero = Hero.GetCurHero();
            Assert.True(hero.IsAlive());
            Assert.Equal(hero.Hp.ToString(), hero.hpLabel.text);
            CloseTips();
            Vector2 pos = GameData.maskList.First(m => m.bindType == MaskGridBindType.eTombStone).MatrixPos;
            OpenTo(pos);
            TombStone tomb = EngineLoop.FindForHost("dms_element_" + pos.x + pos.y).GetComponent<TombStone>();
            hero.LoseHp(10);
            int hp = hero.Hp;
            Click(tomb.name);
            EngineLoop.CallMethod("tombstone_hint(Clone)", "OnTakeClick", null);
            Assert.True(hero.Hp > hp);
            Assert.Empty(PlayerPrefs.GetString("HeroGift"));
            EngineLoop.Quit();
        });
        Fresh(() =>
        {
            Start();
            EngineLoop.RunFor(20);
            EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
            EngineLoop.RunFor(10);
            Assert.Equal(1, CarryOverAttribute.GetCarryOverList()[0].curLevel);
        });
    }

    // A run continued on floor 19 (the floor the game saved) is the floor before the boss; its boss entry
    // (shown when the floor is cleared) leads to floor 20, the boss battle, with a boss in the middle. The boss's
    // immunity (taken on half its hits) ends with the round; the hero hurts it (or its minions, while it is stone)
    // until it dies and the end poem shows.
    [Fact]
    public void TheBossEntryLeadsToTheBossWhoIsFoughtToDeath()
    {
        Fresh(() =>
        {
            EnterFloor(3);
            CloseTips();
            UserPlayInfoAttribute.UpdateCurrentLvl(GameData.jalravikId, 19);
            DiabloScene.GotoLevel(0);
            EngineLoop.RunFor(5);
            Assert.True(GameData.IsPreBossScene());
            SkillFxManager.ShowBossEntry();
            EngineLoop.RunFor(1);
            Click("boss_entry(Clone)");
            EngineLoop.RunFor(5);
            Assert.Equal(20, GameData.GetCurrentLevel());
            Assert.True(GameData.isBossBattle);
            Monster boss = EngineLoop.FindForHost("monster_" + GameMacro.gridRows / 2 + GameMacro.gridCols / 2).GetComponent<Monster>();
            Assert.Equal(MonsterLevelType.eBoss, boss.monsterLvlType);
            Assert.Contains(boss, GameData.monsterList.Cast<Monster>());
            CloseTips();
            Hero hero = Hero.GetCurHero();
            for (int i = 0; i < 40 && boss.state != ActorState.eDied; i++)
            {
                hero.RestoreAllHp();
                Monster target = !boss.IsHasDebuffState(ActorDebuffState.ePetrochemical) ? boss : GameData.visiableMonsterList.Cast<Monster>()
                    .First(m => m != boss && m.state != ActorState.eDied && !m.IsHasDebuffState(ActorDebuffState.ePetrochemical));
                Click(target.name);
                EngineLoop.RunFor(2);
                Assert.False(boss.state == ActorState.eAlive && boss.IsHasBuffState(ActorBuffState.eAllImmune));
            }
            Assert.Equal(ActorState.eDied, boss.state);
            Assert.Contains("poem(Clone)", EngineLoop.Show());
        });
    }
}
