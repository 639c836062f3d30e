/*
 * Clicking hands this component itself to the point-modify panel's Select property; if the panel
 * lookup gives null, the click does nothing.
 */
using UnityEngine;

// 加点面板中的一项属性按钮：点击后在面板中选中该属性
public class ActorAttrManager : MonoBehaviour
{
    public UISprite selectSprite;
    public AttrType attrType;

    public void OnClick()
    {
        PointModifyInit panel = RSKPanel.GetPanel<PointModifyInit>(CommonTooltip.pointModify);
        if (panel != null)
        {
            panel.Select = this;
        }
    }
}
