/// <summary>
/// Hides its own panel when Back is clicked.
/// </summary>
public class MainScenePreparePanel : UnityEngine.MonoBehaviour
{
	public void RefreshView()
	{
	}

	public void OnBackBtnClick()
	{
		base.gameObject.SetActive(false);
	}

	public void OnStartGameClick()
	{
	}
}
