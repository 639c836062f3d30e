/*
 * Silences the hero's skills while any instance of this affix is active, using a static counter
 * shared by all instances so that several silencing owners can overlap. SetOwner calls Resume at
 * once, which increments the counter, disables the skill UI and pushes the counter to the silence
 * debuff display. Suspend decrements the counter and re-enables skills only when it falls to zero
 * or below.
 */
using UnityEngine; 

public class SkillLockAffix : EventAffixBase
{
    /// <summary>
    /// Number of active silences, shared by every instance; Flush can overwrite it with an absolute
    /// value.
    /// </summary>
    public static int refCount = 0; 

    public SkillLockAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner( Actor actor )
    {
        base.SetOwner( actor );
        Resume();
    }

    public override void Resume()
    {
        base.Resume();
        refCount++;
        SkillUIBase.SetSkillEnable( false );
		BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eSlience, refCount); 
        SkillFxManager.ShowSilenceSkillFx();
        isUsed = true;
    }
      
    public override void Suspend()
    {
        base.Suspend();
        refCount--;
        if (refCount <= 0)
        {
            SkillUIBase.SetSkillEnable(true);            
        }
        isUsed = false;
    }

    protected override void UnInit()
    {
        base.UnInit();
        // Only an instance still marked used gives back its count, so an already suspended affix
        // is not decremented again; the debuff display is then refreshed with whatever count
        // remains.
        if (isUsed) Suspend();        
        BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eSlience, refCount);     
    }

    /// <summary>
    /// Sets the counter outright: Flush(2) disables skills and shows 2 on the silence debuff, while
    /// Flush(0) or any negative value enables skills and shows 0.
    /// </summary>
    public static void Flush(int count)
    {
        refCount = count;
        if (refCount > 0)
        {
            SkillUIBase.SetSkillEnable(false);
            BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eSlience, refCount); 
            
        }
        else
        {
            SkillUIBase.SetSkillEnable(true); 
			BuffManagerBase.GetInstance().setDeBuff(ActorDebuffState.eSlience, 0);
        }
    }
}
