/*
 * A god stone. A left click opens a box showing the god's details. OnGodBoxSelect makes the hero
 * follow that god, replacing any current god with a matching toast and sound. It then marks the
 * stone used and starts its animation.
 */
using UnityEngine;

public class GodGrid : GridBase 
{
    public UIAtlas godAtlas;
    public GodAttribute god;
    private bool used = false;
    public UISprite sprite;
    public UISpriteAnimation spriteAni;


	public GodGrid()
	{
	}

    protected override void Start()
    {
        base.Start();
        UpdateGrids();
    }

    public override void OnLeftClick()
    {
        if (!used && god != null)
        {
            // Reads buffList[0], so the god needs at least one buff; the text is wrapped in NGUI
            // color markup closed by "[-]".
            string info = "[93AEBA]" + god.detail + "\n\n" +  god.buffList[0].detail + "[-]";
            CommonTooltip.Instance.ShowGodBox(true, godAtlas,god.spriteName, info, 0, this);
        }
    }

    public void OnGodBoxSelect()
    {
        Hero tempHero = Hero.GetCurHero();
        // curGod is read before Sati2God runs, so the give-up toast names the god being left.
        if(GodAttribute.curGod == null)
        {
            if (!GameData.FirstWorshipGodTipShowed)
            {
                CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_have_believe_god"), god.name, god.ringName), 3.0f, false);
            }
            Singleton2Mono<AudioManager>.GetInstance().PlayBelieveGod();
        }
        else
        {
			CommonTooltip.Instance.ShowToast(string.Format(Localization.Get("at_have_give_up_god"), GodAttribute.curGod.name), 3.0f, false);
            Singleton2Mono<AudioManager>.instance.PlayThunder();
        }

        tempHero.Sati2God(god, true);
		// Once used is set, left clicks no longer open the box.
		used = true;
        spriteAni.enabled = true;
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowBattleItem(true, Localization.Get("bt_god_stone"), Localization.Get("bt_god_stone_detail"),sprite.atlas,sprite.spriteName, null,null,false);
    }
}
