/*
 * Decides when story events fire. A single EventManager affix, attached to the hero, checks on
 * each AutoWork for entry events and four fixed event types. Candidates in
 * GameData.eventManagerList must be non-random, seen at most once, match every condition and pass
 * their trigger-rate roll; each such event is removed from that list, marked checked and passed to
 * EventDispatcher.AddEvent. Random events are pulled separately by GetOneRandomEvent, which also
 * switches off entry checks while one is in play.
 */
using System.Collections.Generic;

using UnityEngine;

class EventManager : EventAffixBase
{
    public static EventManager manager;

    /// <summary>
    /// Set to false by GetOneRandomEvent when it hands out an event, and back to true when it finds
    /// none. AutoWork checks entry events only while this is true.
    /// </summary>
    protected bool isCheckEntryEvent = true;

    public static bool isBanned = false;

    public EventManager()
    {
        this.isExistForever = true;
        this.isTargetSelf = true;
    }

    public static void Start()
    {
        // Recomputed on every call, even when the manager already exists, so continuing a saved
        // game bans events.
        if (!GameData.isNewGame)
        {
            isBanned = true;
        }
        else
        {
            isBanned = false;
        }

        // Only one manager is created. Stop must run first to rebuild it for a new hero.
        if (manager != null) return;

        AffixBaseAttribute attr = new AffixBaseAttribute();
        attr.affixName = "EventManager";

        manager = new EventManager();
        manager.SetAffixAttr(attr);
        manager.SetOwner(Hero.GetCurHero());
        manager.SetTarget(Hero.GetCurHero());

        manager.isCheckEntryEvent = true;
    }

    public static void Stop()
    {
        if (manager != null)
        {
            manager.RemoveTarget();
            manager = null;
        }
    }

    public override bool AutoWork()
    {
        if (!base.AutoWork() || GameData.isBossBattle || isBanned) return false;

        // The entry check runs only when the eIsDisplayByEnter condition is set.
        // CheckEnterEventTrigger then clears that condition, so it runs once per entry.
        if (GameData.condsMap[QuestEventCondType.eIsDisplayByEnter] && isCheckEntryEvent)
        {
            CheckEnterEventTrigger();
        }


        CheckEventTriggerByType(QuestEventType.eRoomOfOrcs2);
        CheckEventTriggerByType(QuestEventType.eResetMan2);
        CheckEventTriggerByType(QuestEventType.eMinionOfDemonRage2);
        CheckEventTriggerByType(QuestEventType.eHellKitchen2);

        return true;
    }

    public static void CheckEnterEventTrigger(bool isInSubScene = false)
    {
        if (GameData.gameMode != GameMode.eNormal || isBanned) return;

        // Walking backwards means removing the current element shifts only entries already
        // visited.
        for (int i = GameData.eventManagerList.Count - 1; i >= 0; i--)
        {
            EventAttribute evtAttr = GameData.eventManagerList[i];

            if (evtAttr != null 
                && !evtAttr.isRandom
				&& evtAttr.isInSubScene == isInSubScene
				&& evtAttr.isAppearedOnce <= 1

                && IsHasCond(evtAttr.condList, QuestEventCondType.eIsDisplayByEnter)
                && CheckConds(evtAttr.condList)
                
                && !evtAttr.isChecked
                && CommonUtils.CheckRate(evtAttr.triggerRate)
                )
            {
				// The event is removed and marked checked whether or not AddEvent accepted it.
				EventDispatcher.AddEvent(evtAttr);

                GameData.eventManagerList.Remove(evtAttr);
                evtAttr.isChecked = true;
            }
        }

		// Cleared even when nothing fired. The early return above leaves it untouched.
		GameData.condsMap[QuestEventCondType.eIsDisplayByEnter] = false;
	}

    public void CheckNonrandomEventTrigger()
    {
        if (GameData.gameMode != GameMode.eNormal || isBanned) return;

        for (int i = GameData.eventManagerList.Count - 1; i >= 0; i--)
        {
            EventAttribute evtAttr = GameData.eventManagerList[i];

            if (evtAttr != null
                && !evtAttr.isRandom
                && evtAttr.isAppearedOnce <= 1

                && CheckConds(evtAttr.condList)
                )
            {
                // A matching event is removed and marked checked even when its rate roll fails or
                // it was already checked, so it gets a single chance.
                if (!evtAttr.isChecked && CommonUtils.CheckRate(evtAttr.triggerRate))
                {
                    EventDispatcher.AddEvent(evtAttr);
                }

                GameData.eventManagerList.Remove(evtAttr);
                evtAttr.isChecked = true;
            }
        }

        GameData.condsMap[QuestEventCondType.eIsDisplayByEnter] = false;
    }

    /// <summary>
    /// Like the entry check, but limited to one event type, with no sub-scene filter. It does not
    /// touch the entry condition.
    /// </summary>
    public static void CheckEventTriggerByType(QuestEventType type)
    {
        if (GameData.gameMode != GameMode.eNormal || isBanned) return;

        for (int i = GameData.eventManagerList.Count - 1; i >= 0; i--)
        {
            EventAttribute evtAttr = GameData.eventManagerList[i];

            if (evtAttr != null
                && !evtAttr.isRandom
                && evtAttr.type == type

                && evtAttr.isAppearedOnce <= 1

                && CheckConds(evtAttr.condList)
                
                && !evtAttr.isChecked
                && CommonUtils.CheckRate(evtAttr.triggerRate)
                )
            {
                EventDispatcher.AddEvent(evtAttr);

                GameData.eventManagerList.Remove(evtAttr);
                evtAttr.isChecked = true;
            }
        }
    }

    /// <summary>
    /// Returns the matching random event nearest the end of the list, or null. The static manager
    /// must exist, since its flag is set on both paths.
    /// </summary>
    public static EventAttribute GetOneRandomEvent(bool isInSubScene)
    {
        if (GameData.gameMode != GameMode.eNormal || isBanned) return null;

        for (int i = GameData.eventManagerList.Count - 1; i >= 0; i--)
        {
            EventAttribute evtAttr = GameData.eventManagerList[i];

            if (evtAttr != null 

                && evtAttr.isRandom

                && evtAttr.isAppearedOnce <= 1

                && CheckConds(evtAttr.condList) 
                
                && !evtAttr.isChecked 
                && CommonUtils.CheckRate(evtAttr.triggerRate)

				&& evtAttr.isInSubScene == isInSubScene
			)
            {
                GameData.eventManagerList.Remove(evtAttr);
                evtAttr.isChecked = true;

                manager.isCheckEntryEvent = false;
				
                return evtAttr;
            }
        }

        manager.isCheckEntryEvent = true;

        return null;
    }

    protected static bool IsHasCond(List<EventCondAttribute> condList, QuestEventCondType type)
    {
        if (condList == null || type == QuestEventCondType.eNone)
        {
            return false;
        }

        foreach (EventCondAttribute c in condList)
        {
            if (c.type == type)
            {
                return true;
            }
        }

        return false;
    }

    protected static bool CheckConds(List<EventCondAttribute> condList)
    {
        // An event with no condition list always passes.
        if (condList == null) return true;

        foreach (EventCondAttribute c in condList)
        {
            // Each condition's expected bool must equal the current flag. One mismatch fails the
            // whole list.
            if (c.cond != GameData.condsMap[c.type])
            {
                return false;
            }
        }

        return true;
    }
}
