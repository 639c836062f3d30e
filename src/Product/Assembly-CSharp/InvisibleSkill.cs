/// <summary>
/// Self-target prop skill that makes the target invisible and refreshes the grids around each
/// living visible monster; the static UnInit removes the buff and refreshes only close-range
/// monsters' grids, with different flags.
/// </summary>
public class InvisibleSkill : PropSkillBase
{
    public InvisibleSkill()
    {
        isTargetSelf = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        // target is used without a null check, so the self target must already be set.
        target.AddBuffState(ActorBuffState.eInvisible);

        SkillFxManager.ShowInvisiblePropFx();

        foreach (Monster monster in GameData.visiableMonsterList) {
            if (monster != null && monster.state != ActorState.eDied) {
                GridWork.UpdateGrids((int)monster.matrixPos.x,
                    (int)monster.matrixPos.y, true, false, true);
            }
        }

        return true;
    }

    /// <summary>
    /// Static, so it can be called without an instance; the caller supplies the actor to clear.
    /// </summary>
    public static void UnInit(Actor target)
    {
        target.RemoveBuffState(ActorBuffState.eInvisible);

        foreach (Monster monster in GameData.visiableMonsterList) {
            if (monster != null && monster.state != ActorState.eDied &&
                monster.rangeMode == AttackRange.eClose) {
                GridWork.UpdateGrids((int)monster.matrixPos.x,
                    (int)monster.matrixPos.y, true, true, false);
            }
        }
    }
}
