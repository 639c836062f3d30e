/// <summary>
/// 死灰复燃词缀
/// </summary>
public class RebirthAffix : DiedAffixBase
{
    public RebirthAffix()
    {
        // The rebirth flag is set here at construction and is not changed elsewhere in this class.
        isRebirth = true;
    }
    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }
        if (owner.state == ActorState.eDied)//如果执行前没有dead，说明已经被触发过了
        {
            // Revives the owner with affectVal, shows the rebirth effect at its position, and
            // tears the affix down before the round-end check.
            owner.BackToLife(affectVal);
            SkillFxManager.ShowMonsterReBirthFx(owner.transform.localPosition);
            UnityEngine.Debug.Log("Rebirth => back to life");
            UnInit();
            owner.CheckRoundEnd(false);//再次檢查是否战斗已结束
        }
        return true;
    }
}
