/*
 * Drag icon held in a static reference that Awake sets. Set shows it with a background and icon,
 * and Clear hides it; all static calls do nothing until an instance has woken.
 */
using UnityEngine;

// 拖动背包物品时跟随鼠标的图标（背景 + 图标）
public class BackpackCursor : MonoBehaviour
{
    private static BackpackCursor mInstance;

    public UISprite background;
    public UISprite icon;

    void Awake()
    {
        mInstance = this;
    }

    public static void Set(UIAtlas atlas, string spriteName)
    {
        // This overload passes a null background name, so SetSprite hides the background.
        Set(null, null, atlas, spriteName);
    }

    public static void Set(UIAtlas bgAtlas, string bgSpriteName, UIAtlas atlas, string spriteName)
    {
        if (mInstance == null)
        {
            return;
        }
        mInstance.gameObject.SetActive(true);
        SetSprite(mInstance.background, bgAtlas, bgSpriteName);
        SetSprite(mInstance.icon, atlas, spriteName);
    }

    public static void Clear()
    {
        if (mInstance != null)
        {
            mInstance.gameObject.SetActive(false);
        }
    }

    static void SetSprite(UISprite sprite, UIAtlas atlas, string spriteName)
    {
        if (sprite == null)
        {
            return;
        }
        // A null or empty name hides the sprite, but its atlas and name are still assigned.
        sprite.gameObject.SetActive(!string.IsNullOrEmpty(spriteName));
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }
}
