/*
 * Runs queued story events one at a time through the Dialogue System. AddEvent queues an event.
 * Dispatcher then copies hero stats, star counts and condition flags into Lua, spawns a
 * short-lived NPC carrying the event's conversation and waits. Lua observers pick up the results
 * the conversation writes back: condition changes, event outcomes, and the end flag that lets the
 * next event start. The static queue and curEvent are shared across the game.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using PixelCrushers.DialogueSystem;
using PixelCrushers.DialogueSystem.NGUI;
using Language.Lua;

using UnityEngine;

class EventDispatcher : Singleton2Mono<EventDispatcher>
{
    /// <summary>
    /// Waiting events. AddEvent caps the count, and Dispatcher takes from the front.
    /// </summary>
    public static List<EventAttribute> eventList = new List<EventAttribute>();

    public static EventAttribute curEvent = null;

    public DialogueSystemController controller;

    /// <summary>
    /// Gate for the next dispatch. Dispatcher clears it when an event starts, and only
    /// OnDialogueEnd or ClearEventList set it again, so one conversation runs at a time.
    /// </summary>
    protected bool isNext = true;

    /// <summary>
    /// 使其他预制随npc变动
    /// </summary>
    public static Vector3 CurNpcPos
    {
        get;set;
    }

    // Use this for initialization
    protected void Start()
    {
        SetIntance(this);

        // Each watched variable is checked at every dialogue entry. The handlers reset their
        // variable afterwards so the same value is not handled twice.
        DialogueManager.AddLuaObserver("Variable['IsDialogueEnd']", LuaWatchFrequency.EveryDialogueEntry,
           OnDialogueEnd);

        DialogueManager.AddLuaObserver("Variable['EventState']", LuaWatchFrequency.EveryDialogueEntry,
           OnEventState);

        DialogueManager.AddLuaObserver("Variable['EventResult']", LuaWatchFrequency.EveryDialogueEntry,
           OnEventResult);

        // Exposes the three public methods at the bottom to conversation Lua under the same names.
        Lua.RegisterFunction("ClampValue", this, GetType().GetMethod("ClampValue"));
        Lua.RegisterFunction("ChangeGodType2Num", this, GetType().GetMethod("ChangeGodType2Num"));
        Lua.RegisterFunction("ChangeMonsterType2Num", this, GetType().GetMethod("ChangeMonsterType2Num"));

        StartCoroutine(Dispatcher());

        controller = gameObject.GetComponent<DialogueSystemController>();
    }

    /// <summary>
    /// Drops every queued event. The running conversation is stopped and the dispatch gate reopened
    /// only when the "Dialogue Manager" object is found.
    /// </summary>
    public void ClearEventList()
    {
        Debug.Log("Clear events");
        eventList.Clear();

        GameObject go = GameObject.Find("Dialogue Manager");
        if (go != null)
        {
            if(controller == null)
                controller = go.GetComponent<DialogueSystemController>();

            controller.StopConversation();

            isNext = true;

            curEvent = null;

        }
    }

    protected void OnDialogueEnd(LuaWatchItem luaWatchItem, Lua.Result newValue)
    {
        if (newValue.AsBool)
        {
            curEvent = null;
            isNext = true;
        }

        // Setting it back to false means the next conversation's end shows up as a fresh true.
        DialogueLua.SetVariable("IsDialogueEnd", false);
    }

    protected void OnEventState(LuaWatchItem luaWatchItem, Lua.Result newValue)
    {
        LuaTableWrapper envTable = newValue.AsTable;
        if (envTable == null) return;

        foreach (string key in envTable.Keys)
        {
            // Each key must be a QuestEventCondType name, and each value a bool. Enum.Parse throws
            // on an unknown name.
            QuestEventCondType type = (QuestEventCondType)Enum.Parse(typeof(QuestEventCondType), key);
            GameData.SetCondState(type, (bool)envTable[key]);
        }

        // Cleared so the same table is not applied again at the next dialogue entry.
        DialogueLua.SetVariable("EventState", null);
        DoExtraWork();
    }

    protected void OnEventResult(LuaWatchItem luaWatchItem, Lua.Result newValue)
    {
        LuaTableWrapper envTable = newValue.AsTable;
        if (envTable == null || envTable.luaTable == null) return;

        LuaTable curTable = envTable.luaTable as LuaTable;
        foreach (LuaValue key in curTable.Keys)
        {
            // Keys name QuestEventResultType values. A plain value is passed on as a float, and a
            // nested table is handed over whole.
            QuestEventResultType type = (QuestEventResultType)Enum.Parse(typeof(QuestEventResultType), (key.ToString()));
            Lua.Result rs = new Lua.Result(curTable.GetValue(key));
            if (!rs.IsTable)
            {
                EventResultFactory.DoneByType(type, rs.AsFloat);
            }
            else
            {
                EventResultFactory.DoneByTable(type, (LuaTable)rs.luaValue);
            }
        }

        DialogueLua.SetVariable("EventResult", null);
    }

    protected void DoExtraWork()
    {
        // necAppearFloor 0 means not yet set. Example: with the old-diary condition true on level
        // 10, it becomes 13, 14 or 15, because the integer Random.Range excludes 6.
        if (GameData.necAppearFloor == 0 && GameData.condsMap[QuestEventCondType.eHasOldDiary])
        {
            GameData.necAppearFloor = GameData.GetCurrentLevel() + UnityEngine.Random.Range(3, 6);
        }
    }

    public static void AddEvent(EventAttribute e, int listUpperLimit = 1)
    {
        // Events are accepted only in normal game mode.
        if (GameData.gameMode != GameMode.eNormal) return;
        

        Debug.Log("Add event =>" + e.conversationName);
        // With the default limit of 1, an event offered while another is still queued is dropped,
        // not queued.
        if (eventList.Count < listUpperLimit)
        {
            eventList.Add(e);
        }

    }

    protected IEnumerator Dispatcher()
    {
        while (true)
        {
            if (eventList.Count > 0)
            {
                Debug.Log("event count => " + eventList.Count + ", state => " + isNext);
            }

            // The Lua state is filled before the NPC is spawned, so the conversation reads current
            // stats, star counts and condition flags.
            if (eventList.Count > 0 && isNext)
            {
                isNext = false;

                curEvent = eventList[0];

                SetLuaVariables();
                SetLuaFields();
                GenerateRandomSeed();

                GenerateNpc(curEvent);

                eventList.RemoveAt(0);

                // Only a count of 1 is raised, to 2, and saved. EventManager skips counts above 1,
                // so such an event is not offered again.
                if (curEvent.isAppearedOnce == 1)
                {
                    curEvent.isAppearedOnce++;
                    curEvent.UpdateDataToDb();
                }

                Debug.Log("Dispatcher event =>" + curEvent.conversationName);

                // After a dispatch, the next check waits a second. Otherwise the loop polls every
                // frame.
                yield return new WaitForSeconds(1.0f);
            }

            yield return 0;
        }
    }

    protected void GenerateNpc(EventAttribute e)
    {
        UnityEngine.Object obj = Resources.Load(GameData.GetBattlePrefabPath("Npc"), typeof(GameObject));
        GameObject curNonrandomNpc = GameObject.Instantiate(obj as GameObject);
        curNonrandomNpc.name = e.npcName;

        ConversationTrigger trigger = curNonrandomNpc.GetComponent<ConversationTrigger>();
        if (trigger != null)
        {
            trigger.conversation = e.conversationName;
        }

        OverrideActorName actorNameOverride = curNonrandomNpc.GetComponent<OverrideActorName>();
        if (actorNameOverride != null)
        {
            actorNameOverride.overrideName = e.npcName;
        }


        // The NPC object is removed two seconds after spawning.
        UnityEngine.Object.Destroy(curNonrandomNpc, 2.0f);

        if (controller != null)
        {
            NGUIDialogueUI ui = controller.DialogueUI as NGUIDialogueUI;
			
            // The dialogue panel tweens in from the position stored in CurNpcPos.
            ui.dialogue.positionTween.from = CurNpcPos;
            ui.dialogue.positionTween.PlayForward();

            ui.dialogue.scaleTween.PlayForward();
        }
    }

    protected void GenerateRandomSeed()
    {
        float randomSeed = UnityEngine.Random.Range(0.0f, 1.0f);
        DialogueLua.SetVariable("RandomSeed", randomSeed);
    }

    protected void SetLuaVariables()
    {
        if (Hero.GetCurHero() != null)
        {
            EquipAttribute attr = Hero.GetCurHero().GetTotalAttrVal();
            DialogueLua.SetVariable("Stamina", attr.stamina);
            DialogueLua.SetVariable("Intelligence", attr.intelligence);
            DialogueLua.SetVariable("Strength", attr.strength);
            DialogueLua.SetVariable("Dex", attr.dex);

            DialogueLua.SetVariable("Coins", GameData.userProperty.goldCoins);
            DialogueLua.SetVariable("HeroType", Hero.GetCurHero().heroType.ToString());
            DialogueLua.SetVariable("PropCount", PropUIManager.GetPropNum());
            DialogueLua.SetVariable("IsLevelCleared", KillAllMonsterTask.isCompleted);

            if (SubSceneManager.arenaAttr != null)
            {
                DialogueLua.SetVariable("Deposit", SubSceneManager.arenaAttr.deposit);
            }
            else
            {
                // With no arena data, Deposit is set to 0 so conversations always find a number.
                DialogueLua.SetVariable("Deposit", 0);
            }
        }
    }

    protected void SetRuneFieldsByType(SceneStarType mainType)
    {
        // Sub-types 1 to 3 are written as fields of the Lua table named after the main type, each
        // holding the star count.
        for (int i = 1; i < 4; i++)
        {
            SceneStarSubType st = (SceneStarSubType)i;
            int num = UserStarsAttribute.GetStarNumsBySubType(GameData.starList, mainType, st);
            DialogueLua.SetItemField(mainType.ToString(), st.ToString(), num);
        }
    }

    protected void SetEventCondField()
    {
        foreach(QuestEventCondType t in GameData.condsMap.Keys)
        {
            DialogueLua.SetItemField("EventCond", t.ToString(), GameData.condsMap[t]);
        }
    }

    protected void SetLuaFields()
    {
        if (Hero.GetCurHero() != null)
        {
            SetRuneFieldsByType(SceneStarType.eCopper);
            SetRuneFieldsByType(SceneStarType.eSilver);
            SetRuneFieldsByType(SceneStarType.eGold);
        }

        SetEventCondField();
    }

    /// <summary>
    /// For lua function, int随机取值
    /// </summary>
    /// <returns></returns>
    public double ClampValue(double min, double max)
    {
        // Integer Random.Range excludes its max, so +1 makes both ends possible. Example: (1, 3)
        // yields 1, 2 or 3. Fractions are truncated first, so 2.9 acts as 2.
        return (double)(UnityEngine.Random.Range((int)min, (int)max + 1));
    }

    public double ChangeGodType2Num(string typeStr)
    {
        // Lua numbers are doubles, so the enum's underlying value is returned as one. Names must
        // match exactly, or Enum.Parse throws.
        GodType type = (GodType)Enum.Parse(typeof(GodType), typeStr);
        return (double)type;
    }

    public double ChangeMonsterType2Num(string typeStr)
    {
        MonsterType type = (MonsterType)Enum.Parse(typeof(MonsterType), typeStr);
        return (double)type;
    }
}
