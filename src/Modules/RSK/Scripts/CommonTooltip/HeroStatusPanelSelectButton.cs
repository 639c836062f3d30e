/*
 * A click makes this button the status panel's Select; subclasses override Select and UnSelect.
 */
using UnityEngine;

// 角色状态面板中可选中的按钮（纹身/增益/减益）
public abstract class HeroStatusPanelSelectButton : MonoBehaviour
{
    public CommonTooltipHeroStatus heroStatus;

    public virtual void Select()
    {
    }

    public virtual void UnSelect()
    {
    }

    public void OnClick()
    {
        heroStatus.Select = this;
    }
}
