/*
 * Starts loading the main level through the shared loading tooltip when the logo ends.
 */
using UnityEngine;

public class TeamLogoScenePanel : MonoBehaviour
{
    public void OnEndLogo()
    {
        CommonTooltip.Instance.ShowLoading(GameData.GetMainLevelName());
    }
}
