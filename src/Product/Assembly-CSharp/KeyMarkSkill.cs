/*
 * Prop skill that gathers every monster in the full monster list that holds a key and is exactly
 * alive, and asks HelpBehavior to show their keys.
 */
using System.Collections.Generic;

public class KeyMarkSkill : PropSkillBase
{
    public KeyMarkSkill()
    {
        isTargetAll = true;
    }

    public override bool DoWork()
    {
        base.DoWork();

        List<Monster> monsters = new List<Monster>();

        foreach (Monster monster in GameData.monsterList) {
            if (monster != null && monster.isHasKey && monster.state == ActorState.eAlive) {
                monsters.Add(monster);
            }
        }

        // Called even when nothing matches, with an empty list.
        HelpBehavior.GetInstance().ShowKeys(monsters);

        return true;
    }
}
