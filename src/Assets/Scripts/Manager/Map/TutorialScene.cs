/*
 * Scene root for the tutorial level. Awake registers it as the Singleton2Mono instance and marks
 * the scene type. Start runs the base setup, then builds the side bar, skulls and grids, places
 * the tutorial's first monster, fills prop slot 0 and starts the tip sequence. The entry is fixed,
 * and the exit is (-1,-1) rather than a grid position.
 */
using UnityEngine;

// 教学关场景根：与 DiabloScene 一样提供 battleLayerN（继承自 SceneBase）；进入时标记教学关，摆好固定的格子并显示第一步提示
// 入口在 (1,3)，第一个 mask (1,4) 下是 firstMonster；技能 0 是默认技能，道具槽 0 放一瓶小血瓶和用它所需的魂
public class TutorialScene : SceneBase<TutorialScene>
{
    protected override void Awake()
    {
        base.Awake();
        Singleton2Mono<TutorialScene>.SetIntance(this);
        GameData.curSceneType = SceneType.eTutorial;
    }

    protected override void Start()
    {
        base.Start();
        HelpBehavior.InitSideBar();
        GameData.InitSkull();
        InitGrids();
        InitFirstMonster();
        PropAttribute prop = GameData.propMap[PropType.eLittleBloodBottle];
        PropUIManager.AddPropAtIndex(prop, 0);
        // Adds the potion's full cost to the magic bar, so the prop in slot 0 can be used at once.
        MagicBltUI.IncreaseValEx(prop.GetFullCost());
        TutorialTip.GetInstance().Init();
    }

    protected override Vector2 GenerateEntryPos()
    {
        GameData.entryVector = new Vector2(1, 3);
        return GameData.entryVector;
    }

    protected override Vector2 GenerateExitPos(Vector2 entry)
    {
        return new Vector2(-1, -1);
    }

    void InitFirstMonster()
    {
        TutorialMonster monster = TutorialTip.GetInstance().firstMonster;
        monster.MatrixPos = new Vector2(1, 4);
        monster.SetOccupancy();
        // Copies the attributes of monster id 1 onto it before ForceInit runs.
        MonsterAttrClone.GetMonsterById(1, false).SetToMonster(monster);
        monster.ForceInit();
        GameData.monsterList.Add(monster);

        // Binds the mask at (1,4), which is the monster's own cell, to the monster object.
        MaskGrid grid = MaskGrid.GetMaskGrid(1, 4);
        grid.bindObject = monster.gameObject;
        grid.bindType = MaskGridBindType.eMonster;
    }
}
