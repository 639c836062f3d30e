/*
 * Scans every base equipment entry, logs each magic-quality one whose prefix and suffix ids are
 * both zero, then logs how many were found.
 */
using UnityEngine;

// 调试 GUI 工具：检查装备基础表中魔法装备的词缀 id 是否存在
public class EquipAffixVerify
{
    public static void Verify()
    {
        int bad = 0;
        foreach (EquipAttribute equip in GameData.equipBaseMap.Values)
        {
            if (equip.quality == EquipQuality.eMagic && equip.magicPrefixId == 0 && equip.magicSuffixId == 0)
            {
                bad++;
                Debug.Log("EquipAffixVerify: magic equip without affix " + equip.id);
            }
        }
        Debug.Log("EquipAffixVerify: done, " + bad + " problem(s)");
    }
}
