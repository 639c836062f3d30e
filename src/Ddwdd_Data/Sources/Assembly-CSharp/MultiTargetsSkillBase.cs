/*
 * Lets one root skill keep a separate child instance for each target in targetMap, so each target
 * gets its own rounds and autowork entry. A child removes itself from its parent's map when its
 * run fails, so the next cast on that actor builds a fresh child.
 */
using System;
using System.Collections;
using UnityEngine;

public class MultiTargetsSkillBase : SkillBase {
	 public MultiTargetsSkillBase(){
	 }
    public override void SetTarget(Actor actor)
    {
        if (isRoot)
        {
            if (targetMap == null)
            {
                targetMap = new Hashtable();
            }
            SkillBase curSkill = null;
            if (targetMap != null && targetMap[actor] != null)
            {
                // Reusing a child runs Init on it again, which restarts its rounds as an overlap.
                curSkill = (SkillBase)targetMap[actor];
            }
            else
            {
                // A new child has the same runtime type and isRoot false, so its SetTarget takes
                // the SkillBase path and runs Init.
                curSkill = (SkillBase)Activator.CreateInstance(GetType());
            }
            if (curSkill != null)
            {
                curSkill.parent = this;
                curSkill.isSetReleaseState = isSetReleaseState;
                curSkill.SetSkillAttr(attr);
                curSkill.SetOwner(owner);
                curSkill.SetTarget(actor);
                if (targetMap[curSkill.target] == null)
                {
                    targetMap.Add(curSkill.target, curSkill);
                }
            }
        }
        else
        {
            base.SetTarget(actor);
        }
    }
	public override bool DoWork(){

        if (!base.DoWork())
        {
            if (parent != null && parent.targetMap != null)
            {
                parent.targetMap.Remove(target);
            }
            return false;
        }
		return true;

	}
}
