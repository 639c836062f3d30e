/*
 * A clickable grid cell that shows a rune stone of a given star type and subtype. Start shows the
 * shadow and light effect only when isInScene is set, and it tints the light particles with the
 * star color. It picks the rune sprite through GetRuneStoneSpriteName and plays an appear effect
 * at the stone's local position. A left click on an in-scene stone plays a sound, credits one
 * stone to RuneStoneManager, destroys the object, unlocks an achievement and checks quest
 * triggers. The static helpers map type and subtype to sprite names and colors for other UI code,
 * such as the small icons in rune word rows.
 */
using UnityEngine;

public class RuneStoneMono : GridBase
{
    public SceneStarType type;

    public SceneStarSubType subType;

    public UISprite shadowSprite;

    public UISprite runeSprite;

    public ParticleSystem lightFx;

    public bool isInScene;

    public PositionFxBase animationFx;

    /// <summary>
    /// Star tint colors, each with alpha below one, shared by Start and GetStarColor.
    /// </summary>
    public static Color copperStarColor = new Color(0.4862745f, 0.21960784f, 0, 0.7411765f);

    public static Color silverStarColor = new Color(0.41960785f, 0.55294117f, 0.5764706f, 0.74509805f);

    public static Color goldStarColor = new Color(1, 0.7019608f, 0, 0.61568627f);

    public static string GetRuneStoneObjName(int row, int col)
    {
        // Row and column are joined without a separator, so row 1, col 12 and row 11, col 2 both
        // give runestone_112.
        return "runestone_" + row.ToString() + col.ToString();
    }

    protected override void Start()
    {
        shadowSprite.gameObject.SetActive(isInScene);
        lightFx.gameObject.SetActive(isInScene);
        // Each case sets the particle color for its star type. Any other type leaves the light
        // color and sprite name as they were. Stones not in the scene get an empty sprite name, so
        // no rune is drawn.
        switch (type)
        {
            case SceneStarType.eCopper:
                lightFx.startColor = copperStarColor;
                if (!isInScene)
                {
                    runeSprite.spriteName = string.Empty;
                }
                else
                {
                    runeSprite.spriteName = GetRuneStoneSpriteName(type, subType);
                }

                break;
            case SceneStarType.eSilver:
                lightFx.startColor = silverStarColor;
                if (!isInScene)
                {
                    runeSprite.spriteName = string.Empty;
                }
                else
                {
                    runeSprite.spriteName = GetRuneStoneSpriteName(type, subType);
                }

                break;
            case SceneStarType.eGold:
                lightFx.startColor = goldStarColor;
                if (!isInScene)
                {
                    runeSprite.spriteName = string.Empty;
                }
                else
                {
                    runeSprite.spriteName = GetRuneStoneSpriteName(type, subType);
                }

                break;
        }

        if (isInScene)
        {
            // Only stones placed in the scene play the appear effect.
            SkillFxManager.ShowRuneStoneAppear(gameObject.transform.localPosition);
        }
    }

    public override void OnLeftClick()
    {
        // Only in-scene stones can be picked up. The player's stone count rises by one for this
        // exact type and subtype before the object is removed.
        if (isInScene)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayPickUpRuneStone();
            RuneStoneManager.PickUpRuneStone(type, subType, 1);
            NGUITools.Destroy(gameObject);
            Singleton2Mono<SteamWork>.GetInstance().UnlockAchievement(AchType.eACH49);
            EventManager.CheckEventTriggerByType(QuestEventType.eBurningScroll);
        }
    }

    public override void OnRightClick()
    {
        // The tooltip reuses the sprite name set in Start, so for a stone not in the scene it
        // passes an empty name.
        CommonTooltip.Instance.ShowBattleItem(
            true, Localization.Get("bt_rune_stone"), Localization.Get("bt_rune_stone_detail"), runeSprite.atlas, runeSprite.spriteName);
    }

    /// <summary>
    /// Maps the three star types and three subtypes to nine sprite names, numbered 01 to 09 with
    /// copper first. isLittle selects the little variant. For example, silver with eTypeII gives
    /// runestone_05, or runestone_little_05 when isLittle is true. Any other pair returns an empty
    /// string.
    /// </summary>
    public static string GetRuneStoneSpriteName(
        SceneStarType starType,
        SceneStarSubType subType,
        bool isLittle = false)
    {
        var spriteName = string.Empty;
        if (starType == SceneStarType.eCopper)
        {
            switch (subType)
            {
                case SceneStarSubType.eTypeI:
                    spriteName = isLittle ? "runestone_little_01" : "runestone_01";
                    break;
                case SceneStarSubType.eTypeII:
                    spriteName = isLittle ? "runestone_little_02" : "runestone_02";
                    break;
                case SceneStarSubType.eTypeIII:
                    spriteName = isLittle ? "runestone_little_03" : "runestone_03";
                    break;
            }
        }
        else if (starType == SceneStarType.eSilver)
        {
            switch (subType)
            {
                case SceneStarSubType.eTypeI:
                    spriteName = isLittle ? "runestone_little_04" : "runestone_04";
                    break;
                case SceneStarSubType.eTypeII:
                    spriteName = isLittle ? "runestone_little_05" : "runestone_05";
                    break;
                case SceneStarSubType.eTypeIII:
                    spriteName = isLittle ? "runestone_little_06" : "runestone_06";
                    break;
            }
        }
        else if (starType == SceneStarType.eGold)
        {
            switch (subType)
            {
                case SceneStarSubType.eTypeI:
                    spriteName = isLittle ? "runestone_little_07" : "runestone_07";
                    break;
                case SceneStarSubType.eTypeII:
                    spriteName = isLittle ? "runestone_little_08" : "runestone_08";
                    break;
                case SceneStarSubType.eTypeIII:
                    spriteName = isLittle ? "runestone_little_09" : "runestone_09";
                    break;
            }
        }

        return spriteName;
    }

    /// <summary>
    /// Returns the tint for a star type, and white for any type other than copper, silver and gold.
    /// </summary>
    public static Color GetStarColor(SceneStarType type)
    {
        var color = Color.white;
        switch (type)
        {
            case SceneStarType.eCopper:
                color = copperStarColor;
                break;
            case SceneStarType.eSilver:
                color = silverStarColor;
                break;
            case SceneStarType.eGold:
                color = goldStarColor;
                break;
        }

        return color;
    }
}
