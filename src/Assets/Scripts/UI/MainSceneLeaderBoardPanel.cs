using System.Collections.Generic;

/// <summary>
/// Fills the leaderboard panel from locally saved scores. Show activates the panel, fills the rows
/// through GetDataFromLocal and resets the scroll.
/// </summary>
public class MainSceneLeaderBoardPanel : UnityEngine.MonoBehaviour
{
	public MainScene mainScene;

	public LeaderBoardItem[] boardItems;

	public UIScrollView scroll;

	public UIButton backBtn;

	public void Show()
	{
		base.gameObject.SetActive(true);
		GetDataFromLocal();
		scroll.ResetPosition();
	}

	private void GetDataFromLocal()
	{
		// At most 10 local scores are requested; rows beyond the data are hidden.
		List<BattleScoresAttribute> battleScoresList = BattleScoresAttribute.GetBattleScoresList(10);
		bool flag = CommonUtils.IsListValid(battleScoresList);
		for (int i = 0; i < boardItems.Length; i++)
		{
			if (flag && i < battleScoresList.Count)
			{
				boardItems[i].gameObject.SetActive(true);
				// Ranks are two digits: the first row shows "01".
				boardItems[i].rankingLabel.text = $"{i + 1:D2}";
				boardItems[i].heroNameLabel.text = HeroDatabase.GetHeroById(battleScoresList[i].heroId).actorName;
				boardItems[i].floorLabel.text = battleScoresList[i].level.ToString();
				boardItems[i].scoreLabel.text = battleScoresList[i].scores.ToString();
				boardItems[i].hardLevelSprite.spriteName = GetSceneModeSpriteName(battleScoresList[i].sceneMode);
				// Runs without a conquer choice hide all rune sprites and move to the next row.
				if (battleScoresList[i].conquerType == ConquerType.eNull || battleScoresList[i].conquerType == ConquerType.eMax)
				{
					for (int j = 0; j < boardItems[i].runeSprite.Length; j++)
					{
						boardItems[i].runeSprite[j].gameObject.SetActive(false);
					}
					continue;
				}
				var conquerAttribute = GameData.conquerBaseMap[battleScoresList[i].conquerType];
				for (int k = 0; k < boardItems[i].runeSprite.Length; k++)
				{
					// Runes are shown one per entry of the conquer's list, up to the number of
					// sprites; the others are hidden.
					if (k < conquerAttribute.rsList.Count)
					{
						boardItems[i].runeSprite[k].gameObject.SetActive(true);
						boardItems[i].runeSprite[k].spriteName = RuneStoneMono.GetRuneStoneSpriteName(conquerAttribute.rsList[k].mainType, conquerAttribute.rsList[k].subType, true);
					}
					else
					{
						boardItems[i].runeSprite[k].gameObject.SetActive(false);
					}
				}
			}
			else
			{
				boardItems[i].gameObject.SetActive(false);
			}
		}
	}

	private string GetSceneModeSpriteName(SceneMode mode)
	{
		// Hell maps to mark 3, nightmare to mark 2, and any other mode to mark 1.
		switch (mode)
		{
		case SceneMode.eHell:
			return "level_mark_3";
		case SceneMode.eNightmare:
			return "level_mark_2";
		default:
			return "level_mark_1";
		}
	}

	public void OnBackBtnClick()
	{
		mainScene.DismissAllPanel();
		mainScene.mainPanel.gameObject.SetActive(true);
	}
}
