/*
 * Grid-target prop skill that shows all monster-bound grids, then places a monster mark prefab on
 * the chosen grid, takes that grid out of the usable list and marks it occupied.
 */
using UnityEngine;

public class MonsterMarkSkill : PropSkillBase
{
    public MonsterMarkSkill()
    {
        isTargetGrid = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        if (gridTarget != null) {
            HelpBehavior.GetInstance().ShowMonsters(GridWork.GetGridListByBindType(MaskGridBindType.eMonster));

            // The prefab is loaded from Resources on each use.
            GameObject monsterMarkObj = Resources.Load(
                GameData.GetBattlePrefabPath("monster_mark")) as GameObject;

            GameObject newMonsterMarkObj = GameObject.Instantiate(monsterMarkObj) as GameObject;
            newMonsterMarkObj.transform.parent =
                GameData.GetLayerByName("battleLayer1").transform;
            // Setting transform.parent keeps world scale, so local scale is reset to one under the
            // layer.
            newMonsterMarkObj.transform.localScale = Vector3.one;

            newMonsterMarkObj.name = "mark_" + gridTarget.MatrixPos.x + gridTarget.MatrixPos.y;

            MonsterMark monsterMark = newMonsterMarkObj.GetComponent<MonsterMark>();
            monsterMark.MatrixPos = gridTarget.MatrixPos;
            monsterMark.FitPosition();

            // Removed from the usable list before SetOccupancy; with no grid target nothing is
            // placed, but true is still returned.
            GameData.usableGridList.Remove(monsterMark.MatrixPos);
            monsterMark.SetOccupancy();
        }

        return true;
    }
}
