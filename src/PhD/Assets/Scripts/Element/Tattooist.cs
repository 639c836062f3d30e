/*
 * Tattoo NPC cell: a left click opens the tattoo panel only when GodAttribute.curGod is set, and
 * otherwise shows a toast. Start claims its grid cells.
 */
using UnityEngine;

public class Tattooist : GridBase
{
    public override void OnLeftClick()
    {
        if(GodAttribute.curGod == null)
        {
            CommonTooltip.Instance.ShowToast(Localization.Get("at_no_god_bless_you"));
        }
        else
        {
            BackpackInit.Instance.Show(BackpackType.eTatoo);
        }
    }

    public override void OnRightClick()
    {
        
    }

    protected override void Start()
    {
        base.Start();
        UpdateGrids();
    }

    public override void OnCursorOn()
    {
        CustomCursor.Instance.Type = CustomCursorType.eShop;
    }
}
