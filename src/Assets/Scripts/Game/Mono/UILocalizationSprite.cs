/*
 * Language snapshot for a UISprite: atlas, sprite name, draw type, the advanced types of the four
 * sides and center, and fill amount and direction. These sit on top of the widget state kept by
 * the base class. Restore applies the sprite fields before the base geometry. The target must be a
 * UISprite.
 */
using UnityEngine;
public class UILocalizationSprite : UILocalizationWidget
{
    public UIAtlas atlas;

    public string spriteName;

    public UISprite.Type spriteType;

    public UISprite.AdvancedType leftType;

    public UISprite.AdvancedType rightType;

    public UISprite.AdvancedType topType;

    public UISprite.AdvancedType bottomType;

    public UISprite.AdvancedType centerType;

    public float fillAmount;

    public UISprite.FillDirection fillDirection;

    public override void Save()
    {
        base.Save();
        var s = target as UISprite;
        atlas = s.atlas;
        spriteName = s.spriteName;
        spriteType = s.type;
        leftType = s.leftType;
        rightType = s.rightType;
        topType = s.topType;
        bottomType = s.bottomType;
        centerType = s.centerType;
        fillAmount = s.fillAmount;
        fillDirection = s.fillDirection;
    }

    public override void Restore()
    {
        var s = target as UISprite;
        s.atlas = atlas;
        s.spriteName = spriteName;
        s.type = spriteType;
        s.leftType = leftType;
        s.rightType = rightType;
        s.topType = topType;
        s.bottomType = bottomType;
        s.centerType = centerType;
        s.fillAmount = fillAmount;
        s.fillDirection = fillDirection;
        base.Restore();
    }
}
