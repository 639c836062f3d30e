using System.Linq;
using UnityEngine;
using Xunit;

// Dungeon NPCs, gods and sub-scenes on floor 1 (JOBS.md 12-14), placed by the game's own generation for a fixed seed.
public class ItemsFloorTests : GameRun
{
    void EnterFloor(int seed)
    {
        Random.InitState(seed);
        Start();
        GameData.hasTutorialForceShowed = true;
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

    static void Click(string name)
    {
        EngineLoop.Click(name, 0);
        EngineLoop.RunFor(1);
    }

    static float Dist(MaskGrid a, MaskGrid b) { return Mathf.Abs(a.MatrixPos.x - b.MatrixPos.x) + Mathf.Abs(a.MatrixPos.y - b.MatrixPos.y); }

    // Opens free cells toward a cell until it is open.
    static void Reach(string mask)
    {
        MaskGrid target = GameData.maskList.First(m => m.name == mask);
        for (int i = 0; i < 20 && target.gameObject.activeSelf; i++)
            Click(GameData.maskList.Where(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock)
                .OrderBy(m => m.bindType == MaskGridBindType.eMonster ? 1 : 0).ThenBy(m => Dist(m, target)).First().name);
    }

    // Closes the tips a floor shows (first sights; a level-up's points panel as its last point closes it) down to one.
    static void CloseTips(string keep)
    {
        for (int i = 0; i < 10 && CommonTooltipPanelBase.list.Count > 0 && CommonTooltipPanelBase.list[0].name != keep; i++)
            if (CommonTooltipPanelBase.list[0] is PointModifyInit) CommonTooltip.Instance.ShowPointModify(false);
            else EngineLoop.CallMethod(CommonTooltipPanelBase.list[0].name, "OnEscapeClick", null);
    }

    // Opens every cell and kills every monster in sight.
    static void ClearAll()
    {
        for (int i = 0; i < 60; i++)
        {
            CloseTips(null);
            MonsterBase mon = GameData.monsterList.Cast<MonsterBase>().FirstOrDefault(x => x.gameObject.activeInHierarchy && x.state != ActorState.eDied
                && !GameData.maskList.Any(m => m.gameObject.activeSelf && m.MatrixPos == x.MatrixPos));
            MaskGrid next = GameData.maskList.FirstOrDefault(m => m.gameObject.activeSelf && m.gridState == GridState.eUnblock);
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
            GameData.userKeys = 1;   // the key a monster of the floor carries
            Click("dms_element_15");
            EngineLoop.RunFor(1);
            Assert.Equal(SceneType.eSubCommon, GameData.curSceneType);
            Assert.Equal(0, GameData.userKeys);
            Click("sub_scene_gate(Clone)");
            Assert.Equal(SceneType.eSubCommon, GameData.curSceneType);

            Hero.GetCurHero().isKillerMode = true;   // as the killer props make it: a click kills
            ClearAll();
            CloseTips("dungeon_reward(Clone)");
            Assert.Contains("dungeon_reward(Clone)", EngineLoop.Show());
            EngineLoop.CallMethod("dungeon_reward(Clone)", "OnConfirmBtnClick", null);
            Assert.DoesNotContain(CommonTooltipPanelBase.list, p => p is CommonTooltipDungeonReward);
            Click("sub_scene_gate(Clone)");
            Assert.Equal(SceneType.eMain, GameData.curSceneType);
        });
    }
}
