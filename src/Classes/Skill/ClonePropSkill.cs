/*
 * Self-targeted prop that turns its own slot into a copy of a random other prop the player holds.
 * CheckIsTrigger requires at least one prop besides itself. DoWork scans the active prop UI
 * objects, splitting them into candidates of other types and the slot whose type matches this
 * skill. It then copies a random candidate's attributes into that slot, reinitializes it and swaps
 * its sprite.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClonePropSkill : PropSkillBase
{
    public ClonePropSkill()
    {
        this.isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        // With a count of 1, meaning only this prop, 1 - 1 = 0 fails the check and the clone tip
        // is shown.
        if (PropUIManager.GetPropNum() - 1 <= 0)
        {
            tips = Localization.Get("ppc_clone_prop");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        List<GameObject> propObjList = new List<GameObject>();
        GameObject selfObj = null;
        foreach(GameObject propObj in PropUIManager.propList)
        {
            if (propObj != null && propObj.activeSelf)
            {
                PropUI propUI = propObj.GetComponent<PropUI>();
                // Props are compared by type, so any other slot of this skill's type becomes
                // selfObj rather than a candidate, and the last one found wins.
                if (propUI.propType != attr.type)
                {
                    propObjList.Add(propObj);
                }
                else
                {
                    selfObj = propObj;
                }
            }
        }
        if (propObjList.Count > 0 && selfObj != null)
        {
            int index = Random.Range(0, propObjList.Count);
            GameObject seedObj = propObjList[index];
            PropUI selfUI = selfObj.GetComponent<PropUI>();
            PropUI seedUI = seedObj.GetComponent<PropUI>();
            if (selfUI != null && seedUI != null)
            {
                selfUI.propAttr = seedUI.propAttr;
                selfUI.Init();
                UISprite sprite = selfObj.GetComponent<UISprite>();
                sprite.spriteName = selfUI.propAttr.spriteName;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The empty override means the base EndWork is not run for this skill.
    /// </summary>
    public override void EndWork()
    {
    }
}
