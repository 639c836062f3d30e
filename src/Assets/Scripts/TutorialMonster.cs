// 教学关的第一个怪物：被攻击后推进教学步骤
public class TutorialMonster : Monster
{
    [UnityEngine.HideInInspector]
    public bool addTutorialIndexWhenClose;

    /// <summary>
    /// After normal click handling, advances the tutorial step once each time
    /// addTutorialIndexWhenClose is set; clearing the flag stops later clicks from advancing it.
    /// </summary>
    public override void OnLeftClick()
    {
        base.OnLeftClick();
        if (addTutorialIndexWhenClose)
        {
            addTutorialIndexWhenClose = false;
            TutorialTip.GetInstance().TutorialStepIndex++;
        }
    }
}
