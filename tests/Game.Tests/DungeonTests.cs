using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 7-8: a dungeon floor, entered through the menus (main menu, shop, god select), played by clicks.
public class DungeonTests : GameRun
{
    void EnterFloor(int seed)
    {
        Random.InitState(seed);
        Start();
        GameData.hasTutorialForceShowed = true; // a player who has been through the tutorial
        EngineLoop.RunFor(20);
        EngineLoop.CallMethod("GameLogoScene", "OnEnterClick", null);
        EngineLoop.RunFor(10);
        EngineLoop.CallMethod("mainPanel", "OnStartBtnClick", null);
        EngineLoop.RunFor(5);
        EngineLoop.CallMethod("UI Root", "OnExitClick", null);
        EngineLoop.RunFor(5);
        EngineLoop.CallMethod("UI Root", "OnExitClick", null);
        EngineLoop.RunFor(5);
    }

    // A click as NGUI delivers it; the host waits 0.3 s after each (GridBase drops clicks < 0.25 s apart).
    static void Click(string name)
    {
        EngineLoop.Click(name, 0);
        EngineLoop.RunFor(0.3f);
    }

    static MaskGrid Closed(bool monster)
    {
        return GameData.maskList.FirstOrDefault(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock
            && (m.bindType == MaskGridBindType.eMonster) == monster);
    }

    // Opens free cells next to the opened area until an unblocked cell hides a monster; opens it.
    static Monster OpenToAMonster()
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
}
