/*
 * Maps auxiliary_templete rows to auxiliary settings keyed by type. GetAuxiliaryMap loads every
 * row, localizes its name and detail, and returns a map from type to row, which is empty when
 * loading returns null. Change2Showed stores the isShowed flag back to the database.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[DBTableAttr( "auxiliary_templete" )]
public class AuxiliaryAttribute : DbObjectBase<AuxiliaryAttribute>
{
    [DBFieldAttr( "id" )]
    public int id;
    [DBFieldAttr( "type" )]
    public AuxiliaryType type;
    [DBFieldAttr( "name" )]
    public string name = string.Empty;
    [DBFieldAttr( "effect_val" )]
    public float effectVal;
    [DBFieldAttr( "appear_nums" )]
    public int appearNums;
    [DBFieldAttr( "detail" )]
    public string detail = string.Empty;
    [DBFieldAttr( "isShowed" )]
    public bool isShowed;    // 表示UI已读取并呈现

    public void Change2Showed(bool state)
    {
        isShowed = state;
        List<CoupleItem> paramList = new List<CoupleItem>();
        // The flag is written as 1 or 0, the integer form of the bool, and only that column is
        // updated.
        paramList.Add(new CoupleItem("isShowed", Convert.ToInt32(isShowed).ToString()));
        UpdateDataToDb(paramList);
    }

    public static Dictionary<AuxiliaryType, AuxiliaryAttribute> GetAuxiliaryMap()
    {
        List<AuxiliaryAttribute> tempAttrs = GetAllDataFromDb();
        Dictionary<AuxiliaryType, AuxiliaryAttribute> resultMap = new Dictionary<AuxiliaryType, AuxiliaryAttribute>();
        if (tempAttrs != null)
        {
            foreach (AuxiliaryAttribute temp in tempAttrs)
            {
                temp.name = GameData.localizationDBMap[temp.name];
                temp.detail = GameData.localizationDBMap[temp.detail];
                // Dictionary.Add throws when two rows share a type, so each type can appear only
                // once in the table.
                resultMap.Add(temp.type, temp);
            }
        }
        return resultMap;
    }
}
