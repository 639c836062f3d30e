/*
 * Serializable snapshots of an unfinished game. GameStashInfo holds the level, scene, quest
 * events, conditions and special-mode data, and CheckDataValid rejects it when any of its four
 * collections is null. GodStashInfo holds a god's type, level and betrayal flag.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

using System.Collections.Generic;   // 字典类

[Serializable]
public class GameStashInfo
{
    /// <summary>
    /// Defaults to true, so a fresh snapshot counts as a safe exit.
    /// </summary>
    public bool isSafeExit = true;                          // 是否安全退出游戏，强制杀进程是不安全的
    public ConquerType conquerType;                         // 当前关卡的征服类型
    public SceneMode sceneMode;                            // 当前所处场景类型  
    public int curLvl;                                      // 当前关卡数
    public int userKeys;                                    // 提示钥匙个数，使用后减一
    public Dictionary<int, bool> preAppearMap = new Dictionary<int, bool>();    // 先出现后消失记录
    public SpecialSceneType curSpecialSceneType;            // 当前特殊场景类型   
    public List<int> eventIdList = new List<int>();         // 当前关卡事件存储   
    public Dictionary<QuestEventCondType, bool> condsMap = new Dictionary<QuestEventCondType, bool>();       // 条件存储
    public List<MonsterType> banAutoAttacRemotekMonsterList = new List<MonsterType>();     // 记录死亡圣女被自动锁定的怪物
    public GameMode preGameMode;                                                           // 进入死亡圣女或吸血鬼玩法时的普通游戏模式
    public int vampireFindWitchCount;                                                      // 吸血鬼找到的死亡圣女个数
    /// <summary>
    /// This logs and returns false if any collection is null, so callers can refuse the snapshot
    /// before reading its fields.
    /// </summary>
    public bool CheckDataValid()
    {
        if(preAppearMap == null || eventIdList == null || condsMap == null || banAutoAttacRemotekMonsterList == null)
        {
            Debug.Log("GameStashInfo CheckDataValid false");
            return false;
        }
        return true;
    }
}

[Serializable]
public class GodStashInfo
{
    public GodType type;
    public int curLvl;
    public bool isBetrayal;
}
