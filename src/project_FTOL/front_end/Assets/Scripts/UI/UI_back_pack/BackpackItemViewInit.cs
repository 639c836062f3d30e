/*
 * On start, sets up the item view popup. It localises the wear, unequip and sell labels, hides all
 * four buttons and both equipment views, and then picks a layout by which side holds an item. A
 * side counts as holding an item when its attr.slot is not eUnknow; slot is the worn side and
 * itemSlot is the backpack side. If both hold items, worn goes left at x -333 and backpack goes
 * right at x 333, with sell and, in backpack mode only, wear. If only the worn side does, it shows
 * with unequip. If only the backpack side does, it takes the left position with sell and, in
 * backpack mode, wear. If neither does, everything stays hidden.
 */
using UnityEngine;

public class BackpackItemViewInit : MonoBehaviour
{
    #region [BackpackItemViewInit]注释
    public Equip slot;
    public Equip itemSlot;
    public GameObject wearBtn;
    public GameObject dropBtn;
    public GameObject sellBtn;
    public GameObject addFuranceBtn;
    public BackpackInit backpack;
    #endregion
    
    #region Start 方法
    private void Start()
    {
        Debug.Log("itemview enable");
        // Each label is read from the button's second child, so every button needs at least two
        // children.
        UILabel wearLabel = wearBtn.transform.GetChild(1).GetComponent<UILabel>();

        if (wearLabel != null)
        {
            wearLabel.text = GameData.localizationMap[LocalizationType.eEquip];
        }

        UILabel dropLabel = dropBtn.transform.GetChild(1).GetComponent<UILabel>();
        if (dropLabel != null)
        {
            dropLabel.text = GameData.localizationMap[LocalizationType.eUnequip];
        }

        UILabel sellLabel = sellBtn.transform.GetChild(1).GetComponent<UILabel>();
        if (sellLabel != null)
        {
            sellLabel.text = GameData.localizationMap[LocalizationType.eSell];
        }
        wearBtn.SetActive(false);
        dropBtn.SetActive(false);
        sellBtn.SetActive(false);
        addFuranceBtn.SetActive(false);

        slot.gameObject.SetActive(false);
        itemSlot.gameObject.SetActive(false);

        //左右都有装备
        if (slot.attr.slot != EquipSlot.eUnknow && itemSlot.attr.slot != EquipSlot.eUnknow)
        {
            slot.gameObject.SetActive(true);
            RefreshContent(slot, true, new Vector3(-333, 0, -1));
            itemSlot.gameObject.SetActive(true);
            RefreshContent(itemSlot, false, new Vector3(333, 0, -1));

            //背包状态才有相关装备功能
            if (backpack.type == BackpackType.eBackpack)
                wearBtn.SetActive(true);
            sellBtn.SetActive(true);
        }
        //左边有装备（来自身上的装备）
        if (slot.attr.slot != EquipSlot.eUnknow && itemSlot.attr.slot == EquipSlot.eUnknow)
        {
            slot.gameObject.SetActive(true);
            RefreshContent(slot, true, new Vector3(-333, 0, -1));
            dropBtn.SetActive(true);
        }
        //右边有装备（背包中的装备）
        if (slot.attr.slot == EquipSlot.eUnknow && itemSlot.attr.slot != EquipSlot.eUnknow)
        {
            itemSlot.gameObject.SetActive(true);
            RefreshContent(itemSlot, false, new Vector3(-333, 0, -1));

            //背包状态才有相关装备功能
            if (backpack.type == BackpackType.eBackpack)
                wearBtn.SetActive(true);

            sellBtn.SetActive(true);
        }
    }
    #endregion

    #region RefreshContent 方法
    void RefreshContent(Equip equip, bool isWearing ,Vector3 position)
    {
    }
    #endregion
}
