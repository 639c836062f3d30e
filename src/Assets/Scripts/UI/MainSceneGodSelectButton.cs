/// <summary>
/// Shows one god's icon and text; the panel tracks selection.
/// </summary>
public class MainSceneGodSelectButton : UnityEngine.MonoBehaviour
{
	public MainScene mainScene;

	public UISprite iconSprite;

	public UILabel detailLabel;

	public UISprite selectedSprite;

	private GodAttribute mAttr;

	public GodAttribute Attr
	{
		get
		{
			return mAttr;
		}
		set
		{
			// Setting null clears the attribute but keeps the previous icon and text.
			mAttr = value;
			if (value != null)
			{
				iconSprite.spriteName = value.spriteName;
				detailLabel.text = value.name + "\n" + value.detail;
			}
		}
	}

	private void OnClick()
	{
	}
}
