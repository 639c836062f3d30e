using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;

//事件条件表

// title: id                       #no#       mediumint unsigned, @事件ID，唯一标识@
// title: event_id                 #no#       mediumint unsigned，@事件id，关联event_templete@  
// title: type                     #no#       mediumint unsigned, @事件条件类型@
// title: cond                     #no#       bool, @事件触发条件是否为and@  

[DBTableAttr("event_cond_templete")]
public class EventCondAttribute : DbObjectBase<EventCondAttribute>
{
    [DBFieldAttr("id")]
    public int                          id;
    [DBFieldAttr("event_id")]
    public int                          eventId;
    [DBFieldAttr("type")]
    public QuestEventCondType           type;
    /// <summary>
    /// True when the event's conditions combine with AND.
    /// </summary>
    [DBFieldAttr("cond")]
    public bool                         cond;

    public EventCondAttribute()
    {
    }

    /// <summary>
    /// Returns the rows whose event_id equals eventId. EventAttribute stores the result directly in
    /// condList.
    /// </summary>
    public static List<EventCondAttribute> GetByEventId(int eventId)
    {
        List<TripleItem> cond = new List<TripleItem>();
        cond.Add(new TripleItem("event_id", "=", eventId.ToString()));
        List<EventCondAttribute> list = GetDataFromDb(cond, null, false);
       
        return list;

    }
}
