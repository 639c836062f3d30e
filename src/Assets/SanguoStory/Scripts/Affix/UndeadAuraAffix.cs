/*
 * Gives other living monsters the undead-ex buff while at least one aura owner is active. A static
 * list shared by all instances records which monsters are already buffed, so each one is buffed
 * only once. A static refCount tracks how many auras are active. Resume and AutoWork call
 * CheckMonsters to catch newly available monsters, and when the count reaches zero the buff is
 * removed from every recorded monster and the shared state is reset.
 */
using UnityEngine; 
using System.Collections.Generic; 

public class UndeadAuraAffix : EventAffixBase
{
    /// <summary>
    /// Shared by all instances: holds the monsters given the buff, used both to skip duplicates and
    /// to find which monsters to clear.
    /// </summary>
    protected static List<Monster> monsterList = new List<Monster>();
    public static int refCount = 0;

    public UndeadAuraAffix()
    {
        isTargetSelf = true;
        isClearByLevel = true;
    }

    public override void SetOwner( Actor actor )
    {
        base.SetOwner( actor );
        Resume();
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork())
        {
            return false;
        }

        if (isUsed && !isSuspend)
        {
            CheckMonsters();
        }
        return true;
    }
        

    public override void Resume()
    {
        base.Resume();        

        HelpBehavior.SetMonsterDomainEffect( ( Monster )owner, true );
        CheckMonsters();
        refCount++;
        isUsed = true;
    }

    public override void Suspend()
    {
        base.Suspend();

        HelpBehavior.SetMonsterDomainEffect( ( Monster )owner, false );
        // Only an instance that was counted in Resume decrements, so repeated Suspend calls do not
        // lower the count twice.
        if (isUsed)
        {
            refCount--;
        }
        if (refCount <= 0)
        {
            for ( int i = 0; i < monsterList.Count; i ++ )
            {
                Monster monster = monsterList[i];
                // The owner is skipped here, just as CheckMonsters never adds it.
                if (monster != null && monster != owner)
                {
                    monster.RemoveBuffState(ActorBuffState.eUndeadEx);
                }                
            }
            Reset();
        }
        isUsed = false;
    }

    protected void CheckMonsters()
    {
        List<Monster> monsters = GameData.GetAvailableMonsterList();
        for (int i = 0; i < monsters.Count; i++)
        {
            Monster monster = monsters[i];
            // Monsters that carry the elite undead aura themselves are left out.
            if (monster != null && monster.state != ActorState.eDied && monsterList.IndexOf(monster) == -1 && monster != owner && !monster.IsHasAffix(MonsterAffixType.eEliteUndeadAura))
            {
                monster.AddBuffState(ActorBuffState.eUndeadEx);
                monsterList.Add(monster);
            }
        }
    }

    protected override void UnInit()
    {
        Suspend();
        base.UnInit();
    }

    /// <summary>
    /// Clears only the shared list and counter; buffs already given remain on the monsters.
    /// </summary>
    public static void Reset()
    {
        monsterList.Clear();
        refCount = 0;
    }
}
