/*
 * The install target slot of the rune stone tooltip. A click with either mouse button clears the
 * selection, and receiving a rune stone button through Replace selects that button when its shown
 * count is above zero, otherwise it plays the wrong-action sound.
 */
using UnityEngine;

public class CommonTooltipInstallRuneStoneSlot : BackpackSlot
{
    public override void OnLeftButtonClick()
    {
        OnRightButtonClick();
    }

    public override void OnRightButtonClick()
    {
        var tooltip = RSKPanel.GetPanel<CommonTooltipInstalRuneStone>(CommonTooltip.instalRuneStone);
        tooltip.Select = null;
    }

    public override BackpackSlot Replace(BackpackSlot item)
    {
        // A null item leaves the slot as it is and returns itself.
        if (item == null)
        {
            return this;
        }
        // The exact type is compared, so only CommonTooltipInstallRuneStoneButton itself is
        // accepted; any other item is ignored and null is returned.
        if (item.GetType() == typeof(CommonTooltipInstallRuneStoneButton))
        {
            var target = item as CommonTooltipInstallRuneStoneButton;
            if (target.DisplayRuneNum > 0)
            {
                var tooltip = RSKPanel.GetPanel<CommonTooltipInstalRuneStone>(CommonTooltip.instalRuneStone);
                tooltip.Select = target;
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            }
            return null;
        }
        return null;
    }

    public override void RefreshSlotByEquipAttr(bool isOpacity, string bgSpriteName)
    {
    }
}
