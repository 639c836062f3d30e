/*
 * Each DoWork with a target restores attr.val HP and plays the PlayMp2Hp sound before the base
 * check runs, so the heal happens even when the base returns false.
 */
using UnityEngine;

public class EquipTreatSkill : SkillBase
{
    public EquipTreatSkill()
    {
        this.isTargetActive = true;
        this.isTargetSelf = true;
    }

    public override bool DoWork()
    {
        if (this.target != null)
        {
            this.target.RestoreHp((float)this.attr.val, 10);
            this.isUsed = true;
            Singleton2Mono<AudioManager>.GetInstance().PlayMp2Hp();
        }
        return base.DoWork();
    }
}
