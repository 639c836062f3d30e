/*
 * Keeps the nearest UIPanel above this object, found again on OnPanelChanged.
 */
using UnityEngine;

// 粒子特效跟随所在 UIPanel 调整渲染层级（仅表现）：面板变化时重新查找所属面板
public class FxRenderAdjust : MonoBehaviour
{
    [HideInInspector]
    public UIPanel panel;

    public void OnPanelChanged()
    {
        panel = NGUITools.FindInParents<UIPanel>(gameObject);
    }
}
