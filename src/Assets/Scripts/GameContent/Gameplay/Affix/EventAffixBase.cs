/*
 * Affix run from GameData's event work list: SetOwner adds it there and UnInit removes it.
 * AutoWork returns true only when base.AutoWork passes and the owner is alive without sheep,
 * all-affix-lose or petrochemical debuffs.
 */
using UnityEngine;

public class EventAffixBase : AffixSkillBase
{
    public bool isExistForever = false;

    public EventAffixBase()
    {
        usageType = AffixUsageType.eEvent;
    }

    public override void SetOwner(Actor actor)
    {
        base.SetOwner(actor);
        GameData.AddEventWork(this);
    }

    protected override void UnInit()
    {
        GameData.RemoveEventWork(this);
    }

    public override bool AutoWork()
    {

        if (!base.AutoWork())
        {
            return false;
        }
        // A missing or dead owner, or a sheep or affix-lose debuff, unregisters a used affix.
        // Petrochemical only suspends it, so it stays listed. Both paths return false.
        if (owner == null
             || owner.state == ActorState.eDied
             || owner.IsHasDebuffState(ActorDebuffState.eSheep)
             || owner.IsHasDebuffState(ActorDebuffState.eAllAffixLose))
        {
            if (isUsed)
            {
                UnInit();
            }
        }
        else
        {
            if (owner.IsHasDebuffState(ActorDebuffState.ePetrochemical))
            {
                if (isUsed)
                {
                    Suspend();
                }
            }
            else
            {
                return true;    
            }
        }
        return false;
    }
}
