/*
 * Spawns a puppet on a random free grid cell and keeps it until it dies or the skill ends. The
 * puppet is a static field, so all instances share one puppet, and InitPuppet first retires any
 * existing one. The cell leaves GameData.usableGridList while occupied and returns when the puppet
 * is retired. Puppet death, whether seen in DoWork or reported through DiedHandler, calls UnInit
 * and ResetRound.
 */
using System;
using UnityEngine;

public class HeroMagicCallSkill : SkillBase
{
    protected static Actor puppet = null;

    public HeroMagicCallSkill()
    {
        isTargetActive = true;
        isTargetSelf = true;
        isClearByLevel = true;
    }

    protected override bool Init()
    {
        if (!base.Init() || !CheckIsUsable())
        {
            return false;
        }

        InitPuppet();

        return true;
    }

    protected bool CheckIsUsable()
    {
        // This guards InitPuppet, which indexes usableGridList and needs at least one entry.
        if (GameData.usableGridList.Count > 0)
        {
            return true;
        }
        return false;
    }

    #region Puppet Methods

    /// <summary>
    /// 初始化傀儡
    /// </summary>
    public void InitPuppet()
    {
        if (puppet != null)
        {
            puppet.gameObject.SetActive(false);
            GameData.puppetList.Remove(puppet);
            // Returning the old cell before picking makes it available for the new puppet.
            GameData.usableGridList.Add(puppet.MatrixPos);

            puppet = null;
        }

        //从可用网格中随机获取一个位置生成傀儡
        int index = UnityEngine.Random.Range(0, GameData.usableGridList.Count);
        Vector2 vec = GameData.usableGridList[index];
        puppet = Puppet.GeneratorPuppet(MaskGrid.Det2Pos((int)vec.x, (int)vec.y, -2));
        puppet.MatrixPos = vec;

        (owner as Hero).InitPuppet(ref puppet);

        puppet.ForceInit();
        (puppet as Puppet).diedHandler = DiedHandler;

        // Removing the cell keeps another puppet from spawning on it until EndWork adds it back.
        GameData.usableGridList.Remove(vec);
    }

    #endregion

    #region 实现父类方法
    public override bool DoWork()
    {
        if (!isUsed)
        {
            isUsed = true;
        }

        if (puppet == null || puppet.state == ActorState.eDied)
        {
            UnInit();
            ResetRound();
            return false;
        }

        return base.DoWork();
    }

    public override void EndWork()
    {
        base.EndWork();

        if (puppet)
        {
            puppet.gameObject.SetActive(false);
            GameData.puppetList.Remove(puppet);
            GameData.usableGridList.Add(puppet.MatrixPos);

            puppet = null;
        }
    }

    public void DiedHandler()
    {
        UnInit();
        ResetRound();
    }
    #endregion
}
