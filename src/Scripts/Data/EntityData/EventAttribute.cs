/*
 * Loads quest event templates from event_templete and fills each one's condList with its rows from
 * event_cond_templete, running one condition query per event. condList and isChecked carry no
 * DBFieldAttr, so they exist only on the loaded objects. isAppearedOnce is an int count that
 * UpdateAppearCounts and ResetEvent write back to the database.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

//事件属性表

// id	
// type	事件类型
// trigger_rate	触发概率
// npc_name	    npcname
[DBTableAttr("event_templete")]
public class EventAttribute : DbObjectBase<EventAttribute>
{
    [DBFieldAttr("id")]
    public int                          id;
    [DBFieldAttr("type")]
    public QuestEventType               type;
    [DBFieldAttr("trigger_rate")]
    public float                        triggerRate;
    [DBFieldAttr("npc_name")]
    public string                       npcName;
    [DBFieldAttr("conversation_name")]
    public string                       conversationName;
    [DBFieldAttr("is_random")]
    public bool                         isRandom;
    [DBFieldAttr("is_in_sub_scene")]
    public bool                         isInSubScene;
    [DBFieldAttr("is_appeared_once")]
    public int                          isAppearedOnce;
    

    //原有的事件条件值转移到eventCond表里
    public List<EventCondAttribute>     condList;

    public bool                         isChecked = false;      // 本次建筑环境是否检查过

    public EventAttribute()
    { }

    public static List<EventAttribute> GetEventsList()
    {
        // Every row is loaded, and a null result is passed back as null rather than as an empty
        // list.
        List<EventAttribute> eventList = GetAllDataFromDb(false);
        if (eventList != null)
        {
            foreach (EventAttribute attr in eventList)
            {
                attr.condList = EventCondAttribute.GetByEventId(attr.id);
            }
        }
        return eventList;
    }

    /// <summary>
    /// Ids with no matching row are skipped, so the result can be shorter than idList; a null
    /// idList throws.
    /// </summary>
    public static List<EventAttribute> GetEventsListByIdList(List<int> idList)
    {
        List<EventAttribute> eventList = new List<EventAttribute>();
        foreach (int id in idList)
        {
            EventAttribute attr = GetDataById(id, false);
            if (attr != null)
            {
                attr.condList = EventCondAttribute.GetByEventId(attr.id);
                eventList.Add(attr);
            }
        }
        return eventList;
    }

    /// <summary>
    /// Sets the count and writes only the is_appeared_once column.
    /// </summary>
    public void UpdateAppearCounts(int appearCounts)
    {
        isAppearedOnce = appearCounts;
        List<CoupleItem> ci = new List<CoupleItem>();
        ci.Add(new CoupleItem("is_appeared_once", isAppearedOnce.ToString()));
        UpdateDataToDb(ci);
    }

    /// <summary>
    /// Any count above 1 drops back to 1 and its whole row is rewritten; for example, 3 becomes 1,
    /// while 0 and 1 stay as they are. GetEventsList also loads every event's conditions here.
    /// </summary>
    public static void ResetEvent()
    {
        List<EventAttribute> eventList = GetEventsList();
        if (eventList.IsListValid())
        {
            
            foreach (EventAttribute ea in eventList)
            {
                // 临时解决活动结束，复活免战牌消失问题
                if (ea.isAppearedOnce > 1)
                {
                    ea.isAppearedOnce = 1;
                    ea.UpdateDataToDb();
                }
            }
        }
    }
}
