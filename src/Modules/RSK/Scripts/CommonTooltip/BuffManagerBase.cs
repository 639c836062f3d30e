/*
 * Buff and debuff bar. Counts per state live in static dictionaries that every instance shares and
 * that survive scene changes. Each setter and Clear redraws the fixed icon slots. Refresh fills
 * the slots with buffs first, then debuffs, in dictionary order, and turns off the slots left
 * over.
 */
using System.Collections.Generic;
using UnityEngine;

// 增益/减益图标栏：记录每种状态的层数（0 = 不显示）并刷新图标
public class BuffManagerBase : Singleton2Mono<BuffManagerBase>
{
    public BuffDebuffIconMono[] icons = new BuffDebuffIconMono[0];

    // 计数跨场景保留（图标栏对象随场景重建）
    private static Dictionary<ActorBuffState, int> sBuffCountMap = new Dictionary<ActorBuffState, int>();
    private static Dictionary<ActorDebuffState, int> sDeBuffCountMap = new Dictionary<ActorDebuffState, int>();

    public Dictionary<ActorBuffState, int> buffCountMap { get { return sBuffCountMap; } }
    public Dictionary<ActorDebuffState, int> deBuffCountMap { get { return sDeBuffCountMap; } }

    void Start()
    {
        Refresh();
    }

    public void setBuff(ActorBuffState type, int n)
    {
        // A count of zero or less removes the entry, so only positive counts are kept and drawn.
        if (n > 0)
        {
            buffCountMap[type] = n;
        }
        else
        {
            buffCountMap.Remove(type);
        }
        Refresh();
    }

    public void setDeBuff(ActorDebuffState type, int n)
    {
        if (n > 0)
        {
            deBuffCountMap[type] = n;
        }
        else
        {
            deBuffCountMap.Remove(type);
        }
        Refresh();
    }

    public void Clear()
    {
        buffCountMap.Clear();
        deBuffCountMap.Clear();
        Refresh();
    }

    protected void Refresh()
    {
        int index = 0;
        foreach (ActorBuffState type in buffCountMap.Keys)
        {
            // Once the slots run out, the remaining states are not drawn. For example, 4 icons
            // with 3 buffs and 2 debuffs drop the second debuff.
            if (index >= icons.Length) return;
            SetIcon(icons[index++], false, type, ActorDebuffState.eUnknow, BuffIcon.GetBuffSpriteNameByType(type));
        }
        foreach (ActorDebuffState type in deBuffCountMap.Keys)
        {
            if (index >= icons.Length) return;
            SetIcon(icons[index++], true, ActorBuffState.eUnknow, type, DebuffIcon.GetDebuffSpriteNameByType(type));
        }
        // Leftover slots are turned off. For example, 6 icons with 3 states hide slots 3 to 5.
        for (; index < icons.Length; index++)
        {
            icons[index].gameObject.SetActive(false);
        }
    }

    void SetIcon(BuffDebuffIconMono icon, bool isDebuff, ActorBuffState buff, ActorDebuffState debuff, string spriteName)
    {
        icon.gameObject.SetActive(true);
        icon.isDebuff = isDebuff;
        // The kind that does not apply is set to eUnknow, so the icon carries only its own state
        // type.
        icon.buffType = buff;
        icon.debuffType = debuff;
        UISprite sprite = icon.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = spriteName;
        }
    }
}
