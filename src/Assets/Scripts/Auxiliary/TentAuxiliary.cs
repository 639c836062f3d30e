/*
 * A one-use tent. The first left click puts out its fire and clears WeakenAffix. It also heals the
 * current hero by half the opened grid count, rounded up, and fires the matching statistic, quest
 * event and sound.
 */
using UnityEngine;

public class TentAuxiliary : AuxiliaryBase
{
	public GameObject fireFx;	


	public TentAuxiliary()
	{
	}

    protected override void Start()
    {
        base.Start();
    }

    public override void OnLeftClick()
    {
        base.OnLeftClick();
        if(!isUsed)
        {
            isUsed = true;
            fireFx.SetActive(false);
            sprite.spriteName = "scrap_cave_fire_off";
			WeakenAffix.Cleaner();
			// The float cast avoids integer division; example: 7 opened grids give ceil(3.5) = 4
			// HP.
			Hero.GetCurHero().RestoreHp(Mathf.CeilToInt(((float)GameData.openedGridList.Count)/2));
			AuxiliaryBase.StatisticsAuxiliary ();
			EventManager.CheckEventTriggerByType(QuestEventType.eInDream);
			Singleton2Mono<AudioManager>.GetInstance().PlayTentAuxiliaryUse ();
        }
    }
}
