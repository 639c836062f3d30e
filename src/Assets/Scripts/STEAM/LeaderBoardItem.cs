/// <summary>
/// Holds the label and sprite references for one leaderboard row.
/// </summary>
public class LeaderBoardItem : UnityEngine.MonoBehaviour
{
	public UILabel heroNameLabel;

	public UILabel floorLabel;

	public UILabel scoreLabel;

	public UILabel rankingLabel;

	public UISprite hardLevelSprite;

	public UISprite[] runeSprite;
}
