/*
 * Holds the skill-enabled flag and shows or hides each SkillUI disable mask to match it. The
 * instance comes from Awake, or a new bare object is created on first access.
 */
using UnityEngine;

// 技能栏：整体启用/禁用技能按钮（禁用时显示遮罩）
public class SkillPanel : MonoBehaviour
{
    private static SkillPanel sInstance;

    public static SkillPanel mInstance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new GameObject("SkillPanel").AddComponent<SkillPanel>();
            }
            return sInstance;
        }
    }

    private bool mIsSkillEnable = true;

    void Awake()
    {
        sInstance = this;
    }

    public void SetSkillEnable(bool enable)
    {
        mIsSkillEnable = enable;
        // Only SkillUI objects active at call time are found, so ones created later keep their own
        // mask state.
        foreach (SkillUI ui in FindObjectsOfType<SkillUI>())
        {
            if (ui.disableSprite != null)
            {
                ui.disableSprite.gameObject.SetActive(!enable);
            }
        }
    }

    public bool IsSkillEnable()
    {
        return mIsSkillEnable;
    }
}
