/*
 * Lowers the target's armor rate by passing attr.val to AttrMaxDebuff on the first run that is not
 * an overlap, and on end passes the negated value, so the change is reverted only if it was
 * applied.
 */
using UnityEngine;

public class ArmorSunderSkill : SkillBase
{
	public ArmorSunderSkill():base(){
        isTargetActive = true;
        isTargetSelf = true;
	}
	 public override bool DoWork(){

        if (!base.DoWork())
        {
            return false;
        }

        if (isUsed == false && isOverlap == false)
        {
            isUsed = true;
            SetEffect(attr.val);
        }
		return true;

	}
	public override void EndWork(){
        if (isUsed == true)
        {
            SetEffect(-1f*attr.val);
        }
	}
    protected void SetEffect(float val)
    {
        BaseAttribute baseAttribute = new BaseAttribute();
        baseAttribute.extAttr.armorRate = val;
        target.AttrMaxDebuff(baseAttribute);
        Debug.Log("ArmorSunderSkill trigger!");
    }
}
