/*
 * Represents an NPC shop cell whose ShopType decides both its mini sprite and the panel opened on
 * left click. Start sets the sprite and, outside the initial level, claims its grid cells through
 * UpdateGrids. OnCursorOn shows a hammer cursor for the two furnace types and the shop cursor for
 * the rest.
 */
using System;
using UnityEngine;

public class ShopGrid : GridBase
{
    public ShopType type;

    public UISprite sprite;
    protected override void Start()
    {
        // Types not listed here keep the sprite set on the prefab.
        switch(type)
        {
            case ShopType.eEquipShop:
                sprite.spriteName = "npc_002_mini";
                break;
            case ShopType.ePropShop:
                sprite.spriteName = "npc_001_mini";
                break;
            case ShopType.eEquipFurnace:
                sprite.spriteName = "npc_003_mini";
                break;
            case ShopType.eRuneStoneFurnace:
                sprite.spriteName = "npc_004_mini";
                break;
            case ShopType.eSkillShop:
                sprite.spriteName = "npc_005_mini";
                break;
        }
        // On the initial level the shop does not update its grid cells.
        if (!GameData.IsInitialLevel())
        {
            UpdateGrids();
        }
    }

    public override void OnLeftClick()
    {
        switch (type)
        {
            case ShopType.eEquipShop:
            {
                BackpackInit.Instance.Show(BackpackType.eEquipShop);
                break;
            }
            case ShopType.ePropShop:
            {
                BackpackInit.Instance.Show(BackpackType.ePropShop);
                break;
            }
            // The equipment furnace only shows an unavailable toast for 1.5 s; no panel opens.
            case ShopType.eEquipFurnace:
                {
                    CommonTooltip.Instance.ShowToast(Localization.Get("gp_unavailable"), 1.5f);                    
                    break;
                }
            case ShopType.eRuneStoneFurnace:
                {
                    BackpackInit.Instance.Show(BackpackType.eFurnaceRuneStone);
                    break;
                }
            case ShopType.eSkillShop:
                {
                    BackpackInit.Instance.Show(BackpackType.eSkillShop);
                    break;
                }
        }
    }

    public override void OnRightClick()
    {
      
    }

    public override void OnCursorOn()
    {
        if (type == ShopType.eEquipFurnace || type == ShopType.eRuneStoneFurnace)
        {
            CustomCursor.Instance.Type = CustomCursorType.eHammer;
        }
        else
        {
            CustomCursor.Instance.Type = CustomCursorType.eShop;
        }
    }
}
