/*
 * Reads and updates hint_templete rows, each holding a hint for a floor and whether it has been
 * shown. GetByLevel picks the first unshown hint for a floor, with its detail translated. The
 * update methods write is_showed back as 0 or 1, and ResetAllState clears the flag on every row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[DBTableAttr("hint_templete")]
public class HintAttribute : DbObjectBase<HintAttribute>
{
    [DBFieldAttr("id")]
    public int id;
    [DBFieldAttr("floor_index")]
    public int floorIndex;
    [DBFieldAttr("is_showed")]
    public bool isShowed;
    [DBFieldAttr("is_entry_show")]
    public bool isEntryShow;
    [DBFieldAttr("detail")]
    public string detail = string.Empty;
    public static HintAttribute GetByLevel(int level)
    {
        List<TripleItem> conditions = new List<TripleItem>();
        conditions.Add(new TripleItem("floor_index", "=", level.ToString())); 
		// Only hints still marked 0 are returned, so once a floor's hint is flagged true this
		// lookup no longer finds it.
		conditions.Add(new TripleItem("is_showed", "=", "0")); 
		List<HintAttribute> listHintAttr = GetDataFromDb(conditions);
        if(listHintAttr!=null && listHintAttr.Count>0){
            listHintAttr[0].detail =GameData.localizationDBMap[listHintAttr[0].detail];
            return listHintAttr[0];
        }

        return null;
    }

    public bool UpdateShowState(bool state)
    {
        isShowed=state;
        List<CoupleItem> updateRow=new List<CoupleItem>();
        // Convert.ToInt32 turns true into 1 and false into 0 before the value is sent as text.
        updateRow.Add(new CoupleItem("is_showed", Convert.ToInt32(isShowed).ToString()));
 
        return UpdateDataToDb(updateRow,null);
    }
     public bool UpdateShowStateByIndex(bool state)
     {
        isShowed=state;
        List<CoupleItem> updateRow=new List<CoupleItem>();
        updateRow.Add(new CoupleItem("is_showed", Convert.ToInt32(isShowed).ToString()));
 
        List<CoupleItem> condition=new List<CoupleItem>();
        // Matches on floor_index, so every hint row on the same floor gets the new value, not only
        // this one.
        condition.Add(new CoupleItem("floor_index", floorIndex.ToString()));
        return UpdateDataToDb(updateRow,condition);
     }

    public static void ResetAllState(){
        List<HintAttribute> ret=GetAllDataFromDb();
        if(ret!=null){
            for(int i=0;i<ret.Count;i++){
              // Issues one separate update per row loaded.
              ret[i].UpdateShowState(false);
            }
        }
    }
}
