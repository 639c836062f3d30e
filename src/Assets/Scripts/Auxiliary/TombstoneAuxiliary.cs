/*
 * A one-use tombstone that shows a random sprite. When clicked it has an even chance of raising
 * MagicBltUI's max level by 2 or applying a curse of -2. Either way it switches to the broken
 * sprite and turns gray.
 */
using UnityEngine;

public class TombstoneAuxiliary : AuxiliaryBase
{
	public GameObject fxObj;
	public UISprite tombSprite;
	public string[] tombSpriteNames;
	public string[] tombSpriteBreakNames;
	private int index;


	public TombstoneAuxiliary()
	{}

	protected override void Start()
	{
		base.Start();
		// Random.Range with ints excludes the upper bound, so index is a valid slot;
		// tombSpriteBreakNames must have at least as many entries because the same index is
		// reused.
		index = UnityEngine.Random.Range(0,tombSpriteNames.Length);
		tombSprite.spriteName = tombSpriteNames[index];
	}

	public override void OnLeftClick()
	{
		base.OnLeftClick();
		if(!isUsed)
		{
			isUsed = true;
			if(CommonUtils.CheckRate(0.5f))
			{
				MagicBltUI.IncMaxLvl(2);
			}
			else
			{
				
				CurseAffix.SetEffect(-2);
				fxObj.SetActive(true);
			}
			tombSprite.spriteName = tombSpriteBreakNames[index];
			tombSprite.color = Color.gray;
			AuxiliaryBase.StatisticsAuxiliary ();
			Singleton2Mono<AudioManager>.GetInstance().PlayGetTomb ();
		}
	}
}
