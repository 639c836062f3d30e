/*
 * Rebuilds the run bonuses on GameData from scratch: all ten extra fields are zeroed, then every
 * carry-over attribute's unlocked groups add their effect values through UpdateCarryOver. Zeroing
 * first lets InitCarryOver be called again without stacking on earlier totals. UpdateCarryOver on
 * its own only adds, so calling it for a level already counted by InitCarryOver adds that level
 * twice.
 */
using System.Collections.Generic;

// 继承（局外成长）：把已解锁的继承等级累加到 GameData 的额外加成上
public class CarryOverFactory
{
    public static void InitCarryOver()
    {
        GameData.extraHp = 0;
        GameData.extraMagic = 0;
        GameData.extraExp = 0;
        GameData.extraPriceOffRate = 0f;
        GameData.extraSoulOff = 0;
        GameData.extraLucky = 0;
        GameData.extraCoin = 0;
        GameData.extraSoul = 0;
        GameData.extraTrapImmuneRate = 0f;
        GameData.extraDropRate = 0f;

        List<CarryOverAttribute> list = CarryOverAttribute.GetCarryOverList();
        if (!CommonUtils.IsListValid(list))
        {
            // With no carry-over list at all, every bonus stays at zero.
            return;
        }
        foreach (CarryOverAttribute attr in list)
        {
            if (!CommonUtils.IsListValid(attr.groupList))
            {
                continue;
            }
            foreach (CarryOverGroupAttribute group in attr.groupList)
            {
                if (group.isUnlock)
                {
                    UpdateCarryOver(attr.type, group.effectVal);
                }
            }
        }
    }

    // 解锁一级继承时累加其效果值
    public static void UpdateCarryOver(CarryOverType type, float val)
    {
        // Integer bonuses take (int)val, which cuts toward zero, so 2.7 adds 2. The price,
        // trap-immune and drop rates keep the fraction. A type with no case here changes nothing.
        switch (type)
        {
            // eHp and eBlood both feed extraHp, and eMp and eMagic both feed extraMagic, so
            // unlocked levels of either type add together.
            case CarryOverType.eHp:
            case CarryOverType.eBlood:
                GameData.extraHp += (int)val;
                break;
            case CarryOverType.eMp:
            case CarryOverType.eMagic:
                GameData.extraMagic += (int)val;
                break;
            case CarryOverType.eExp:
                GameData.extraExp += (int)val;
                break;
            case CarryOverType.ePrice:
                GameData.extraPriceOffRate += val;
                break;
            case CarryOverType.eSoulCost:
                GameData.extraSoulOff += (int)val;
                break;
            case CarryOverType.eLucky:
                GameData.extraLucky += (int)val;
                break;
            case CarryOverType.eCoin:
                GameData.extraCoin += (int)val;
                break;
            case CarryOverType.eSoul:
                GameData.extraSoul += (int)val;
                break;
            case CarryOverType.eTrapImmue:
                GameData.extraTrapImmuneRate += val;
                break;
            case CarryOverType.eRuneStone:
                GameData.extraDropRate += val;
                break;
        }
    }
}
