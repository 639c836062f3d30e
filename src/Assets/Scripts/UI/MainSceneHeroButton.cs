/// <summary>
/// Shows one hero's avatar, name and lock state and reports clicks to the hero panel as a
/// selection.
/// </summary>
public class MainSceneHeroButton : UnityEngine.MonoBehaviour
{
	public MainSceneSelectHeroPanel heroPanel;

	public UISprite selectSprite;

	public UISprite avatar;

	public UISprite lockSprite;

	public UILabel nameLabel;

	[UnityEngine.HideInInspector]
	public int index;

	private HeroAttrClone attr;

	private bool mCommingSoon;

	public bool isLock
	{
		get
		{
			// The lock state is stored as the lock sprite's active state.
			return lockSprite.gameObject.activeSelf;
		}
		set
		{
			lockSprite.gameObject.SetActive(value);
		}
	}

	public bool CommingSoon
	{
		get
		{
			return mCommingSoon;
		}
		set
		{
			mCommingSoon = value;
			// Setting false does not restore the avatar or name.
			if (value)
			{
				avatar.gameObject.SetActive(false);
				nameLabel.text = "?";
			}
		}
	}

	public HeroAttrClone heroAttr
	{
		get
		{
			return attr;
		}
		set
		{
			attr = value;
			// The setter needs a non-null value and derives the lock from the unlock flag.
			avatar.spriteName = attr.selectAvatarName;
			nameLabel.text = attr.actorName;
			isLock = !attr.isUnlock;
		}
	}

	private void OnClick()
	{
		heroPanel.Select = this;
	}
}
