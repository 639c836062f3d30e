/*
 * An NPC that, when clicked, calls BetrayalByNoDebuff on the god the hero currently follows, and
 * does nothing if there is none. A right click shows its tooltip.
 */
using UnityEngine;

public class CleanerNpc : GridBase 
{
    public UISprite sprite;

	public CleanerNpc()
	{
	}

    public override void OnLeftClick()
    {
        if (GodAttribute.curGod != null)
            GodAttribute.curGod.BetrayalByNoDebuff();
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_npc_cleanner"), Localization.Get("bt_npc_cleanner_detail"), sprite.atlas,sprite.spriteName, null, null, false);
    }

    protected override void Start()
    {
        base.Start();
        UpdateGrids();
    }
}
