/*
 * Self-targeted prop that skips to the next level: outside boss battles it switches back to the
 * main scene if needed, then sends the player to the current level plus one.
 */
using UnityEngine;

public class DrillSkill : PropSkillBase
{
    public DrillSkill()
    {
        this.isTargetSelf = true;
    }

    public override bool CheckIsTrigger(ref string tips)
    {
        if (!base.CheckIsTrigger(ref tips))
        {
            return false;
        }
        // Boss battles are refused here with a tip and again in DoWork, which then returns false
        // without changing level.
        if (GameData.isBossBattle)
        {
            tips = Localization.Get("ppc_boss");
            return false;
        }
        return true;
    }

    public override bool DoWork()
    {
        base.DoWork();
        if (GameData.isBossBattle)
        {
            return false;
        }
        if (GameData.curSceneType != SceneType.eMain)
        {
            GameData.ChangeScene(SceneType.eMain);
        }
        DiabloScene.GotoLevel(GameData.GetCurrentLevel() + 1, null);
        return true;
    }
}
