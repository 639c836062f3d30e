/*
 * When the effect ends, destroys it and moves four levels ahead, stopping at level 20 or 50 if the
 * jump would pass one of them.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TransferPalaceFx : FxWorkBase
{
    public TransferPalaceFx()
    {
    }

    protected override void EndWork()
    {
        base.EndWork();
        NGUITools.Destroy(base.gameObject);
        int levelStep = 4;
        int currentLevel = GameData.GetCurrentLevel();
        int targetLevel = currentLevel + levelStep;
        // For example, level 18 gives 22, which is clamped to 20.
        if (currentLevel < 20 && targetLevel > 20)
        {
            targetLevel = 20;
        }
        else if (currentLevel < 50 && targetLevel > 50)
        {
            targetLevel = 50;
        }
        DiabloScene.GotoLevel(targetLevel, null);
    }
}
