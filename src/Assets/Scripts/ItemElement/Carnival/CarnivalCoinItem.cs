/*
 * A carnival coin that hides itself when clicked. It pays num through the money fly effect and
 * lowers CarnivalScene.coinsCount.
 */
using UnityEngine;

public class CarnivalCoinItem : GridBase
{
    public int num = 0;

    public CarnivalCoinItem()
	{
	}

    public override void OnLeftClick()
    {        
        gameObject.SetActive(false);
        // Without a current hero the coin is still hidden, but nothing is paid or counted.
        if (Hero.GetCurHero())
        {
            SkillFxManager.ShowMoneyFly(this.transform.localPosition, num, true);
            Singleton2Mono<AudioManager>.GetInstance().PlayPickBox();
            CarnivalScene.coinsCount--;
        }
    }

    public override void OnRightClick()
    {
      
    }
}
