/*
 * Handles a click on one entry of a treasure box tooltip and gives its content to the current
 * hero. type 0 is one piece of equipment, 1 the box's coins and 2 its token coins. After the
 * content is taken, the entry is destroyed or hidden and the box's stored amount is cleared. The
 * whole box is destroyed and the tooltip closed once it holds no equipment, coins or tokens;
 * otherwise the grid is laid out again.
 */
using UnityEngine;

public class TreasureBoxButtons : MonoBehaviour {
    public int type;    // 0物公装 1硬币 2代币
    public EquipAttribute equipAttr;  
    public CommonTooltipTreasureBox alertView;

    /// <summary>
    /// Invoked by name through NGUI's click message, which is why it can be private.
    /// </summary>
    private void OnClick()
    {
        Debug.Log("click grid item");
        Hero hero = Hero.GetCurHero();
        if (type == 0)
        {
            // 可以换
            if (hero.PutOnEquipIfNotEquiped( equipAttr ))
            {
                // Equipping directly removes the item from the box without needing a free
                // inventory slot.
                alertView.mTreasureBoxScript.attr.equipList.Remove( equipAttr );
                NGUITools.Destroy( gameObject );
                Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
            }
            // 能放
            else if (hero.itemList.Contains( null ))
            {                
                // A null entry in itemList marks a free slot. The equipment is stored in the
                // database first, so it already carries its new id and owner when it is picked up.
                int userEquipId = EquipDatabase.AddEquip( hero.userHeroId, equipAttr );
                equipAttr.userEquipId = userEquipId;
                equipAttr.owner = hero;

                hero.PickUpEquip( equipAttr );
                alertView.mTreasureBoxScript.attr.equipList.Remove( equipAttr );
                NGUITools.Destroy( gameObject );
                Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
            }
            // 放不下
            else
            {
                Debug.Log("装备满了");
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
        }
        else if (type == 1)
        {
            // The coins are taken all at once and the box's amount is zeroed, so the emptiness
            // check below can succeed.
            hero.PickUpCoin( alertView.mTreasureBoxScript.attr.coinNum, true );
            alertView.mTreasureBoxScript.attr.coinNum = 0;
            gameObject.SetActive( false );
            Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
        }
        else if (type == 2)
        {
            hero.PickUpTokenCoin( alertView.mTreasureBoxScript.attr.tokenCoins );
            alertView.mTreasureBoxScript.attr.tokenCoins = 0;
            gameObject.SetActive( false );
            Singleton2Mono<AudioManager>.GetInstance().PlayWearing();
        }

        if (alertView.mTreasureBoxScript.attr.equipList.Count == 0 && alertView.mTreasureBoxScript.attr.coinNum == 0 && alertView.mTreasureBoxScript.attr.tokenCoins == 0)
        {
            NGUITools.Destroy( alertView.mTreasureBoxScript.gameObject );
            CommonTooltip.Instance.ShowTreasureBox( false );
        }
        else
        {
            alertView.gridObj.Reposition();
        }
    }    
}
