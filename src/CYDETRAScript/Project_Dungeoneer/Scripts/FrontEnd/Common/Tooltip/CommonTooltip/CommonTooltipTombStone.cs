/*
 * Tombstone panel. Begin shows the stored hp and mp and up to two equipment icons, hiding a slot
 * whose attribute is null. Taking restores hp and magic to the current hero and equips each item,
 * or else picks it up. It then empties the HeroGift pref, frees the tomb's grid cell and destroys
 * the tomb object.
 */
using UnityEngine;

// 墓碑：显示前一位英雄留下的生命、魔力与装备，领取后墓碑消失
public class CommonTooltipTombStone : CommonTooltipPanelBase
{
    [HideInInspector]
    public int mHp;
    [HideInInspector]
    public int mMp;
    [HideInInspector]
    public EquipAttribute mEquipAttr1;
    [HideInInspector]
    public EquipAttribute mEquipAttr2;
    [HideInInspector]
    public GameObject mTombObj;

    public UILabel hpLabel;
    public UILabel mpLabel;
    public UISprite equipSprite1;
    public UISprite equipSprite2;

    protected override void Begin()
    {
        base.Begin();
        hpLabel.text = mHp.ToString();
        mpLabel.text = mMp.ToString();
        ShowEquip(equipSprite1, mEquipAttr1);
        ShowEquip(equipSprite2, mEquipAttr2);
    }

    void ShowEquip(UISprite sprite, EquipAttribute attr)
    {
        sprite.gameObject.SetActive(attr != null);
        if (attr != null)
        {
            sprite.spriteName = attr.spriteName;
        }
    }

    public void OnTakeClick()
    {
        Hero hero = Hero.GetCurHero();
        hero.RestoreHp(mHp);
        hero.RestoreMagic(mMp);
        TakeEquip(hero, mEquipAttr1);
        TakeEquip(hero, mEquipAttr2);
        PlayerPrefs.SetString("HeroGift", string.Empty);
        if (mTombObj != null)
        {
            TombStone tomb = mTombObj.GetComponent<TombStone>();
            if (tomb != null)
            {
                // The cell goes back into usableGridList after its occupancy is removed, so later
                // placement can use it again.
                tomb.RemoveOccupancy();
                GameData.usableGridList.Add(tomb.MatrixPos);
            }
            NGUITools.Destroy(mTombObj);
        }
        UnShow();
    }

    void TakeEquip(Hero hero, EquipAttribute attr)
    {
        // PickUpEquip runs only when PutOnEquipIfNotEquiped returns false, so an item that was not
        // put on is picked up instead.
        if (attr != null && !hero.PutOnEquipIfNotEquiped(attr))
        {
            hero.PickUpEquip(attr);
        }
    }

    public void OnCancelClick()
    {
        UnShow();
    }
}
