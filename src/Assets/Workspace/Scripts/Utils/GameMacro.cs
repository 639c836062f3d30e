/*
 * Holds game-wide tuning values as mutable static fields: grid and layout sizes, backpack and slot
 * counts, drop rates, neighbour offsets, language tables and HUD positions. backpackSlotNum is
 * computed once, when the type initializes, from the row and column fields above it (3 × 4 = 12),
 * and does not follow later changes to them. The eight neighbors offsets circle the centre cell in
 * order; its even entries are exactly neighborsCross and its odd entries exactly
 * neighborsDiagonal. languageName, dialogueLanguage and displayLanguage line up by index with
 * eight entries each, so index 1 gives chs, zh-CHS and 简体中文.
 */
using UnityEngine;

/// <summary>
/// 游戏宏定义
/// </summary>
public class GameMacro
{
	// 怪物类型个数
	public static int monsterTypes = 9;

	// 关卡怪物数
	public static int levelMonsters = 20;

    // 行数
    public static int gridRowsMax = 5;

	// 列数
	public static int gridColsMax = 8;

    // 行数
    public static int gridRows = 7;

    // 列数
    public static int gridCols = 8;

	// 每个格子宽
	public static int gridWidth = 40;

	// 每个格子高
	public static int gridHeight = 40;

	// 场景格子左边第一个格子距离格子区域中心点横坐标距离差值
	public static int layoutLeftOrigin = -182;

	// 场景格子区域顶部第一个格子距离格子区域中心点纵坐标距离差值
	public static int layoutTopOrigin = 123;

    // 次级场景格子左边第一个格子距离格子区域中心点横坐标距离差值
    public static int layoutSubSceneLeftOrigin = -142;

    // 次级场景格子区域顶部第一个格子距离格子区域中心点纵坐标距离差值
    public static int layoutSubSceneTopOrigin = 83;

    // 默认背包页数
    public static int backpackNum = 1;

	// 默认背包格子行数
	public static int backpackSlotRow = 3;

	// 默认背包格子列数
	public static int backpackSlotCol = 4;

    // 默认背包格子行数iPhone用
    public static int backpackSlotRowIphone = 2;

    // 默认背包格子列数iPhone用
    public static int backpackSlotColIphone = 6;

    // 默认背包格子数
    public static int backpackSlotNum = backpackSlotRow * backpackSlotCol;

	// 装备栏格子数
	public static int equipSlotNum = 12;

	// 药瓶栏格子数
	public static int propSlotNum = 3;

	// 技能栏格子数
	public static int skillSlotNum = 3;

    // 敌人掉魔物质率
    public static float manaDropRate = 0.15f;

    // 怪物最大附魔个数
    public static int maxMonsterAffix = 1;

    // 斗技场边长
    public static int arenaSide = 3;

    // 斗技场第一个格子距离格子区域中心点左间距
    public static int arenaStartLeft = 1020;

    // 斗技场第一个格子距离格子区域中心点右间距
    public static int arenaStartTop = 1114;

    // 怪物掉物品概率
    public static float propDropRate = 0.5f;

    // 隐藏关墙壁数量
    public static int spaceWallNumber = 6;

    // 一个关卡允许杀死的最大怪物数目
    public static int maxMonstersKillInOneLvl = 30;

    // 3*3周围八个格子方向
    public static int[,] neighbors = {
        { 0, 1 }, { 1, 1 }, { 1, 0 }, { 1, -1 }, { 0, -1 }, { -1, -1 }, { -1, 0 }, { -1, 1 } };

    // 3*3周围上下左右四个格子方向
    public static int[,] neighborsCross = {
        { 0, 1 }, { 1, 0 }, { 0, -1 }, { -1, 0 } };

    // 3*3周围对角线上四个格子方向
    public static int[,] neighborsDiagonal = {
        { 1, 1 }, { 1, -1 }, { -1, -1 }, { -1, 1 } };

    /// <summary>
    /// Each HUD position depends on GameData.IsIOS169; for the HP, MP and SP bars, hero, armor and
    /// attack positions only y differs, 30 units higher on that layout, e.g. HP bar y 114 versus
    /// 84.
    /// </summary>
    public static Vector2 HeroHPBarPosition
    {
        get { return GameData.IsIOS169 ? new Vector2(192, 114) : new Vector2(192, 84); }
    }
    public static Vector2 HeroMPBarPosition
    {
        get { return GameData.IsIOS169 ? new Vector2(226, -20) : new Vector2(226, -50); }
    }
    public static Vector2 HeroSPBarPosition
    {
        get { return GameData.IsIOS169 ? new Vector2(163, -20) : new Vector2(163, -50); }
    }
    public static Vector2 HeroPosition
    {
        get { return GameData.IsIOS169 ? new Vector2(193, 119) : new Vector2(193, 89); }
    }
    public static Vector2 HeroCoinStart
    {
        // Coin and key start points move on both axes: on the IOS169 layout both sit at x -282,
        // otherwise at x 153 and 224 with y 179.
        get { return GameData.IsIOS169 ? new Vector2(-282, 93) : new Vector2(153, 179); }
    }
    public static Vector2 HeroKeyStart
    {
        get { return GameData.IsIOS169 ? new Vector2(-282, -128) : new Vector2(224, 179); }
    }
    public static Vector2 HeroArmorStartX
    {
        get { return GameData.IsIOS169 ? new Vector2(236, 85) : new Vector2(236,55); }
    }
    public static Vector2 HeroAtkStart
    {
        get { return GameData.IsIOS169 ? new Vector2(160, 85) : new Vector2(160, 55); }
    }

    // 语言种类数
    public static string[] languageName = {
        "en",
        "chs",
        "jap",
        "ger",
        "fr",
        "spa",
        "por",
        "rus"
    };

    // 配音语言
    public static string[] dialogueLanguage = {
        "EN",
        "zh-CHS",
        "JAP",
		"GER",
		"FR",
		"SPA",
		"POR",
		"RUS"
    };

    // 显示语言语言
    public static string[] displayLanguage = {
        "English",
        "简体中文",
        "日本語",
        "Deutsch",
        "Français",
        "Español",
        "Português",
        "Pусский"
    };

    /// <summary>
    /// Changes only the active grid size; gridRowsMax and gridColsMax are separate fields and are
    /// neither changed nor checked here.
    /// </summary>
    public static void SetGrids(int rows, int cols)
    {
        gridRows = rows;
        gridCols = cols;
    }

    public static string UILocalizationXlsPath
    {
        // Built from Application.dataPath on every read.
        get { return Application.dataPath + "/LocalizationWork/ui_localization.xls"; }
    }
}
