/*
 * Holds the shared runtime state of one scene: collections of monsters, grids and puppets, the
 * four corner objects with lists for each edge, and counters for aura and lock effects. The
 * constructor creates most lists empty, so code can add to them right away. The two-dimensional
 * arrays, gridEdgeUsedList, remoteMonsterGridList, trapClearGridList, the texture and the corner
 * objects start null and must be assigned before use.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class SceneStack
{
    public List<List<SceneStarCondition>> sceneLevelStarConditionList;

    public bool[,] skullInfo;

    public float[,] gridUsedList;

    public List<ToolTipAlignType> gridEdgeUsedList;

    public List<Vector2> remoteMonsterGridList;

    public List<Vector2> trapClearGridList;

    /// <summary>
    /// These four collections are untyped ArrayLists, so items come back as object and must be cast
    /// by whoever reads them.
    /// </summary>
    public ArrayList monsterList;

    public ArrayList gridList;

    public int curMonsterCount;

    public ArrayList visiableMonsterList;

    public List<MaskGrid> unblockGridList;

    public List<Vector2> usableGridList;

    /// <summary>
    /// gridRows and gridCols start at zero, and nothing here sizes the grid arrays from them.
    /// </summary>
    public int gridRows;

    public int gridCols;

    public GameObject leftTop;

    public GameObject rightTop;

    public GameObject leftBottom;

    public GameObject rightBottom;

    public ArrayList puppetList;

    /// <summary>
    /// remoteMonsterList and remoteMonsterListBase are separate lists with different element types,
    /// and nothing here keeps their contents in step.
    /// </summary>
    public List<Monster> remoteMonsterList;

    public List<MonsterType> monsterAppearList;

    public Texture2D doneTexture;

    public List<MonsterBase> arenaMonsterList;

    public List<Vector2> openedGridList;

    public bool[,] maskMatrix;

    public List<Actor> autoList;

    public List<AffixSkillBase> eventList;

    public List<BallistaAuxiliary> usedBallistaList;

    /// <summary>
    /// Each of these counters starts at zero and is a plain field, so pairing each increment with a
    /// decrement is left to the callers.
    /// </summary>
    public int armorAllMonsterRefCount;

    public int atkAuraRefCount;

    public int exitGuardRefCount;

    public int guardAllMonsterRefCount;

    public int hitRateDecRefCount;

    public int hpRestoreLockRefCount;

    public int hurtAuraRefCount;

    public int lifeAuraRefCount;

    public int magicBottleLockRefCount;

    public int mbRestoreLockRefCount;

    public int mgAuraRefCount;

    public int mgSunderRefCount;

    public int mpRestoreLockRefCount;

    public int resistAuraRefCount;

    public int skillLockRefCount;

    public bool isLockAllGrids;

    public List<MonsterBase> remoteMonsterListBase;

    public SpecialSceneAttribute curSpecialScene;

    public List<GameObject> topList;

    public List<GameObject> bottomList;

    public List<GameObject> leftList;

    public List<GameObject> rightList;

    public SceneStack()
    {
        this.topList = new List<GameObject>();
        this.bottomList = new List<GameObject>();
        this.leftList = new List<GameObject>();
        this.rightList = new List<GameObject>();
        this.monsterList = new ArrayList();
        this.gridList = new ArrayList();
        this.visiableMonsterList = new ArrayList();
        this.unblockGridList = new List<MaskGrid>();
        this.usableGridList = new List<Vector2>();
        this.puppetList = new ArrayList();
        this.remoteMonsterList = new List<Monster>();
        this.monsterAppearList = new List<MonsterType>();
        this.arenaMonsterList = new List<MonsterBase>();
        this.openedGridList = new List<Vector2>();
        this.autoList = new List<Actor>();
        this.eventList = new List<AffixSkillBase>();
        this.usedBallistaList = new List<BallistaAuxiliary>();
        this.sceneLevelStarConditionList = new List<List<SceneStarCondition>>();
        this.remoteMonsterListBase = new List<MonsterBase>();
    }
}
